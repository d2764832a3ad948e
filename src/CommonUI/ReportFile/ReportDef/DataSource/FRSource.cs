namespace FreeReportEx
{
    using DBAdapte;
    using FreeReport;
    using System.Xml;

    /// <summary>
    /// A source of a report definition: the element that gives the report's data a ReportSource.
    /// </summary>
    public abstract class FRSource : FRObject
    {
        private string m_strOrderBy = "";

        /// <summary>
        /// The order of the source's rows (the orderby attribute).
        /// </summary>
        public string OrderBy
        {
            get { return m_strOrderBy; }
        }

        /// <summary>
        /// Reads the source's id and orderby attributes.
        /// </summary>
        public virtual void ParseXML(XmlNode nd, IFRDoc doc)
        {
            ID = XmlUsing.XMLHelper.GetAttribute(nd, "id");
            m_strOrderBy = XmlUsing.XMLHelper.GetAttribute(nd, "orderby");
        }

        public abstract ReportSource GetReportSource(DBAdapterManager m, FRDoc doc);

        public abstract string GetSQL(DBAdapter db, IFRDoc doc);

        /// <summary>
        /// The adapter registered in the manager under the name, or null when there is none.
        /// </summary>
        public static DBAdapter GetDBAdapter(DBAdapterManager m, FRDoc doc, string strName)
        {
            DBAdapter db = null;
            m.TryGetValue(strName, out db);
            return db;
        }
    }
}
