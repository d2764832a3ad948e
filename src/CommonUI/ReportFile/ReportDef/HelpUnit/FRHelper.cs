/*
 * Helpers for a report document's condition objects. LoadXML and LoadFile register the condition
 * parser before loading, so those elements become FRCondition objects. UpdateConditions refreshes
 * them from the page's request values in two phases, with caller callbacks run between the phases.
 * GetUpdatedConditionList and GetConditionHTML both rely on that refresh. ReplaceCondition runs
 * the SQL through every condition's Format. The static members need no page, but the refresh path
 * reads request values through the page given to the constructor.
 */
namespace FreeReportEx
{
    using DBAdapte;
    using FreeReport;
    using MrraJ0V3w4e;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Web.UI;
    using WebUsing;
    using XmlUsing;

    public class FRHelper
    {
        // Fields
        private Page page = null;

        // Methods
        public FRHelper(Page page)
        {
            this.page = page;
        }

        /// <summary>
        /// Order matters: non-virtual conditions update first, then the callbacks run and can read
        /// those values, and virtual conditions update last so they see whatever the callbacks set.
        /// </summary>
        private void UpdateConditions(DBAdapter db, IFRDoc doc, IList conditions, params InitConditionFunc[] funcs)
        {
            FRValueGet get = new RequestValueGet(this.page);
            foreach (FRCondition condition in conditions)
            {
                if (condition.GetFilterType() != FRCondition.eFilterType.eVirtual)
                {
                    condition.Update(db, doc, get, true);
                }
            }
            foreach (InitConditionFunc func in funcs)
            {
                func(db, doc);
            }
            foreach (FRCondition condition in conditions)
            {
                if (condition.GetFilterType() == FRCondition.eFilterType.eVirtual)
                {
                    condition.Update(db, doc, get, true);
                }
            }
        }

        /// <summary>
        /// Integer division rounds down to a multiple of nOffset: GetNear(17, 5) is 15. Negative n
        /// truncates toward zero, so GetNear(-7, 5) is -5. An nOffset of zero throws
        /// DivideByZeroException.
        /// </summary>
        public static int GetNear(int n, int nOffset)
        {
            return ((n / nOffset) * nOffset);
        }
        public IList GetUpdatedConditionList(DBAdapter db, IFRDoc doc, params InitConditionFunc[] arrFunc)
        {
            IList objectList = doc.GetObjectList(NativeLoader.DecodeBase64Unicode("YwBvAG4AZABpAHQAaQBvAG4A"));
            // With no conditions the callbacks are not run, and the empty list is still returned.
            if (objectList.Count > 0)
                UpdateConditions(db, doc, objectList, arrFunc);
            return objectList;
        }


        public string GetConditionHTML(DBAdapter db, IFRDoc doc, params InitConditionFunc[] arrFunc)
        {
            IList objectList = doc.GetObjectList(NativeLoader.DecodeBase64Unicode("YwBvAG4AZABpAHQAaQBvAG4A"));
            if (objectList.Count == 0)
            {
                // An empty condition list returns at once, so the callbacks are not run here
                // either.
                return "";
            }
            this.UpdateConditions(db, doc, objectList, arrFunc);
            string str = "";
            foreach (FRCondition condition in objectList)
            {
                // Only non-virtual conditions with a description get a label followed by a fixed
                // separator. Every condition's output arguments are rendered, virtual ones
                // included.
                if ((condition.GetFilterType() != FRCondition.eFilterType.eVirtual) && (condition.Descrptn != ""))
                {
                    str = str + condition.Descrptn + NativeLoader.DecodeBase64Unicode("OgA=");
                }
                List<WebObject> outputArgument = condition.GetOutputArgument();
                foreach (WebObject webObj in outputArgument)
                {
                    str = str + webObj.ToHTML("");
                }
            }
            return str;
        }

        public static string GetUpdateListCtrlJS(Type t)
        {
            // Type.ToString supplies the type's full name, which is placed between two fixed
            // script fragments.
            return (NativeLoader.DecodeBase64Unicode("ZgB1AG4AYwB0AGkAbwBuACAAVQBwAGQAYQB0AGUATABpAHMAdABDAHQAcgBsACgAYwB0AHIAbAAsAGQAZQBzAGMALABrAGUAeQAsAG4AYQBtAGUALABzAHIAYwAsAHIAZQBmACwAZgBpAGwAdABlAHIALABvAHIAZABlAHIAYgB5ACwAdgApACAAewAgAHYAYQByACAAbABzAHQATwBiAGoAIAA9ACAARwBlAHQAQgBrAEQAYQB0AGEAKAA=") + t.ToString() + NativeLoader.DecodeBase64Unicode("LgBHAGUAdABMAGkAcwB0AEMAbwBuAHQAZQBuAHQAKABrAGUAeQAsAG4AYQBtAGUALABzAHIAYwAsAHIAZQBmACAAKwAgACIAPQAnACIAIAArACAAdgAgACsAIAAiACcAIgAsAGYAaQBsAHQAZQByACwAbwByAGQAZQByAGIAeQApACkAOwAgAGkAZgAgACgAIQBsAHMAdABPAGIAagAuAGMAaABlAGMAawAoACkAKQAgAHsAIABhAGwAZQByAHQAKAAiALeD1lMiACsAZABlAHMAYwArACIAcGVuYzFZJY0iACkAOwAgAHIAZQB0AHUAcgBuADsAIAB9ADsAYwB0AHIAbAAuAG8AcAB0AGkAbwBuAHMALgBsAGUAbgBnAHQAaAAgACAAPQAgADAAOwB2AGEAcgAgAGwAcwB0ACAAPQAgAGwAcwB0AE8AYgBqAC4AdgBhAGwAdQBlADsAZgBvAHIAIAAoAHYAYQByACAAaQAgAD0AIAAwADsAaQAgADwAIABsAHMAdAAuAGwAZQBuAGcAdABoADsAaQArAD0AMgApACAAewAgAGEAZABkAE8AcAB0ACgAYwB0AHIAbAAsAGwAcwB0AFsAaQBdACwAbABzAHQAWwBpACAAKwAgADEAXQApADsAIAB9ADsAaQBmACAAKABjAHQAcgBsAC4AbwBuAGMAaABhAG4AZwBlACkAIABjAHQAcgBsAC4AbwBuAGMAaABhAG4AZwBlACgAKQA7ACAAfQA7AA=="));
        }

        public static void SetConditionContent(IFRDoc doc, string strConditionID, params object[] arrContent)
        {
            FRCondition condition = doc.GetObject(NativeLoader.DecodeBase64Unicode("YwBvAG4AZABpAHQAaQBvAG4A"), strConditionID) as FRCondition;
            // An unknown ID, or an object that is not an FRCondition, is silently ignored.
            if (condition != null)
            {
                condition.SetConditionContent(arrContent);
            }
        }

        public static IFRDoc LoadXML(string strXML)
        {
            FRBaseDoc doc = new FRBaseDoc();
            // The parse function must be registered before loading, or condition elements would
            // not be built as FRCondition objects.
            doc.SetParseObject(NativeLoader.DecodeBase64Unicode("YwBvAG4AZABpAHQAaQBvAG4A"), new FRBaseDoc.ParseObjectFunc(FRCondition.Parse));
            if (!doc.LoadXML(strXML))
            {
                // Load failure is reported as null rather than as an exception.
                return null;
            }
            return doc;
        }

        public static IFRDoc LoadFile(string strFile)
        {
            FRBaseDoc doc = new FRBaseDoc();
            doc.SetParseObject(NativeLoader.DecodeBase64Unicode("YwBvAG4AZABpAHQAaQBvAG4A"), new FRBaseDoc.ParseObjectFunc(FRCondition.Parse));
            if (!doc.LoadFile(strFile))
            {
                return null;
            }
            return doc;
        }

        public static string ReplaceCondition(IFRDoc doc, DBAdapter db, string strSQL, bool bViews)
        {
            if (bViews)
            {
                // Views are expanded first, so conditions format the expanded text.
                strSQL = Views2.ViewDefinition.ExpandViews(strSQL, doc);
            }
            IList objectList = doc.GetObjectList(NativeLoader.DecodeBase64Unicode("YwBvAG4AZABpAHQAaQBvAG4A"));
            foreach (FRCondition condition in objectList)
            {
                // Conditions are applied in list order, and each receives the previous condition's
                // output.
                strSQL = condition.Format(strSQL, db);
            }
            return strSQL;
        }
    }
}
