using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace FlowServer
{
    /// <summary>
    /// 审批流程的结点：tbNode的一行，加上类型表（tbNode1或tbNode2）的一行和处理权限
    /// </summary>
    public abstract class Node : FlowObj
    {
        /// <summary>
        /// tbNode中flowid之后、ChartDB的NODE_FIELDS中明写的字段（其余的字段名是隐藏的字符串，此处不写）
        /// </summary>
        private static readonly string[] NODE_FIELDS = new string[] { "nodeid", "nodename", "showstate" };

        /// <summary>
        /// 结点类型
        /// </summary>
        private FlowNodeType m_eType;

        /// <summary>
        /// 类型表中flowid之后的字段
        /// </summary>
        private string[] m_arrTypeFields;

        /// <summary>
        /// 类型表的附加字段
        /// </summary>
        private IList<string> m_lstExtraFields;

        /// <summary>
        /// 处理权限（Priv）
        /// </summary>
        private ArrayList m_lstPriv = new ArrayList();

        /// <summary>
        /// 从此结点出发的连接
        /// </summary>
        public List<Action> lstExit = new List<Action>();

        /// <summary>
        /// 到达此结点的连接
        /// </summary>
        public List<Action> lstEntry = new List<Action>();

        /// <summary>
        /// 结点的处理权限：privtype和privdata
        /// </summary>
        public class Priv
        {
            public string Type;
            public string Data;
        }

        /// <summary>
        /// 新结点，ShowState为2（未保存过的结点）
        /// </summary>
        /// <param name="type">结点类型</param>
        /// <param name="arrTypeFields">类型表中flowid之后的字段</param>
        /// <param name="lstExtraFields">类型表的附加字段</param>
        protected Node(FlowNodeType type, string[] arrTypeFields, IList<string> lstExtraFields)
        {
            m_eType = type;
            ShowState = "2";
            m_arrTypeFields = arrTypeFields;
            m_lstExtraFields = lstExtraFields;
        }

        /// <summary>
        /// 结点ID
        /// </summary>
        public string ID
        {
            get { return this["nodeid"]; }
            set { this["nodeid"] = value; }
        }

        /// <summary>
        /// 显示状态：1正常，大于1为新增，小于0为已删除
        /// </summary>
        public string ShowState
        {
            get { return this["showstate"]; }
            set { this["showstate"] = value; }
        }

        /// <summary>
        /// 结点类型
        /// </summary>
        public FlowNodeType GetNodeType()
        {
            return m_eType;
        }

        /// <summary>
        /// 从tbNode的记录生成结点（结点类型的字段名是隐藏的字符串，都生成一般结点）
        /// </summary>
        public static Node LoadAttrFromSQL(IDataReader idr)
        {
            Node n = new GeneralNode();
            n.LoadFields(idr, NODE_FIELDS, new string[0]);
            return n;
        }

        /// <summary>
        /// 从类型表（tbNode1或tbNode2）的记录读入
        /// </summary>
        public void LoadExtraFromReader(IDataReader idr)
        {
            LoadFields(idr, m_arrTypeFields, m_lstExtraFields);
        }

        /// <summary>
        /// 从tbNodePriv的记录读入一项处理权限
        /// </summary>
        public void LoadPrivFromSQL(IDataReader idr, UserDB userdb)
        {
            Priv p = new Priv();
            p.Type = idr["privtype"].ToString();
            p.Data = idr["privdata"].ToString();
            m_lstPriv.Add(p);
        }

        /// <summary>
        /// 处理权限（Priv）的列表
        /// </summary>
        public ArrayList GetPrivList()
        {
            return m_lstPriv;
        }

        /// <summary>
        /// 加入从此结点出发的连接
        /// </summary>
        public void AddExit(Action act)
        {
            lstExit.Add(act);
        }

        /// <summary>
        /// 加入到达此结点的连接
        /// </summary>
        public void AddEntry(Action act)
        {
            lstEntry.Add(act);
        }

        /// <summary>
        /// 填入tbNode的语句
        /// </summary>
        public string FormatString(string strSQL, string strFlowID)
        {
            return FormatFields(strSQL, strFlowID, NODE_FIELDS, new string[0]);
        }

        /// <summary>
        /// 填入类型表（tbNode1或tbNode2）的语句
        /// </summary>
        public string FormatFlowString(string strSQL, string strFlowID)
        {
            return FormatFields(strSQL, strFlowID, m_arrTypeFields, m_lstExtraFields);
        }
    }

    /// <summary>
    /// 一般结点（开始、中间、结束），类型表tbNode1
    /// </summary>
    public class GeneralNode : Node
    {
        /// <summary>
        /// tbNode1的附加字段
        /// </summary>
        public static List<string> lstExtraFields = new List<string>();

        public GeneralNode()
            : base(FlowNodeType.eGeneral, new string[]
            {
                "nodeid", "isback", "backnode", "isinvalid", "outtime", "showindex", "alertinfo", "subflowid", "userlimit"
            }, lstExtraFields)
        {
        }
    }

    /// <summary>
    /// 判断结点，类型表tbNode2
    /// </summary>
    public class JudgeNode : Node
    {
        /// <summary>
        /// tbNode2的附加字段
        /// </summary>
        public static List<string> lstExtraFields = new List<string>();

        public JudgeNode()
            : base(FlowNodeType.eJudge, new string[] { "nodeid" }, lstExtraFields)
        {
        }
    }
}
