/*
 * Report source that copies other sources into tables of a separate database and then runs one
 * query against them. On first load, each child source missing from that database gets a table
 * built from its field types and is filled with one command per row. Then m_strSQL runs there, and
 * its result becomes this source's data. SetMemoryDB must be called before GetData, because every
 * step uses m_dba.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using FreeReportEx;

namespace FreeReport
{
	public class MemorySource : ReportSource
	{
		IList m_sources = null;
		string m_strSQL = "";
		DBAdapte.DBAdapter m_dba = null;

		public MemorySource(string strName, string strSQL, IList sources)
			: base(strName)
		{
			m_strSQL = strSQL;
			m_sources = sources;
		}
		public void SetMemoryDB(DBAdapte.DBAdapter dba)
		{
			m_dba = dba;
		}

		protected override ReportData InnerGetData()
		{
			foreach (ReportSource src in m_sources)
			{
				// A table that already exists is reused without reloading, so each child's data is
				// copied at most once into a given database.
				if (!IsSourceExist(m_dba, src.Name))
				{
					ReportData data = src.GetData();
					CreateMemoryTable(src.Name, m_dba, data);
					FillMemoryTable(src.Name, m_dba, data);
				}
			}

			using (IDataReader reader = m_dba.ExecuteReader(m_strSQL))
			{
				ReportData data = new ReportData();
				data.ReadFrom(reader, Name);
				return data;
			}

		}

bool IsSourceExist(DBAdapte.DBAdapter dbA, string strName)
{
	// Single quotes in the name are doubled before the name is placed between the decoded
	// literals.
	return dbA.IsHasData(MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIAAqACAARgBSAE8ATQAgAHMAcQBsAGkAdABlAF8AbQBhAHMAdABlAHIAIAB3AGgAZQByAGUAIAB0AHkAcABlAD0AJwB0AGEAYgBsAGUAJwAgAGEAbgBkACAAbgBhAG0AZQA9ACcA") + (strName ?? "").Replace("'", "''") + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("JwA="));
}
void CreateMemoryTable(string strName, DBAdapte.DBAdapter dbA, ReportData data)
{
	string strSQLFields = "";
	// Columns from every field group are joined in order into one definition list, with each type
	// mapped to one of three words: DateTime, string, or anything else.
	foreach(KeyValuePair<string, List<FreeDataCol>> kv in data.Fields)
	{
		foreach(FreeDataCol c in kv.Value)
		{
			if (strSQLFields.Length != 0) strSQLFields += MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("LAA=");
			strSQLFields += c._name;
			strSQLFields += MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IAA=");
			if ( c._type == typeof(DateTime) )
				strSQLFields += MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("ZABhAHQAZQA=");
			else if( c._type == typeof(string) )
				strSQLFields += MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("cwB0AHIAaQBuAGcA");
			else
				strSQLFields += MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("ZABlAGMAaQBtAGEAbAA=");
		}
	}
			// strName is placed between the decoded delimiters without escaping.
			string strSQL = MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("QwBSAEUAQQBUAEUAIABUAEEAQgBMAEUAIABbAA==") + strName + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("XQAgACgA") + strSQLFields + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("KQA=");
			dbA.ExecuteCommand(strSQL);
		}
		void FillMemoryTable(string strName, DBAdapte.DBAdapter dbA, ReportData data)
		{
			// The loop adds placeholders numbered 1 to ColumnCount - 1, so with 3 columns it
			// appends indexes 1 and 2.
			string strSQL = MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("SQBOAFMARQBSAFQAIABJAE4AVABPACAA") + strName + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IABWAEEATABVAEUAUwAgACgAewAwAH0A");
			for (int i = data.ColumnCount, k = 1; k < i; k++)
			{
				strSQL = strSQL + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("LAB7AA==") + k.ToString() + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("fQA=");
			}
			strSQL += MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("KQA=");

			foreach(List<object> vals in data.Data)
			{
				// Each row value becomes literal text: DBNull becomes a fixed word, strings have
				// single quotes doubled and are wrapped in decoded delimiters, DateTimes are
				// formatted, and other values pass through unchanged.
				object[] tmp_vals = new object[vals.Count];
				
				for (int j = 0; j < vals.Count;j++)
				{
					object o = vals[j];
					if (o == System.DBNull.Value)
						tmp_vals[j] = MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("TgBVAEwATAA=");
					else if (o.GetType() == typeof(string))
						tmp_vals[j] = MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("JwA=") + ((string)o).Replace("'", "''") + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("JwA=");
					else if (o.GetType() == typeof(DateTime))
						tmp_vals[j] = MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("JwA=") + ((DateTime)o).ToString(MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("cwA=")) + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("JwA=");
					else
						tmp_vals[j] = o;


				}

				// Formatting with the invariant culture keeps decimal separators the same on every
				// machine, and one command runs per row.
				dbA.ExecuteCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture, strSQL, tmp_vals));
				
			}
		}
	}
}
