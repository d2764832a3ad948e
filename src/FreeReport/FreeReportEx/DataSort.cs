/*
 * Builds an ordering clause from the column names and sort directions that have been added.
 */
using System.Collections.Generic;


namespace FreeReportEx
{
	public class DataSort
	{
		public enum SortEnum {Ascending = 0, eDec = 1 };
		Dictionary<string, SortEnum> m_sorts = new Dictionary<string,SortEnum>();
		public DataSort()
		{
		}
		public void Add(string strCol, SortEnum eSort)
		{
			// Adding the same column again replaces its direction instead of adding a second
			// entry.
			m_sorts[strCol] = eSort;
		}

		public string GetSQL()
		{
			string strSQL = "";
			foreach (KeyValuePair<string, SortEnum> kv in m_sorts)
			{
				strSQL += kv.Key + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IAA=") + ((kv.Value == SortEnum.Ascending) ? MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("QQBTAEMALAA=") : MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("RABFAFMAQwAsAA=="));
			}
			// With no columns added, the method returns an empty string instead of a bare clause.
			if (strSQL.Length == 0)
				return "";
			// Each entry ends with a separator character, so the last character is dropped before
			// the prefix is added.
			return MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IABPAFIARABFAFIAIABCAFkAIAA=") + strSQL.Substring(0, strSQL.Length - 1);
		}
	}
}
