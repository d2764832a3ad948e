namespace FreeReportEx
{
    using FreeReport;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A report source of fixed rows, named after its source's id.
    /// </summary>
    public class FixSource : ReportSource
    {
        private ReportData m_data = new ReportData();

        public FixSource(string strName)
            : base(strName)
        {
        }

        /// <summary>
        /// Adds the rows with their columns, written "name type,name type" (types int, decimal, date, else string).
        /// </summary>
        public void AddData(List<List<object>> rows, string strCols)
        {
            List<FreeDataCol> cols = new List<FreeDataCol>();
            foreach (string strCol in strCols.Split(','))
            {
                string[] arr = strCol.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string strType = arr.Length > 1 ? arr[1] : "";
                Type t = strType == "int" ? typeof(int) : strType == "decimal" ? typeof(decimal) : strType == "date" ? typeof(DateTime) : typeof(string);
                cols.Add(new FreeDataCol(arr[0], t));
            }
            m_data.Fields.Add(new KeyValuePair<string, List<FreeDataCol>>(Name, cols));
            m_data.Data.AddRange(rows);
        }

        protected override ReportData InnerGetData()
        {
            return m_data;
        }
    }
}
