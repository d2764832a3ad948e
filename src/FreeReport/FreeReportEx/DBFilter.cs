/*
 * Holds one comparison operator and applies it to a pair of values. Parse maps each of five
 * operators from either of two decoded tokens, and any other text yields Equal. IsMeet compares
 * the values with DBDataComparison and checks the sign of the result against the operator.
 */
using System;

namespace FreeReportEx
{
	public class DBFilter
	{
		DBSearch.CompareEnum m_eCompare = DBSearch.CompareEnum.Equal;
		public DBFilter(string strCompare)
		{
			m_eCompare = Parse(strCompare);
		}

		public DBFilter(DBSearch.CompareEnum e)
		{
			m_eCompare = e;
		}
		public static DBSearch.CompareEnum Parse(string strCompare)
		{
			if (strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("PgA=") || strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("ZwA="))
				return DBSearch.CompareEnum.Great;
			if (strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("PgA9AA==") || strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("ZwA9AA=="))
				return DBSearch.CompareEnum.GreatEqual;
			if (strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("PAA=") || strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("bAA="))
				return DBSearch.CompareEnum.Less;
			if (strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("PAA9AA==") || strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("bAA9AA=="))
				return DBSearch.CompareEnum.LessEqual;
			if (strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IQA9AA==") || strCompare == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("bABnAA=="))
				return DBSearch.CompareEnum.NotEqual;
			return DBSearch.CompareEnum.Equal;
		}
		
		public bool IsMeet(object o, object oCompare)
		{
			// A DBNull compare value supports only equality tests, so every ordering operator
			// returns false for it.
			if (oCompare == System.DBNull.Value)
			{
				if (m_eCompare == DBSearch.CompareEnum.Equal)
					return o == System.DBNull.Value;
				if (m_eCompare == DBSearch.CompareEnum.NotEqual)
					return o != System.DBNull.Value;
				return false;
			}

			// The sign of nRet decides the result; for example, Less with o = 3 and oCompare = 5
			// gives a negative nRet and returns true.
			int nRet = DBDataComparison.CompareObject(o, oCompare);

			switch (m_eCompare)
			{
				case DBSearch.CompareEnum.GreatEqual:
					return nRet >= 0;
				case DBSearch.CompareEnum.Great:
					return nRet > 0;
				case DBSearch.CompareEnum.Less:
					return nRet < 0;
				case DBSearch.CompareEnum.LessEqual:
					return nRet <= 0;
				case DBSearch.CompareEnum.NotEqual:
					return nRet != 0;
				// Covers Equal, which includes any unrecognized text passed to Parse.
				default:
					return nRet == 0;
			}
			
		}

		
	}
}
