namespace XmlUsing
{
    using System.Xml;

    /// <summary>
    /// Reads the parts of a report definition's XML.
    /// </summary>
    public class XMLHelper
    {
        /// <summary>
        /// The value of the node's attribute, or "" when the node has no such attribute.
        /// </summary>
        public static string GetAttribute(XmlNode nd, string strName)
        {
            XmlAttribute attr = nd.Attributes == null ? null : nd.Attributes[strName];
            return attr == null ? "" : attr.Value;
        }
    }
}
