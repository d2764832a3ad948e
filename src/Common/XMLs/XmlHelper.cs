using System.Collections.Generic;
using System.Xml;

namespace Linger.Common
{
    /// <summary>
    /// 从XML文件中取命名的SQL语句：根元素下每个元素的名字是语句名，内容是语句
    /// </summary>
    public class XmlHelper
    {
        private Dictionary<string, string> sqls = new Dictionary<string, string>();

        public XmlHelper(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                if (node is XmlElement)
                    sqls[node.Name] = node.InnerText;
        }

        /// <summary>
        /// 取得命名的SQL语句
        /// </summary>
        public string GetSqlString(string name)
        {
            return sqls[name];
        }
    }
}
