namespace WebUsing
{
    using System;
    using System.Collections;
    using System.Web;

    /// <summary>
    /// An input of a page, of one of the kinds in ObjectType, with its current value.
    /// </summary>
    public class WebObject
    {
        private ObjectType m_eType;
        private string m_strName;
        private object m_value;
        private IList m_items;

        /// <summary>
        /// An input named strName showing value (a DateTime for eTime, the HTML itself for eHTML); items are a list's options.
        /// </summary>
        public WebObject(ObjectType eType, string strName, object value, IList items = null)
        {
            m_eType = eType;
            m_strName = strName;
            m_value = value;
            m_items = items;
        }

        /// <summary>
        /// The input's HTML; strAttributes (such as a class or a style) is written into its tag.
        /// </summary>
        public string ToHTML(string strAttributes)
        {
            if (m_eType == ObjectType.eHTML)
                return Convert.ToString(m_value);
            string strTag = " name=\"" + HttpUtility.HtmlEncode(m_strName) + "\"" + (string.IsNullOrEmpty(strAttributes) ? "" : " " + strAttributes);
            if (m_eType == ObjectType.eList)
            {
                string strHTML = "<select" + strTag + ">";
                foreach (object item in m_items)
                {
                    string strItem = Convert.ToString(item);
                    strHTML += "<option" + (strItem == Convert.ToString(m_value) ? " selected" : "") + ">" + HttpUtility.HtmlEncode(strItem) + "</option>";
                }
                return strHTML + "</select>";
            }
            string strValue = m_eType == ObjectType.eTime ? Time.Format.GetDateTimeStr((DateTime)m_value, true, true, true, true, true, true, false) : Convert.ToString(m_value);
            return "<input type=\"text\"" + strTag + " value=\"" + HttpUtility.HtmlEncode(strValue) + "\"/>";
        }
    }
}
