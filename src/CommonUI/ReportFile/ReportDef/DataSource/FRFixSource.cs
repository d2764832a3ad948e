/*
 * Builds a fixed list of report rows from configuration rather than from a query: after ParseXML
 * has filled the fields from an XML node, GetReportSource calls GetFixRows and wraps the result in
 * a FixSource. GetFixRows picks a value handler from fixType, then takes its input either from the
 * literal src text or from the condition object whose ID is src. It emits either one row per
 * listed item or one row per step across a range. Each row is a two-element list holding its
 * running index and its value.
 */
namespace FreeReportEx
{
    using DBAdapte;
    using FreeReport;
    using MrraJ0V3w4e;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class FRFixSource : FRSource
    {
        /// <summary>
        /// Either literal text (a comma list or two bounds joined by '@') or the ID of a condition
        /// object in the document.
        /// </summary>
        private string src = "";
        private string dbName = "";
        /// <summary>
        /// Step between range values; a missing or non-numeric attribute leaves the 1.0 default.
        /// </summary>
        private double offset = 1.0;
        private string fixType = "";
        private string dataCols = "";

        private List<List<object>> GetFixRows(DBAdapter db, FRDoc doc)
        {
            List<List<object>> list = new List<List<object>>();
            // Chooses how text is parsed and how the range advances; any fixType that matches none
            // of the three constants falls back to the string handler.
            FixValueHandler handler = null;
            if (fixType == NativeLoader.DecodeBase64Unicode("ZABhAHQAZQA="))
            {
                handler = new DateTimeParser();
            }
            else if (fixType == NativeLoader.DecodeBase64Unicode("ZABlAGMAaQBtAGEAbAA="))
            {
                handler = new DecimalParser();
            }
            else if (fixType == NativeLoader.DecodeBase64Unicode("aQBuAHQA"))
            {
                handler = new IntParser();
            }
            else
            {
                handler = new StringParser();
            }
            object first;
            object last;
            FRCondition condition = doc.GetObject(NativeLoader.DecodeBase64Unicode("YwBvAG4AZABpAHQAaQBvAG4A"), this.src) as FRCondition;
            if (condition == null)
            {
                // Exactly one '@' means a range. No '@', or more than one, means a comma list:
                // under the int handler, "1,2,3" gives [0,1], [1,2], [2,3].
                string[] strArray = this.src.Split(new char[] { '@' });
                if (strArray.Length != 2)
                {
                    strArray = this.src.Split(new char[] { ',' });
                    foreach (string str in strArray)
                    {
                        List<object> item = new List<object>();
                        item.Add(list.Count);
                        item.Add(handler.Parse(str));
                        list.Add(item);
                    }
                    return list;
                }
                // Range bounds: the first is included, the last is excluded by the Compare test in
                // the loop below.
                first = handler.Parse(strArray[0]);
                last = handler.Parse(strArray[1]);
            }
            else
            {
                // An offset of zero turns the condition into a list of its contents instead of a
                // range.
                if (this.offset == 0.0)
                {
                    // Same constant that GetReportSource tests to pass dataCols. Here content 0 is
                    // taken whole as the row list, and if it is not a List<List<object>> the
                    // result is empty.
                    if (this.fixType == NativeLoader.DecodeBase64Unicode("ZABhAHQAYQA="))
                    {
                        List<List<object>> conditionContent = condition.GetConditionContent(0) as List<List<object>>;
                        if (conditionContent != null)
                        {
                            list = conditionContent;
                        }
                        return list;
                    }
                    // Each content item becomes [index, content], with the index taken from the
                    // list's current count.
                    for (int i = 0; i < condition.GetContentCount(); i++)
                    {
                        List<object> row = new List<object>();
                        row.Add(list.Count);
                        row.Add(condition.GetConditionContent(i));
                        list.Add(row);
                    }
                    return list;
                }
                // Bounds come from the condition's first two contents and must already have the
                // runtime type the handler casts to.
                first = condition.GetConditionContent(0);
                last = condition.GetConditionContent(1);
            }
            // Example with the int handler, offset 1 and bounds "1@4": rows are [0,1], [1,2],
            // [2,3], and 4 is not reached. Under the string handler, any range whose first bound
            // is less than its last throws NotSupportedException on the first step.
            for (object value = first; handler.Compare(value, last) < 0; value = handler.Offset(value, this.offset))
            {
                List<object> row = new List<object>();
                row.Add(list.Count);
                row.Add(value);
                list.Add(row);
            }
            return list;
        }

        public override ReportSource GetReportSource(DBAdapterManager m, FRDoc doc)
        {
            FixSource source = new FixSource(base.ID);
            List<List<object>> list = this.GetFixRows(FRSource.GetDBAdapter(m, doc, this.dbName), doc);
            // Reversing moves whole rows, so after it the index column runs from n-1 down to 0.
            if (base.OrderBy.ToLower() == NativeLoader.DecodeBase64Unicode("ZABlAHMAYwA="))
            {
                list.Reverse();
            }
            if (this.fixType == NativeLoader.DecodeBase64Unicode("ZABhAHQAYQA="))
            {
                source.AddData(list, this.dataCols);
            }
            else
            {
                // The column spec is built from ID twice, with fixType added at the end.
                source.AddData(list, base.ID + NativeLoader.DecodeBase64Unicode("XwBpAG4AZABlAHgAIABpAG4AdAAsAA==") + base.ID + NativeLoader.DecodeBase64Unicode("IAA=") + this.fixType);
            }
            return source;
        }

        public override string GetSQL(DBAdapter db, IFRDoc doc)
        {
            // Always throws, because this source's rows never come from SQL.
            throw new Exception(NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override void ParseXML(XmlNode nd, IFRDoc doc)
        {
            base.ParseXML(nd, doc);
            this.src = XmlUsing.XMLHelper.GetAttribute(nd, NativeLoader.DecodeBase64Unicode("cwByAGMA"));
            this.dbName = XmlUsing.XMLHelper.GetAttribute(nd, NativeLoader.DecodeBase64Unicode("ZABiAA=="));
            double dOffset;
            if (double.TryParse(XmlUsing.XMLHelper.GetAttribute(nd, NativeLoader.DecodeBase64Unicode("bwBmAGYAcwBlAHQA")), out dOffset)) this.offset = dOffset;
            // fixType and dataCols are lowercased once here, so every later comparison sees
            // lowercase text.
            this.fixType = XmlUsing.XMLHelper.GetAttribute(nd, NativeLoader.DecodeBase64Unicode("ZgBpAHgAdAB5AHAAZQA=")).ToLower();
            this.dataCols = XmlUsing.XMLHelper.GetAttribute(nd, NativeLoader.DecodeBase64Unicode("ZABhAHQAYQBjAG8AbABzAA==")).ToLower();
        }

        private class DateTimeParser : FixValueHandler
        {
            public override object Parse(string text)
            {
                return DateTime.Parse(text);
            }

            public override object Offset(object value, double step)
            {
                // The step is in seconds: an offset of 3600 advances each row by one hour.
                return ((DateTime)value).AddSeconds(step);
            }
        }

        private class DecimalParser : FixValueHandler
        {
            public override object Parse(string text)
            {
                // decimal.Parse uses the current culture, as does DateTime.Parse above.
                return decimal.Parse(text);
            }

            public override object Offset(object value, double step)
            {
                return ((decimal) value) + ((decimal) step);
            }
        }

        private class IntParser : FixValueHandler
        {
            public override object Parse(string text)
            {
                return int.Parse(text);
            }

            public override object Offset(object value, double step)
            {
                // The cast truncates the step toward zero: an offset of 2.9 advances by 2.
                return ((int) value) + ((int) step);
            }
        }

        private class StringParser : FixValueHandler
        {
            public override object Parse(string text)
            {
                return text;
            }

            public override object Offset(object value, double step)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Each subclass pairs text parsing with stepping for one value type, and the base class
        /// supplies the comparison that ends the range loop.
        /// </summary>
        private abstract class FixValueHandler
        {
            protected FixValueHandler()
            {
            }

            public int Compare(object left, object right)
            {
                // Both values must share a comparable runtime type. Int, decimal and DateTime
                // CompareTo throw ArgumentException when given another type.
                return (left as IComparable).CompareTo(right);
            }

            public abstract object Parse(string text);
            public abstract object Offset(object value, double step);
        }
    }
}
