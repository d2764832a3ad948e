using System.Collections.Generic;
using System.Data;

namespace FlowServer
{
    /// <summary>
    /// 连接两个结点的动作：tbAction的一行
    /// </summary>
    public class Action : FlowObj
    {
        /// <summary>
        /// tbAction中flowid之后的字段，与ChartDB的ACTION_FIELDS同序（那些字段名是隐藏的字符串，此处不写）
        /// </summary>
        private static readonly string[] ACTION_FIELDS = new string[0];

        /// <summary>
        /// tbAction的附加字段
        /// </summary>
        public static List<string> lstExtraFields = new List<string>();

        /// <summary>
        /// 发送的结点
        /// </summary>
        public Node From;

        /// <summary>
        /// 接受的结点
        /// </summary>
        public Node To;

        /// <summary>
        /// 发送结点的ID
        /// </summary>
        public string FromId { get; set; }

        /// <summary>
        /// 接受结点的ID
        /// </summary>
        public string ToId { get; set; }

        /// <summary>
        /// 从tbAction的记录读入连接
        /// </summary>
        public static Action LoadAttrFromSQL(IDataReader idr)
        {
            Action act = new Action();
            act.LoadFields(idr, ACTION_FIELDS, lstExtraFields);
            return act;
        }

        /// <summary>
        /// 填入tbAction的语句
        /// </summary>
        public string FormatString(string strSQL, string strFlowID)
        {
            return FormatFields(strSQL, strFlowID, ACTION_FIELDS, lstExtraFields);
        }
    }
}
