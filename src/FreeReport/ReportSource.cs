/*
 * Base class for named report sources, which load their ReportData once through InnerGetData and
 * cache it. The cached data is stamped with the source name, and later calls return the same
 * object.
 */
namespace FreeReport
{
	public abstract class ReportSource
	{
		string m_strName = "";
		ReportData m_data = null;
		public ReportSource(string name)
		{
			m_strName = name;
		}
		public string Name
		{
			get { return m_strName; }
			
		}
		public ReportData GetData()
		{
			if (m_data == null )
			{
				m_data = InnerGetData();
				m_data.Name = m_strName;
			}
			return m_data;

		}

		protected abstract ReportData InnerGetData();
	}
}
