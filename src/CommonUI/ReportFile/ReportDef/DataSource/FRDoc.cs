namespace FreeReportEx
{
    using System.Xml;

    /// <summary>
    /// A report definition with its conditions and its sources: each source element becomes an FRFixSource.
    /// </summary>
    public class FRDoc : FRBaseDoc
    {
        public FRDoc()
        {
            SetParseObject("condition", new ParseObjectFunc(FRCondition.Parse));
            SetParseObject("source", new ParseObjectFunc(ParseSource));
        }

        private static FRObject ParseSource(XmlNode nd, IFRDoc doc)
        {
            FRFixSource source = new FRFixSource();
            source.ParseXML(nd, doc);
            return source;
        }
    }
}
