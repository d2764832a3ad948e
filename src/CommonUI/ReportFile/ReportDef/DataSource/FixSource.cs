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
        /// Adds the rows with their columns, written "name type,name type"; a column's type is that of its value in the
        /// first row (string when there is none).
        /// </summary>
        public void AddData(List<List<object>> rows, string strCols)
        {
            List<FreeDataCol> cols = new List<FreeDataCol>();
            string[] arrCols = strCols.Split(',');
            for (int i = 0; i < arrCols.Length; i++)
            {
                string[] arr = arrCols[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Type t = rows.Count > 0 && i < rows[0].Count && rows[0][i] != null ? rows[0][i].GetType() : typeof(string);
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
