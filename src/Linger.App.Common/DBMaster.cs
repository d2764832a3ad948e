using System;
using System.IO;
using System.Xml;
using DBAdapte;

namespace DbConnections
{
    struct ConnectionInfo
    {
        /// <summary>
        /// 标识
        /// </summary>
        public string DataSource;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserId;
        /// <summary>
        /// 密码
        /// </summary>
        public string Password;
        /// <summary>
        /// 数据源
        /// </summary>
        public string InitialCatalog;
        public ProcInfoProperties.ProcInfoProperty Node;
    }

    /// <summary>
    /// 读取 App_Data/DbConfig.xml 里各连接节点的设置
    /// </summary>
    static class DBMaster
    {
        /// <summary>
        /// 取得节点的连接设置
        /// </summary>
        /// <param name="connNode">连接节点的名称（DbConfig.xml 里的元素名）</param>
        public static ConnectionInfo LoadDbConfig(string connNode)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data/DbConfig.xml"));
            XmlElement node = doc.DocumentElement[connNode];
            if (node == null)
                throw new ArgumentException("No connection node \"" + connNode + "\" in App_Data/DbConfig.xml.", "connNode");

            ConnectionInfo info = new ConnectionInfo();
            info.DataSource = node.GetAttribute("DataSource");
            info.UserId = node.GetAttribute("UserId");
            info.Password = node.GetAttribute("Password");
            info.InitialCatalog = node.GetAttribute("InitialCatalog");
            info.Node = new ProcInfoProperties.ProcInfoProperty();
            info.Node.DBType = (DBType)Enum.Parse(typeof(DBType), node.GetAttribute("DBType"), true);
            return info;
        }
    }

}
