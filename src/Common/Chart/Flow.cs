using System;
using System.Collections.Generic;
using System.Data;

namespace FlowServer
{
    /// <summary>
    /// 审批流程模板：名称、标识、配置（tbFlowCfg）、结点和连接
    /// </summary>
    public class Flow : FlowObj
    {
        /// <summary>
        /// tbFlowCfg中flowid之后的字段，与ChartDB的FLOW_ATTR_FIELDS同序（那些字段名是隐藏的字符串，此处不写）
        /// </summary>
        private static readonly string[] CFG_FIELDS = new string[0];

        /// <summary>
        /// tbFlowCfg的附加字段
        /// </summary>
        public static List<string> lstExtraFields = new List<string>();

        /// <summary>
        /// 是否新流程（保存时插入）；从数据库装入配置后为false
        /// </summary>
        public bool IsNew = true;

        /// <summary>
        /// 流程的所有结点
        /// </summary>
        public List<Node> Nodes = new List<Node>();

        /// <summary>
        /// 流程的所有连接
        /// </summary>
        public List<Action> lstAction = new List<Action>();

        /// <summary>
        /// 流程ID
        /// </summary>
        public string ID
        {
            get { return this["flowid"]; }
            set { this["flowid"] = value; }
        }

        /// <summary>
        /// 流程名称
        /// </summary>
        public string Name
        {
            get { return this["flowname"]; }
            set { this["flowname"] = value; }
        }

        /// <summary>
        /// 流程标识
        /// </summary>
        public string SignText
        {
            get { return this["flowsign"]; }
            set { this["flowsign"] = value; }
        }

        /// <summary>
        /// 按ID找结点，没有时返回null
        /// </summary>
        public Node FindNode(string strNodeID)
        {
            foreach (Node n in Nodes)
            {
                if (n.ID == strNodeID)
                    return n;
            }
            return null;
        }

        /// <summary>
        /// 从tbFlowCfg的记录读入配置
        /// </summary>
        public void LoadCfgFromSQL(IDataReader idr)
        {
            LoadFields(idr, CFG_FIELDS, lstExtraFields);
            IsNew = false;
        }

        /// <summary>
        /// 填入tbFlow的语句：flowid,flowname,flowsign
        /// </summary>
        public string FormatString(string strSQL)
        {
            return FormatFields(strSQL, ID, new string[] { "flowname", "flowsign" }, new string[0]);
        }

        /// <summary>
        /// 填入tbFlowCfg的语句：flowid,各配置字段,附加字段
        /// </summary>
        public string FormatCfgString(string strSQL)
        {
            return FormatFields(strSQL, ID, CFG_FIELDS, lstExtraFields);
        }
    }
}
