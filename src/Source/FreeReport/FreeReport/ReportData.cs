/*
 * In-memory table of rows and column metadata, with the columns grouped by source name. ReadFrom
 * loads one group from a data reader and lowercases the column names. FindFieldIndex and FindField
 * locate a column by source prefix and name; the index counts across all preceding groups, so it
 * matches the column's position in each row list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace FreeReport
{
	public class ReportData
	{
		string m_strName = "";
		List<KeyValuePair<string, List<FreeDataCol>>> m_Fields = new List<KeyValuePair<string,List<FreeDataCol>>>();
		List<List<object>> m_Data = new List<List<object>>();
		int m_nColCount = 0;

		public ReportData()
		{
		}
		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}
		public List<KeyValuePair<string, List<FreeDataCol>>> Fields
		{
			get { return m_Fields; }
			set { m_Fields = value; }
		}

		public int ColumnCount
		{
			get
			{
				// When rows are present, the width of the first row is used; otherwise the result
				// is the sum of the column counts of all groups.
				if (m_Data.Count > 0)
					return m_Data[0].Count;
				int nCount = 0;
				foreach (KeyValuePair<string, List<FreeDataCol>> kv in m_Fields)
				{
					nCount += kv.Value.Count;
				}
				return nCount;
			}
		}
		public List<List<object>> Data
		{
			get { return m_Data; }
			set { m_Data = value; }
		}
		
		/// <summary>
		/// Only ReadFrom sets ColCount, so it can differ from ColumnCount after Fields or Data is
		/// replaced.
		/// </summary>
		public int ColCount
		{
			get { return m_nColCount; }
			set { m_nColCount = value; }
		}
		public int FindFieldIndex(string strSrc, string strCol)
		{
			int nIndex = 0;
			foreach(KeyValuePair<string, List<FreeDataCol>> kv in m_Fields)
			{
				// A group is searched when the prefix is empty, equals this data's own name, or
				// equals the group key. For example, with groups a (2 columns) and b (3 columns),
				// looking up "b.x" skips a and adds 2, so x as b's first column gives index 2.
				if(strSrc == m_strName || kv.Key == strSrc || strSrc.Length == 0)
				{
					foreach(FreeDataCol c in kv.Value)
					{
						if (c._name == strCol)
							return nIndex;
						nIndex++;
					}
					// A group that matches the prefix exactly but lacks the column ends the search
					// with -1 instead of trying later groups.
					if (kv.Key == strSrc)
						return -1;
				}
				else
				{
					nIndex += kv.Value.Count;
				}
			}
			return -1;
		}
		public FreeDataCol FindField(string strSrc, string strCol)
		{
			foreach (KeyValuePair<string, List<FreeDataCol>> kv in m_Fields)
			{
				if (strSrc == m_strName || kv.Key == strSrc || strSrc.Length == 0)
				{
					foreach (FreeDataCol c in kv.Value)
					{
						if (c._name == strCol)
							return c;
					}
					if (kv.Key == strSrc)
						return null;
				}
			}
			return null;
		}
		public void ReadFrom(IDataReader reader, string strName)
		{
			m_Fields.Clear();
			m_Data.Clear();
			List<FreeDataCol> l = new List<FreeDataCol>();
			m_nColCount = reader.FieldCount;
			for (int i = 0;i < m_nColCount; i ++)
			{
				// Column names are lowercased here, so lookups must use lowercase names.
				l.Add(new FreeDataCol(reader.GetName(i).ToLower(), reader.GetFieldType(i)));
			}
			m_Fields.Add(new KeyValuePair<string, List<FreeDataCol>>(strName, l));
			while (reader.Read())
			{
				List<object> vals = new List<object>();
				for (int i = 0; i < m_nColCount; i++)
				{
					vals.Add(reader[i]);
				}
				m_Data.Add(vals);
			}
			
		}
	}
}
