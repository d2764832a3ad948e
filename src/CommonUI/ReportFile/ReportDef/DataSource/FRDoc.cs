namespace FreeReportEx
{
    using MrraJ0V3w4e;
    using System.Xml;

    /// <summary>
    /// A report definition with its conditions (under the type name FRHelper gives them) and its sources: each
    /// source element becomes an FRFixSource.
    /// </summary>
    public class FRDoc : FRBaseDoc
    {
        public FRDoc()
        {
            SetParseObject(NativeLoader.DecodeBase64Unicode("YwBvAG4AZABpAHQAaQBvAG4A"), new ParseObjectFunc(FRCondition.Parse));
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
