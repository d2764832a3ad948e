/*
 * Reads and writes workflow template definitions through a DBAdapter that must be supplied with
 * SetDB before any query, because myDB starts out null. LoadFlow opens a fixed sequence of readers
 * and assembles a Flow from them: the flow row, the config row, the nodes, the two per-type node
 * tables, the node privileges and the actions. SaveFlow and DeleteFlow do not run statements one
 * by one. They collect SQL strings in a list and hand the whole list to ExecuteHugeCommands with
 * 100 as its second argument. Insert and update text comes from ToTbString, which turns ordered
 * field-name arrays into statements with {i} placeholders for the Flow, Node and Action Format
 * methods to fill.
 */
using System;
using System.Data;
using System.Collections.Generic;

using FlowServer;
using MrraJ0V3w4e;

namespace FlowServer
{
    /// <summary>
    /// 审批流模板数据库交互
    /// <para>因为基本的方法都禁用了，只能由派生类来调用所有的方法就放到这个类里面来了</para>
    /// </summary>
    public class ChartDB
    {
        #region 对象引用

        /// <summary>
        /// 数据库操作
        /// </summary>
        private DBAdapte.DBAdapter myDB = null;

        #endregion

        #region 初始化
        /// <summary>
        /// 装入流程模板配置信息的类初始化
        /// </summary>
        public ChartDB()
        {
        }
        #endregion

        #region 处理基本的方法

        /// <summary>
        /// 取得处理流程的数据库引用
        /// </summary>
        public DBAdapte.DBAdapter GetDB()
        {
            // Returns whatever SetDB last stored, so it is null until SetDB has been called.
            return myDB;
        }
        #endregion

        #region  插入数据库生成字符串
        /// <summary>
        /// 表格tbFlow及其各字段的定义
        /// </summary>
        private static string[] FLOW_MAIN_FIELDS
        {
            // Each read builds a fresh array, so no caller can alter the shared definition. The
            // position of a name becomes its placeholder number: flowid is {0}, flowname {1} and
            // flowsign {2}.
            get
            {
                return new string[] 
                {
                    "flowid",		//主键
                    "flowname",		//流程名称
                    "flowsign"		//标识
                };
            }
        }
        /// <summary>
        /// 表格tbFlowCfg及其各字段的定义
        /// </summary>
        private static string[] FLOW_ATTR_FIELDS
        {
            // flowid at index 0 is the update key used by Defaulttbflowcfg. The other 13 names
            // come from DecodeBase64Unicode at each read, so the array has 14 entries, indices 0
            // to 13.
            get
            {
                return new string[] 
                {
                    "flowid",
                    NativeLoader.DecodeBase64Unicode("bgBvAGQAZQBiAGcAYwBsAHIA"),
                    NativeLoader.DecodeBase64Unicode("bgBvAGQAZQBiAGQAYwBsAHIA"),
                    NativeLoader.DecodeBase64Unicode("bgBvAGQAZQB0AHgAdABjAGwAcgA="),
                    NativeLoader.DecodeBase64Unicode("bgBvAGQAZQBzAGUAbABjAGwAcgA="),
                    NativeLoader.DecodeBase64Unicode("cwBlAG4AbwBkAGUAdAB4AHQAYwBsAHIA"),
                    NativeLoader.DecodeBase64Unicode("cwBlAG4AbwBkAGUAYgBkAGMAbAByAA=="),
                    NativeLoader.DecodeBase64Unicode("YQBjAHQAaQBvAG4AYwBsAHIA"),
                    NativeLoader.DecodeBase64Unicode("YQBjAHQAaQBvAG4AcwBlAGwAYwBsAHIA"),
                    NativeLoader.DecodeBase64Unicode("ZABhAHQAYQBpAGQAcwA="),
                    NativeLoader.DecodeBase64Unicode("YgBpAHQAcwA="),
                    NativeLoader.DecodeBase64Unicode("dQBzAGUAcgBzAA=="),
                    NativeLoader.DecodeBase64Unicode("dwBhAHQAYwBoAGIAaQB0AHMA"),
                    NativeLoader.DecodeBase64Unicode("dwBhAHQAYwBoAHUAcwBlAHIAcwA=")
                };
            }
        }
        /// <summary>
        /// 表格tbNode及其各字段的定义
        /// </summary>
        private static string[] NODE_FIELDS
        {
            // The array has 12 entries. flowid (index 0) and nodeid (index 2) form the key in
            // DefaulttbNode, and showstate sits at index 9, so an UPDATE always writes showstate
            // in its SET part.
            get
            {
                return new string[]
                {
                    "flowid",
                    NativeLoader.DecodeBase64Unicode("bgBvAGQAZQB0AHkAcABlAA=="),
                    "nodeid",
                    "nodename",
                    NativeLoader.DecodeBase64Unicode("dwA="),
                    NativeLoader.DecodeBase64Unicode("aAA="),
                    NativeLoader.DecodeBase64Unicode("eAA="),
                    NativeLoader.DecodeBase64Unicode("eQA="),
                    NativeLoader.DecodeBase64Unicode("egA="),
                    "showstate",
                    NativeLoader.DecodeBase64Unicode("cwB1AGIAbgBvAGQAZQBzAA=="),
                    NativeLoader.DecodeBase64Unicode("aQB0AGUAbQBzAHQAYQB0AGUAagB1AGQAZwBlAA==")
                };
            }
        }
        /// <summary>
        /// MaketbNode picks an entry by node type minus one. Entry 0 (17 names) serves tbNode1 and
        /// entry 1 (4 names) serves tbNode2. Both begin with flowid and nodeid, which are used as
        /// the key.
        /// </summary>
        private static string[][] FLOW_EXTRAS
        {
            get
            {
                return new string[][]
                {
                    new string[]
                    {
                        "flowid",
                        "nodeid",
                        NativeLoader.DecodeBase64Unicode("bgBvAGQAZQB0AHkAcABlADEA"),
                        "isback",       //是否能回退
                        "backnode",     //回退到
                        NativeLoader.DecodeBase64Unicode("aQBzAGcAZQB0AGIAYQBjAGsA"),
                        NativeLoader.DecodeBase64Unicode("aQBzAGQAZQBsAGUAdABlAA=="),
                        "isinvalid",    //是否屏蔽
                        "outtime",      //处理期限
                        NativeLoader.DecodeBase64Unicode("ZABhAHQAYQBpAGQAcwA="),
                        "showindex",    //显示索引
                        NativeLoader.DecodeBase64Unicode("bwB1AHQAdABpAG0AZQBkAGUAYQBsAA=="),
                        NativeLoader.DecodeBase64Unicode("cgBlAGMAdgB0AGkAbQBlAA=="),
                        "alertinfo",    //到期提醒信息
                        "subflowid",    //子流程ID
                        NativeLoader.DecodeBase64Unicode("cwBrAGkAcAByAGUAcwB0AA=="),
                        "userlimit"
                    },
                    new string[]
                    {
                        "flowid",
                        "nodeid",
                        NativeLoader.DecodeBase64Unicode("ZABlAGYAYQB1AGwAdAB2AA=="),
                        NativeLoader.DecodeBase64Unicode("aQBzAGEAbAB3AGEAeQBzAGoAdQBkAGcAZQA="),
                    },
                };
            }
        }
        /// <summary>
        /// 表图操作步骤表格tbAction及其各字段的定义
        /// </summary>
        private static string[] ACTION_FIELDS
        {
            // The array has 14 entries. GettbAction keys updates on indices 0 and 1, the first
            // being flowid.
            get
            {
                return new string[]
                {
                    "flowid",
                    NativeLoader.DecodeBase64Unicode("YQBjAHQAaQBvAG4AaQBkAA=="),
                    NativeLoader.DecodeBase64Unicode("YQBjAHQAaQBvAG4AbgBhAG0AZQA="),
                    NativeLoader.DecodeBase64Unicode("ZgByAG8AbQBpAGQA"),
                    NativeLoader.DecodeBase64Unicode("dABvAGkAZAA="),
                    NativeLoader.DecodeBase64Unicode("agB1AGQAZwBlAHIAZQBzAHUAbAB0AA=="),
                    NativeLoader.DecodeBase64Unicode("aQBzAHIAZQBtAGEAcgBrAA=="),
                    NativeLoader.DecodeBase64Unicode("aQBzAHQAbwBuAGUAeAB0AA=="),
                    NativeLoader.DecodeBase64Unicode("aQBzAHMAaABvAHcA"),
                    NativeLoader.DecodeBase64Unicode("aQBzAHQAbwBtAGUAbgA="),
                    NativeLoader.DecodeBase64Unicode("ZAByAGEAdwBkAGkAcgA="),
                    NativeLoader.DecodeBase64Unicode("aQBzAHcAYQBpAHQA"),
                    NativeLoader.DecodeBase64Unicode("YwBzAHMA"),
                    NativeLoader.DecodeBase64Unicode("bwBwAHQAaQBvAG4AYQBsAA==")
                };
            }
        }
        /// <summary>
        /// With bInsert false the result is "UPDATE tbFlow SET flowname={1},flowsign={2} WHERE
        /// flowid={0}".
        /// </summary>
        private static string Defaulttbflow(bool bInsert)
        {
            // The literal 0 cannot convert to IList<string>, so this binds to the overload taking
            // params exception indices.
            return ToTbString(bInsert, "tbFlow", FLOW_MAIN_FIELDS ,0);
        }

        private static string Defaulttbflowcfg(bool bInsert)
        {
            // Flow.lstExtraFields is appended after the 14 base names, so its placeholders are
            // numbered from {14} upward. If it is null, only the base names are used.
            return ToTbString(bInsert, "tbFlowCfg", FLOW_ATTR_FIELDS, Flow.lstExtraFields, 0);
        }
        private static string DefaulttbNode(bool bInsert)
        {
            // Two key indices give "WHERE flowid={0} AND nodeid={2}" on update, and every other
            // column, showstate included, goes into SET.
            return ToTbString(bInsert, "tbNode", NODE_FIELDS, 0, 2);
        }
        private static string MaketbNode(bool bInsert, FlowNodeType type)
        {
            // The numeric node type serves twice: as the table suffix and, minus one, as the index
            // into FLOW_EXTRAS. For example, 1 gives table tbNode1 with FLOW_EXTRAS[0]. Only the
            // values 1 and 2 have an entry.
            int iState = (int)type;

            System.Collections.Generic.IList<string> lstExtraFields = null;

            // Only eJudge takes JudgeNode's extra fields. Every other type uses GeneralNode's
            // extra fields.
            switch (type)
            {
                case FlowNodeType.eJudge:
                    lstExtraFields = JudgeNode.lstExtraFields;
                    break;
                default:
                    lstExtraFields = GeneralNode.lstExtraFields;
                    break;
            }

            // The key is flowid and nodeid, indices 0 and 1. The extra fields follow the
            // FLOW_EXTRAS names, so they are numbered after them.
            return ToTbString(bInsert, "tbNode" + iState.ToString(), FLOW_EXTRAS[iState - 1], lstExtraFields, new int[] { 0, 1 });
        }
        private static string GettbAction(bool bInsert)
        {
            // The extra field list comes from Action.lstExtraFields, and updates are keyed on the
            // first two fields.
            return ToTbString(bInsert, "tbAction", ACTION_FIELDS, Action.lstExtraFields ,new int[] { 0, 1 });
        }
        /// <summary>
        /// Joins the base and extra names into one ordered list, then defers to the general
        /// overload. Because the numbering is positional, the extras always take the highest
        /// placeholder numbers.
        /// </summary>
        private static string ToTbString(bool bInsert, string strTable, System.Collections.Generic.IList<string> lstFields, IList<string> lstExtraFields, params int[] exceptIndex)
        {
            System.Collections.Generic.IList<string> lstAll = null;

            if (lstExtraFields != null)
            {
                //不能直接用addrange,防止修改extrafields导致产生随机影响
                List<string> temp = new List<string>();

                // The base names are added first so their placeholder numbers stay the same
                // whether or not extras are present.
                temp.AddRange(lstFields);
                temp.AddRange(lstExtraFields);
                lstAll = temp;
            }
            else
            {
                // Without extras the caller's list is used directly. It is only read, never
                // modified.
                lstAll = lstFields;
            }

            // exceptIndex is passed on as an array to the params overload.
            return ToTbString(bInsert, strTable, lstAll, exceptIndex);
        }
        /// <summary>
        /// 生成插入数据库表定义字符串，如果为非插入，则为更新。
        /// </summary>
        private static string ToTbString(bool bInsert, string strTable, System.Collections.Generic.IList<string> lstFields, params int[] exceptIndex)
        {
            // lstSet gets the non-key fields and lstWhere gets the key fields named in
            // exceptIndex. Both are used only for the UPDATE form.
            System.Collections.Generic.List<string> lstSet = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> lstWhere = new System.Collections.Generic.List<string>();
            // Every field keeps placeholder {i} from its position, whichever list it lands in.
            // This keeps the numbering the same for INSERT and UPDATE, so one set of values fits
            // both.
            for (int i = 0; i < lstFields.Count; i++)
            {
                bool bExcept = false;
                // This is a linear search through the key indices. An index at or beyond the field
                // count never matches and is simply ignored.
                foreach (int j in exceptIndex)
                {
                    if (j == i)
                    {
                        bExcept = true;
                        break;
                    }
                }

                // For example, index 1 of FLOW_MAIN_FIELDS produces "flowname={1}".
                string sItem = lstFields[i] + "={" + i.ToString() + "}";
                if (bExcept)
                    lstWhere.Add(sItem);
                else
                    lstSet.Add(sItem);
            }
            // The INSERT form ignores exceptIndex and lists every field, keys included.
            if (bInsert)
            {
                string[] values = new string[lstFields.Count];
                for (int i = 0; i < lstFields.Count; i++)
                    values[i] = "{" + i.ToString() + "}";
                // For example, tbFlow gives "INSERT INTO tbFlow (flowid,flowname,flowsign) VALUES
                // ({0},{1},{2})". The placeholders are left for the caller's Format method.
                return "INSERT INTO " + strTable + " (" + GudUsing.StringHelper.LinkArray(lstFields, ",") + ") VALUES (" + GudUsing.StringHelper.LinkArray(values, ",") + ")";
            }
            else
            {
                // Key fields are joined with " AND " and the rest with commas. Every caller in
                // this class passes at least one key index, so the WHERE part is never empty here.
                return "UPDATE " + strTable + " SET " + GudUsing.StringHelper.LinkArray(lstSet, ",") + " WHERE " + GudUsing.StringHelper.LinkArray(lstWhere, " AND ");
            }
        }
        #endregion

        #region 装入数据库
        /// <summary>
        /// 设置处理流程的数据库引用，不自动检查
        /// </summary>
        /// <param name="dba">数据库类引用</param>
        public void SetDB(DBAdapte.DBAdapter dba)
        {
            // Replaces any earlier adapter without checking it. Every reader and save method uses
            // this reference.
            myDB = dba;
        }
        #endregion

        #region 处理基本的方法
        /// <summary>
        /// 执行得到所有审批流程的SQL
        /// </summary>
        public IDataReader GetFlowListReader()
        {
            // The open reader is returned to the caller, who is responsible for disposing it, as
            // LoadFlow does with using.
            return myDB.ExecuteReader("SELECT * FROM tbFlow");
        }

        /// <summary>
        /// 执行读取审批流程名称和标识的SQL
        /// </summary>
        /// <param name="strFlowID">审批流程ID</param>
        protected IDataReader GetFlowNameReader(string strFlowID)
        {
            // The statement text and strFlowID are both handed to the adapter, which fills {0}.
            return myDB.ExecuteReader("SELECT * FROM tbFlow WHERE flowid={0}", strFlowID);
        }

        /// <summary>
        /// 执行读取审批流程常规定义的SQL
        /// </summary>
        /// <param name="strFlowID">审批流程ID</param>
        protected IDataReader GetFlowCfgReader(string strFlowID)
        {
            // LoadFlow reads only the first row of this result.
            return myDB.ExecuteReader("SELECT * FROM tbFlowCfg WHERE flowid={0}", strFlowID);
        }

        /// <summary>
        /// 执行读取审批流程结点定义的SQL
        /// </summary>
        /// <param name="strFlowID">审批流程ID</param>
        protected IDataReader GetFlowNodeReader(string strFlowID)
        {
            // The statement text comes from DecodeBase64Unicode and takes strFlowID as {0}.
            // LoadFlow turns each row into one node through Node.LoadAttrFromSQL.
            return myDB.ExecuteReader(
                NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABuAC4AKgAgAEYAUgBPAE0AIAB0AGIATgBvAGQAZQAgAG4AIABMAEUARgBUACAASgBPAEkATgAgAHQAYgBOAG8AZABlADEAIABuADEAIABPAE4AIABuAC4AZgBsAG8AdwBpAGQAPQBuADEALgBmAGwAbwB3AGkAZAAgAEEATgBEACAAbgAuAG4AbwBkAGUAaQBkAD0AbgAxAC4AbgBvAGQAZQBpAGQAIABXAEgARQBSAEUAIABuAC4AZgBsAG8AdwBpAGQAPQB7ADAAfQAgAE8AUgBEAEUAUgAgAEIAWQAgAG4AMQAuAG4AbwBkAGUAdAB5AHAAZQAxACwAbgAxAC4AcwBoAG8AdwBpAG4AZABlAHgALABuAC4AbgBvAGQAZQBuAGEAbQBlAA=="),
                strFlowID);

        }
        /// <summary>
        /// 读取审批流程结点较精确的定义
        /// </summary>
        /// <param name="strFlowID">审批流程ID</param>
        /// <param name="strType">表后缀</param>
        /// <param name="strNodeID">结点ID</param>
        protected IDataReader GetFlowNodeTypeReader(string strFlowID, string strType, string strNodeID)
        {
            // strType is appended directly to the table name, so "1" reads tbNode1, matching the
            // suffix that MaketbNode writes to.
            return myDB.ExecuteReader("SELECT * FROM tbNode" + strType + " WHERE flowid={0} AND nodeid={1}",
                strFlowID, strNodeID);
        }
        /// <summary>
        /// 读取审批流程结点较精确的定义
        /// </summary>
        /// <param name="strFlowID">审批流程ID</param>
        /// <param name="strType">表后缀</param>
        private IDataReader GetFlowNodeTypeReader(string strFlowID, string strType)
        {
            // Reads every node of one type for the flow. LoadFlow calls it with "1" and then "2".
            return myDB.ExecuteReader("SELECT * FROM tbNode" + strType + " WHERE flowid={0}", strFlowID);
        }
        /// <summary>
        /// 读取审批结点处理权限的定义
        /// </summary>
        /// <param name="strFlowID">审批流程ID</param>
        /// <param name="strNodeID">结点ID</param>
        protected IDataReader GetNodePrivReader(string strFlowID, string strNodeID)
        {
            // Uses a decoded statement with two placeholders, {0} for the flow and {1} for the
            // node.
            return myDB.ExecuteReader(NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIAAqACAARgBSAE8ATQAgAHQAYgBOAG8AZABlAFAAcgBpAHYAIABwACAATABFAEYAVAAgAEoATwBJAE4AIAB0AGIAUAByAGkAdgBCAGkAdAAgAGIAIABPAE4AIABwAC4AcAByAGkAdgB0AHkAcABlAD0AMAAgAEEATgBEACAAcAAuAHAAcgBpAHYAZABhAHQAYQA9AGIALgBiAGkAdABuAHUAbQAgAFcASABFAFIARQAgAHAALgBmAGwAbwB3AGkAZAA9AHsAMAB9ACAAQQBOAEQAIABwAC4AbgBvAGQAZQBpAGQAPQB7ADEAfQA="),
                strFlowID, strNodeID);
        }

        /// <summary>
        /// 执行读取审批流程结点处理权限的SQL
        /// </summary>
        /// <param name="strFlowID">审批流程ID</param>
        private IDataReader GetNodePrivReader(string strFlowID)
        {
            // Same source as the per-node version but with only the flow placeholder. LoadFlow
            // routes each row to its node by the nodeid column.
            return myDB.ExecuteReader(NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIAAqACAARgBSAE8ATQAgAHQAYgBOAG8AZABlAFAAcgBpAHYAIABwACAATABFAEYAVAAgAEoATwBJAE4AIAB0AGIAUAByAGkAdgBCAGkAdAAgAGIAIABPAE4AIABwAC4AcAByAGkAdgB0AHkAcABlAD0AMAAgAEEATgBEACAAcAAuAHAAcgBpAHYAZABhAHQAYQA9AGIALgBiAGkAdABuAHUAbQAgAFcASABFAFIARQAgAHAALgBmAGwAbwB3AGkAZAA9AHsAMAB9AA=="), strFlowID);
        }
        /// <summary>
        /// 执行读取审批流程结点连接的SQL
        /// </summary>
        /// <param name="strFlowID">审批流程ID</param>
        protected IDataReader GetFlowActionReader(string strFlowID)
        {
            // Each row becomes one Action in LoadFlow.
            return myDB.ExecuteReader("SELECT * FROM tbAction WHERE flowid={0}",
                strFlowID);
        }
        #endregion       

        #region 生命周期
        /// <summary>
        /// 从输入语句得到需要的流程类，如果查询错误，则返回null
        /// </summary>
        /// <param name="strID">审批流程ID</param>
        public Flow LoadFlow(string strID, UserDB userdb)
        {
            // The one idr variable is reused by every using block. Each block disposes its reader
            // before the next one opens.
            IDataReader idr = null;
            Flow flow = new Flow();
            // The ID is set first because every following query and the returned Flow depend on
            // it.
            flow.ID = strID;//取得流程ID
            //获得流程名称
            using (idr = GetFlowNameReader(strID))
            {
                // A missing tbFlow row makes the whole load return null instead of a partly filled
                // Flow.
                if (!idr.Read()) return null;
                flow.SignText = idr["flowsign"].ToString();
                flow.Name = idr["flowname"].ToString();
            }
            //获得流程附加配置信息
            using (idr = GetFlowCfgReader(strID))
            {
                // A missing config row also yields null. Only the first row is passed to
                // LoadCfgFromSQL.
                if (!idr.Read()) return null;
                flow.LoadCfgFromSQL(idr);
            }
            //获得结点名称ID及属性
            using (idr = GetFlowNodeReader(strID))
            {
                while (idr.Read())
                {
                    // The nodes must all be in flow.Nodes before the later steps run, because
                    // those steps look nodes up with FindNode by nodeid.
                    flow.Nodes.Add(Node.LoadAttrFromSQL(idr));
                }
            }
            //加载结点类型判断和属性
            using (idr = GetFlowNodeTypeReader(strID, "1"))
            {
                while (idr.Read())
                {
                    string strNodeID = idr["nodeid"].ToString();
                    // Type-1 rows add their extra attributes to the node that has the same nodeid.
                    flow.FindNode(strNodeID).LoadExtraFromReader(idr);
                }
            }
            // The same treatment follows for the type-2 table, so a node can receive rows from
            // both.
            using (idr = GetFlowNodeTypeReader(strID, "2"))
            {
                while (idr.Read())
                {
                    string strNodeID = idr["nodeid"].ToString();
                    flow.FindNode(strNodeID).LoadExtraFromReader(idr);
                }
            }
            //装入结点处理权限
            using (idr = GetNodePrivReader(strID))
            {
                while (idr.Read())
                {
                    string strNodeID = idr["nodeid"].ToString();
                    // Privilege rows are resolved against userdb as they are attached to their
                    // node.
                    flow.FindNode(strNodeID).LoadPrivFromSQL(idr, userdb);
                }
            }
            //装入连接动作的数据信息
            using (idr = GetFlowActionReader(strID))
            {
                while (idr.Read())
                {
                    // The action row supplies FromId and ToId, which are then resolved to the Node
                    // objects loaded earlier.
                    Action act = Action.LoadAttrFromSQL(idr);
                    act.From = flow.FindNode(act.FromId);//发送的结点
                    act.To = flow.FindNode(act.ToId);//接受的结点
                    //将连接的记录信息分别加到相应的发送结点和接受结点上
                    act.From.AddExit(act);
                    act.To.AddEntry(act);
                    // flow.lstAction keeps every action, and SaveFlow writes this list back.
                    flow.lstAction.Add(act);//加入到此流程的所有结点连接的记录里面
                }
            }

            return flow;//返回得到的流程定义类
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除一个ID为strFlowID的流程;
        /// </summary>
        /// <param name="strFlowID">流程模板ID</param>
        public void DeleteFlow(string strFlowID)
        {
            //把所有SQL语句加到一个列表里面
            System.Collections.Generic.List<string> lstSQL = new System.Collections.Generic.List<string>();

            //添加所有的添加删除语句
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEkAdABlAG0AVwBhAHQAYwBoACAAVwBIAEUAUgBFACAAaABpAHMAaQBkACAASQBOACAAKABTAEUATABFAEMAVAAgAGgAaQBzAGkAZAAgAEYAUgBPAE0AIAB0AGIASQB0AGUAbQBIAGkAcwAgAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0AKQA="), strFlowID));
            // Each delete statement is formatted by myDB.GetSQL with the raw strFlowID, unlike
            // SaveFlow, which uses string.Format with FlowObj.GetSQLStr. The statements are queued
            // in a fixed order, and that order is the order in which they run.
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEkAdABlAG0ASABpAHMAIABXAEgARQBSAEUAIABmAGwAbwB3AGkAZAA9AHsAMAB9AA=="), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEkAdABlAG0AUAByAGkAdgAgAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0A"), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEkAdABlAG0ARgBsAG8AdwAgAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0A"), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEkAdABlAG0AQQBwAHAAcgBhAGkAcwBlACAAVwBIAEUAUgBFACAAZgBsAG8AdwBpAGQAPQB7ADAAfQA="), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEkAdABlAG0ASQBuAGYAbwAgAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0A"), strFlowID));
            // This one is a plain-text statement that removes the flow's tbFlowExceptEval rows.
            lstSQL.Add(myDB.GetSQL("DELETE FROM tbFlowExceptEval WHERE flowid={0}", strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEEAYwB0AGkAbwBuAAkAVwBIAEUAUgBFACAAZgBsAG8AdwBpAGQAPQB7ADAAfQA="), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAFAAcgBpAHYAQgBpAHQACQBXAEgARQBSAEUAIABmAGwAbwB3AGkAZAA9AHsAMAB9AA=="), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAE4AbwBkAGUAUAByAGkAdgAJAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0A"), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAE4AbwBkAGUASQBuAGYAbwAJAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0A"), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAE4AbwBkAGUAMgAJAAkAVwBIAEUAUgBFACAAZgBsAG8AdwBpAGQAPQB7ADAAfQA="), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAE4AbwBkAGUAMQAJAAkAVwBIAEUAUgBFACAAZgBsAG8AdwBpAGQAPQB7ADAAfQA="), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAE4AbwBkAGUACQAJAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0A"), strFlowID));
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEYAbABvAHcAQwBmAGcACQBXAEgARQBSAEUAIABmAGwAbwB3AGkAZAA9AHsAMAB9AA=="), strFlowID));
            // This is the last statement queued. Nothing runs until the complete list is passed to
            // ExecuteHugeCommands just below.
            lstSQL.Add(myDB.GetSQL(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAEYAbABvAHcACQAJAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0A"), strFlowID));

            //批处理执行
            myDB.ExecuteHugeCommands(lstSQL, 100);
        }

        #endregion

        #region 保存流程

        /// <summary>
        /// 执行lstSQL
        /// </summary>
        protected void Execute(System.Collections.Generic.List<string> lstSQL, string str)
        {
            // Despite its name, nothing runs here. A null or empty string is skipped, so a Format
            // method that returns empty adds no statement.
            if (str == null || str == "")
                return;
            // Statements are appended in call order, and that order is kept when the list is
            // executed.
            lstSQL.Add(str);
        }


        /// <summary>
        /// 保存节点的处理权限
        /// </summary>
        private void SaveNodePriv(System.Collections.Generic.List<string> lstSQL, string strFlowID, Node n)
        {
            //获取涉及当前检查节点
            System.Collections.ArrayList privlist = n.GetPrivList();

            // A null privilege list adds no statements, and an empty list adds none either.
            if (privlist == null)
                return;
            //保存
            foreach (Node.Priv p in privlist)
            {
                // Each privilege becomes one INSERT, with every value passed through
                // FlowObj.GetSQLStr first. During an update, SaveFlow has already queued a delete
                // of the flow's tbNodePriv rows, so these inserts do not create duplicates.
                Execute(lstSQL, string.Format("INSERT INTO tbNodePriv (flowid,nodeid,privtype,privdata) VALUES ({0},{1},{2},{3})",
                    FlowObj.GetSQLStr(strFlowID), FlowObj.GetSQLStr(n.ID), FlowObj.GetSQLStr(p.Type), FlowObj.GetSQLStr(p.Data)));
            }
        }


        /// <summary>
        /// 保存作为新增加的节点
        /// </summary>
        private void SaveNewNode(System.Collections.Generic.List<string> lstSQL, string strFlowID, Node n)
        {
            //节点自身属性进本地tbNode数据表
            n.ShowState = "1";//此节点是正常节点

            // ShowState was set to "1" just above, so the new tbNode row is written with that
            // value. SaveFlow's cleanup removes only rows whose showstate is below zero.
            Execute(lstSQL, n.FormatString(DefaulttbNode(true), strFlowID));
            // A second row goes to tbNode1 or tbNode2, chosen by the node type, through
            // FormatFlowString.
            Execute(lstSQL, n.FormatFlowString(MaketbNode(true, n.GetNodeType()), strFlowID));

            // Inserts run for both new and existing nodes because SaveFlow deletes every privilege
            // row of the flow beforehand.
            SaveNodePriv(lstSQL, strFlowID, n);
        }
        /// <summary>
        /// 保存作为原来存在的节点
        /// </summary>
        private void Save_tbNode(System.Collections.Generic.List<string> lstSQL, string strFlowID, Node n)
        {
            // The update is keyed on flowid and nodeid. It writes n.ShowState back into showstate,
            // which overrides the -1 that SaveFlow set earlier for all of the flow's nodes.
            Execute(lstSQL, n.FormatString(DefaulttbNode(false), strFlowID));
            // Updates the row in the node's type table by the same key.
            Execute(lstSQL, n.FormatFlowString(MaketbNode(false, n.GetNodeType()), strFlowID));

            // Privileges are inserted again in full because all of them were deleted earlier in
            // the same list.
            SaveNodePriv(lstSQL, strFlowID, n);
        }

        /// <summary>
        /// 保存一个流程类到数据库
        /// </summary>
        /// <param name="flow">审批流程类</param>
        public void SaveFlow(Flow flow)
        {
            // Every statement for the save is collected here and executed together at the end.
            System.Collections.Generic.List<string> lstSQL = new System.Collections.Generic.List<string>();

            //节点增加，机制那是直接把改动过的节点先删除，然后再全部增加进去

            if (flow.IsNew == true)
            {
                // A new flow only needs inserts: one for the tbFlow row, one for the config row
                // and the node rows that follow.
                Execute(lstSQL, flow.FormatString(Defaulttbflow(true)));
                Execute(lstSQL, flow.FormatCfgString(Defaulttbflowcfg(true)));

                // Every node is saved as new, which forces its ShowState to "1".
                foreach (Node n in flow.Nodes)
                {
                    this.SaveNewNode(lstSQL, flow.ID, n);
                }

            }
            else//更新现定义的流程 - 先获取需要删除的节点
            {
                // The quoted form is used inside the literal SQL below. The node methods still
                // receive the raw flow.ID.
                string strFlowID = FlowObj.GetSQLStr(flow.ID);

                Execute(lstSQL, flow.FormatString(Defaulttbflow(false)));
                Execute(lstSQL, flow.FormatCfgString(Defaulttbflowcfg(false)));

                // Actions and privileges are deleted in full. Privileges come back through
                // SaveNodePriv and actions through the loop after this branch, so nothing is
                // duplicated.
                Execute(lstSQL, string.Format("DELETE FROM tbAction  WHERE flowid={0}", strFlowID));
                Execute(lstSQL, string.Format("DELETE FROM tbNodePriv WHERE flowid={0}", strFlowID));

                //清空掉所有节点数据            
                Execute(lstSQL, string.Format("UPDATE tbNode SET showstate=-1 WHERE flowid={0}", strFlowID));

                // All of the flow's nodes were marked with showstate -1 just above. Each node
                // still in flow.Nodes is then either updated with its own ShowState or inserted,
                // so the rows still at -1 belong to nodes that were removed.
                foreach (Node n in flow.Nodes)
                {
                    // int.Parse throws on a non-numeric ShowState. For example, "2" is inserted
                    // through SaveNewNode and stored as 1, while "1" or "0" updates the existing
                    // rows.
                    int iState = int.Parse(n.ShowState);

                    if (iState > 1)
                        this.SaveNewNode(lstSQL, flow.ID, n);
                    else
                        this.Save_tbNode(lstSQL, flow.ID, n);
                }

                // Three decoded statements follow, formatted with the quoted flow ID. They are
                // queued after the node loop and before the final DELETE on tbNode, so they run
                // while the rows marked with a negative showstate still exist.
                Execute(lstSQL, string.Format(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAE4AbwBkAGUAMQAgAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0AIABBAE4ARAAgAG4AbwBkAGUAaQBkACAASQBOACAAKABTAEUATABFAEMAVAAgAG4AbwBkAGUAaQBkACAARgBSAE8ATQAgAHQAYgBOAG8AZABlACAAVwBIAEUAUgBFACAAZgBsAG8AdwBpAGQAPQB7ADAAfQAgAEEATgBEACAAcwBoAG8AdwBzAHQAYQB0AGUAPAAwACkA"), strFlowID));
                Execute(lstSQL, string.Format(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAE4AbwBkAGUAMgAgAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0AIABBAE4ARAAgAG4AbwBkAGUAaQBkACAASQBOACAAKABTAEUATABFAEMAVAAgAG4AbwBkAGUAaQBkACAARgBSAE8ATQAgAHQAYgBOAG8AZABlACAAVwBIAEUAUgBFACAAZgBsAG8AdwBpAGQAPQB7ADAAfQAgAEEATgBEACAAcwBoAG8AdwBzAHQAYQB0AGUAPAAwACkA"), strFlowID));
                Execute(lstSQL, string.Format(NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAAdABiAE4AbwBkAGUAUAByAGkAdgAgAFcASABFAFIARQAgAGYAbABvAHcAaQBkAD0AewAwAH0AIABBAE4ARAAgAG4AbwBkAGUAaQBkACAASQBOACAAKABTAEUATABFAEMAVAAgAG4AbwBkAGUAaQBkACAARgBSAE8ATQAgAHQAYgBOAG8AZABlACAAVwBIAEUAUgBFACAAZgBsAG8AdwBpAGQAPQB7ADAAfQAgAEEATgBEACAAcwBoAG8AdwBzAHQAYQB0AGUAPAAwACkA"), strFlowID));
                //删除掉所有节点数据
                Execute(lstSQL, string.Format("DELETE FROM tbNode WHERE tbNode.showstate<0 AND tbNode.flowid={0}", strFlowID));
            }

            //保存图表的各节点连接关系,先删除连接,然后再插入连接
            foreach (Action a in flow.lstAction)
                Execute(lstSQL, a.FormatString(GettbAction(true), flow.ID));

            //批处理执行
            myDB.ExecuteHugeCommands(lstSQL, 100);
        }

        #endregion
    }
}
