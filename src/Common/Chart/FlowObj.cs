using System;
using System.Collections.Generic;
using System.Data;

namespace FlowServer
{
    /// <summary>
    /// 流程、结点、连接的基类：按字段名保存各字段的值，并按字段表填入语句、从记录读回
    /// </summary>
    public abstract class FlowObj
    {
        /// <summary>
        /// 字段名到值（null为数据库的NULL）
        /// </summary>
        private Dictionary<string, string> m_dicValue = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 字段的值，没有设置过的为null
        /// </summary>
        /// <param name="strField">字段名</param>
        public string this[string strField]
        {
            get
            {
                string strValue;
                return m_dicValue.TryGetValue(strField, out strValue) ? strValue : null;
            }
            set { m_dicValue[strField] = value; }
        }

        /// <summary>
        /// 把值写成SQL字符串常量（单引号加倍），null写成NULL
        /// </summary>
        public static string GetSQLStr(string str)
        {
            return str == null ? "NULL" : "'" + str.Replace("'", "''") + "'";
        }

        /// <summary>
        /// 用流程ID和各字段（再加附加字段）的值依次填入语句的{0},{1},…
        /// </summary>
        protected string FormatFields(string strSQL, string strFlowID, IList<string> lstFields, IList<string> lstExtraFields)
        {
            List<string> lstValue = new List<string>();
            lstValue.Add(GetSQLStr(strFlowID));
            foreach (string strField in lstFields)
                lstValue.Add(GetSQLStr(this[strField]));
            foreach (string strField in lstExtraFields)
                lstValue.Add(GetSQLStr(this[strField]));
            return string.Format(strSQL, lstValue.ToArray());
        }

        /// <summary>
        /// 从当前记录读入各字段（再加附加字段）的值
        /// </summary>
        protected void LoadFields(IDataRecord idr, IList<string> lstFields, IList<string> lstExtraFields)
        {
            List<string> lstAll = new List<string>(lstFields);
            lstAll.AddRange(lstExtraFields);
            foreach (string strField in lstAll)
            {
                object obj = idr[strField];
                this[strField] = obj is DBNull ? null : obj.ToString();
            }
        }
    }
}
