namespace FreeReportEx
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// A report definition: each child element of the XML's root whose name has a parse function
    /// becomes an object of that type (every document knows the type "view", see Views2.ViewDefinition).
    /// </summary>
    public class FRBaseDoc : IFRDoc
    {
        /// <summary>
        /// Makes the object of an element of the definition.
        /// </summary>
        public delegate FRObject ParseObjectFunc(XmlNode nd, IFRDoc doc);

        private Dictionary<string, ParseObjectFunc> m_parsers = new Dictionary<string, ParseObjectFunc>();
        private Dictionary<string, List<FRObject>> m_objects = new Dictionary<string, List<FRObject>>();

        public FRBaseDoc()
        {
            SetParseObject("view", new ParseObjectFunc(Views2.ViewDefinition.Parse));
        }

        public void SetParseObject(string strType, ParseObjectFunc func)
        {
            m_parsers[strType] = func;
        }

        /// <summary>
        /// Parses the definition; false when the text is not XML.
        /// </summary>
        public bool LoadXML(string strXML)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(strXML);
            }
            catch (XmlException)
            {
                return false;
            }
            Parse(xml);
            return true;
        }

        /// <summary>
        /// Parses the definition file; false when it cannot be read or is not XML.
        /// </summary>
        public bool LoadFile(string strFile)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.Load(strFile);
            }
            catch (Exception)
            {
                return false;
            }
            Parse(xml);
            return true;
        }

        private void Parse(XmlDocument xml)
        {
            foreach (XmlNode nd in xml.DocumentElement.ChildNodes)
            {
                ParseObjectFunc func;
                if (!m_parsers.TryGetValue(nd.Name, out func))
                    continue;
                if (!m_objects.ContainsKey(nd.Name))
                    m_objects[nd.Name] = new List<FRObject>();
                m_objects[nd.Name].Add(func(nd, this));
            }
        }

        /// <summary>
        /// The object of the type with the id, or null.
        /// </summary>
        public FRObject GetObject(string strType, string strID)
        {
            foreach (FRObject obj in GetObjectList(strType))
            {
                if (obj.ID == strID)
                    return obj;
            }
            return null;
        }

        /// <summary>
        /// The objects of the type in the order of the definition (empty when there are none).
        /// </summary>
        public IList GetObjectList(string strType)
        {
            List<FRObject> list;
            return m_objects.TryGetValue(strType, out list) ? list : new List<FRObject>();
        }

        public void Dispose()
        {
            m_objects.Clear();
        }
    }
}
