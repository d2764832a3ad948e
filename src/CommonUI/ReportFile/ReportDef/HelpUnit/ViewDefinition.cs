namespace Views2
{
    using FreeReportEx;
    using System.Text.RegularExpressions;
    using System.Xml;

    /// <summary>
    /// A view of a report definition: &lt;view id="name"&gt;its SQL&lt;/view&gt;.
    /// </summary>
    public class ViewDefinition : FRObject
    {
        private string m_strSQL = "";

        public static FRObject Parse(XmlNode nd, IFRDoc doc)
        {
            ViewDefinition view = new ViewDefinition();
            view.ID = XmlUsing.XMLHelper.GetAttribute(nd, "id");
            view.m_strSQL = nd.InnerText.Trim();
            return view;
        }

        /// <summary>
        /// Replaces each view of the definition that the SQL names by "(its SQL) name".
        /// </summary>
        public static string ExpandViews(string strSQL, IFRDoc doc)
        {
            foreach (ViewDefinition view in doc.GetObjectList("view"))
            {
                strSQL = Regex.Replace(strSQL, @"\b" + Regex.Escape(view.ID) + @"\b", m => "(" + view.m_strSQL + ") " + view.ID);
            }
            return strSQL;
        }
    }
}
