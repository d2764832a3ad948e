namespace FreeReportEx
{
    using DBAdapte;
    using FreeReport;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using WebUsing;

    /// <summary>
    /// A condition of a report definition: an element with the attributes id, type, desc and default; type text (the
    /// default), time (a range: request values id_begin and id_end, default "begin@end"), list or virtual (not shown).
    /// Its value replaces {id} (a time range: {id_begin} and {id_end}) in the report's SQL.
    /// </summary>
    public class FRCondition : FRObject
    {
        public enum eFilterType
        {
            eGeneral,
            eTime,
            eList,
            eVirtual
        }

        private eFilterType m_eType = eFilterType.eGeneral;
        private string m_strDescrptn = "";
        private string m_strDefault = "";
        private string m_strValue = "";
        private List<object> m_content = new List<object>();

        /// <summary>
        /// The description shown before the condition's inputs.
        /// </summary>
        public string Descrptn
        {
            get { return m_strDescrptn; }
        }

        public eFilterType GetFilterType()
        {
            return m_eType;
        }

        /// <summary>
        /// The condition of the element, holding its default value.
        /// </summary>
        public static FRCondition Parse(XmlNode nd, IFRDoc doc)
        {
            FRCondition condition = new FRCondition();
            condition.ID = XmlUsing.XMLHelper.GetAttribute(nd, "id");
            condition.m_strDescrptn = XmlUsing.XMLHelper.GetAttribute(nd, "desc");
            condition.m_strDefault = XmlUsing.XMLHelper.GetAttribute(nd, "default");
            string strType = XmlUsing.XMLHelper.GetAttribute(nd, "type");
            condition.m_eType = strType == "time" ? eFilterType.eTime : strType == "list" ? eFilterType.eList : strType == "virtual" ? eFilterType.eVirtual : eFilterType.eGeneral;
            condition.Update(null, doc, null, false);
            return condition;
        }

        /// <summary>
        /// Takes the value from get when bRequest (the default when get lacks it), else the default.
        /// </summary>
        public void Update(DBAdapter db, IFRDoc doc, FRValueGet get, bool bRequest)
        {
            if (m_eType != eFilterType.eTime)
            {
                m_strValue = bRequest ? get.GetString(ID, m_strDefault) : m_strDefault;
                return;
            }
            string[] arrDefault = (m_strDefault + "@").Split('@');
            DateTime tmBegin, tmEnd;
            DateTime.TryParse(arrDefault[0], out tmBegin);
            DateTime.TryParse(arrDefault[1], out tmEnd);
            m_content = new List<object>();
            m_content.Add(bRequest ? get.GetTime(ID + "_begin", tmBegin) : tmBegin);
            m_content.Add(bRequest ? get.GetTime(ID + "_end", tmEnd) : tmEnd);
        }

        /// <summary>
        /// The inputs that show the condition: none for a virtual one.
        /// </summary>
        public List<WebObject> GetOutputArgument()
        {
            List<WebObject> list = new List<WebObject>();
            if (m_eType == eFilterType.eTime)
            {
                list.Add(new WebObject(ObjectType.eTime, ID + "_begin", m_content[0]));
                list.Add(new WebObject(ObjectType.eHTML, "", "-"));
                list.Add(new WebObject(ObjectType.eTime, ID + "_end", m_content[1]));
            }
            else if (m_eType == eFilterType.eList)
            {
                list.Add(new WebObject(ObjectType.eList, ID, m_strValue, m_content));
            }
            else if (m_eType == eFilterType.eGeneral)
            {
                list.Add(new WebObject(ObjectType.eGeneral, ID, m_strValue));
            }
            return list;
        }

        /// <summary>
        /// Sets the condition's content: a list's items, or the data the program gives it.
        /// </summary>
        public void SetConditionContent(params object[] arrContent)
        {
            m_content = new List<object>(arrContent);
        }

        /// <summary>
        /// The item of the content: a time range's first (0) and last (1) time, or a list's item.
        /// </summary>
        public object GetConditionContent(int nIndex)
        {
            return m_content[nIndex];
        }

        public int GetContentCount()
        {
            return m_content.Count;
        }

        /// <summary>
        /// Puts the condition's value into the SQL as the adapter's literal.
        /// </summary>
        public string Format(string strSQL, DBAdapter db)
        {
            if (m_eType == eFilterType.eTime)
                return strSQL.Replace("{" + ID + "_begin}", db.GetSQL("{0}", m_content[0])).Replace("{" + ID + "_end}", db.GetSQL("{0}", m_content[1]));
            return strSQL.Replace("{" + ID + "}", db.GetSQL("{0}", m_strValue));
        }
    }
}
