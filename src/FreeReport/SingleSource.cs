/*
 * Report source that runs one SELECT statement through DBAdapter and reads every row into
 * ReportData named after the source.
 */
using System.Data;
using System.Data.SqlClient;
using DBAdapte;

namespace FreeReport
{
	public class SingleSource : ReportSource
	{
		DBAdapter m_dbA = null;
		string m_strSelectSQL = "";
		
		public SingleSource(string strName, DBAdapter dbA, string strSelectSQL)
			: base(strName)
		{
			m_dbA = dbA;
			m_strSelectSQL = strSelectSQL;
		}
		protected override ReportData InnerGetData()
		{
			// The reader is disposed only after ReadFrom has copied all of its rows.
			using (IDataReader reader = m_dbA.ExecuteReader(m_strSelectSQL))
			{
				ReportData data = new ReportData();
				data.ReadFrom(reader, Name);
				return data;
			}

		}
	}
}
