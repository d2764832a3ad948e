using System;
using System.Data;
using System.IO;
using DBAdapte;
using Linger.Common;

namespace Linger.Device
{
    /// <summary>
    /// 设备、部门操作的基类：数据库和App_Data/DeviceOperate.xml中的命名语句
    /// </summary>
    public class Operate
    {
        protected DBAdapter db;
        protected XmlHelper xmlhelper;

        public Operate(DBAdapter db)
        {
            this.db = db;
            xmlhelper = new XmlHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data/DeviceOperate.xml"));
        }

        /// <summary>
        /// 执行查询，返回 { 是否成功, DataSet }
        /// </summary>
        protected object[] GetDataSet(string strSQL)
        {
            try
            {
                DataSet ds = db.ExecuteDataSet(strSQL);
                return new object[] { true, ds };
            }
            catch (Exception)
            {
                return new object[] { false, null };
            }
        }
    }
}
