using System;
using DBAdapte;
using Linger.Common;

namespace Linger.Device
{
    /// <summary>
    /// 对应一张表的类：自己写成INSERT或UPDATE语句
    /// </summary>
    public abstract class TableClass
    {
        /// <summary>
        /// 表示未知的日期
        /// </summary>
        public static readonly DateTime UnKnown = new DateTime(1900, 1, 1);

        private string tableName;

        public TableClass(string tableName)
        {
            this.tableName = tableName;
        }

        public string TableName
        {
            get { return tableName; }
        }

        /// <summary>
        /// 编号不大于0时为INSERT语句，否则为UPDATE语句
        /// </summary>
        public abstract string UpdateToDbString(DBAdapter db, XmlHelper xmlHelper);

        /// <summary>
        /// 数据行中的整数，空值为0
        /// </summary>
        protected int ParseInt(object value)
        {
            return value is DBNull || value.ToString() == "" ? 0 : int.Parse(value.ToString());
        }

        /// <summary>
        /// 数据行中的时间，空值为UnKnown
        /// </summary>
        protected DateTime ParseTime(object value)
        {
            return value is DBNull || value.ToString() == "" ? UnKnown : Convert.ToDateTime(value);
        }
    }
}
