/*
 * Parses one filter condition made of a column, an operator and a value, separated by the
 * separator character, and then tests rows against it. Column names are resolved through
 * ReportData into row indexes. TryParseCondition must succeed before IsMatch is called, because
 * IsMatch reads the index, the DBFilter and the compare value that parsing fills in. The
 * right-hand side is either another column, stored as its index, or a literal converted to the
 * left column's type.
 */
using System;
using System.Collections.Generic;
using FreeReportEx;
using FreeReport;

namespace FilterParsing
{
	class FilterCondition
	{
		public int columnIndex = -1;
		public DBFilter filter = null;
		public Object compareValue = null;
		public bool compareIsColumn = false;
		
		/// <summary>
		/// Only the first two separators split the string, so the value part may itself contain
		/// separators; with a space, "a &gt; x y" gives column "a", operator "&gt;" and value "x
		/// y".
		/// </summary>
		public char separator = ' '; 
		
		public bool TryParseCondition(string str, ReportData data)
		{
			int firstIndex = str.IndexOf(separator);
			if (firstIndex < 0)
				return false;
			int secondIndex = str.IndexOf(separator, firstIndex + 1);
			if (secondIndex < 0)
				return false;
			QualifiedNames.QualifiedName f = new QualifiedNames.QualifiedName(str.Substring(0, firstIndex));

			columnIndex = data.FindFieldIndex(f.Prefix, f.LocalName);
			filter = new DBFilter(DBFilter.Parse(str.Substring(firstIndex + 1, secondIndex - firstIndex - 1)));

			string strSource = str.Substring(secondIndex + 1, str.Length - secondIndex - 1);
			// When the value starts with the decoded marker, its first and last characters are cut
			// off and the rest is looked up as a column, so compareValue then holds an int index
			// rather than a value.
			if (strSource.Length > 0 && strSource.Substring(0, 1) == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("WwA="))
			{
				compareIsColumn = true;
				QualifiedNames.QualifiedName s = new QualifiedNames.QualifiedName(strSource.Substring(1, strSource.Length - 2));
				compareValue = data.FindFieldIndex(s.Prefix, s.LocalName);
			}
			else
			{
				compareIsColumn = false;

				if (strSource.ToLower() == MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("bgB1AGwAbAA="))
				{
					compareValue = System.DBNull.Value;
				}
				else
				{
					// The literal is converted using the left column's type, so text that doesn't
					// fit that type throws; column types not listed here fall back to double.
					FreeDataCol col = data.FindField(f.Prefix, f.LocalName);
					if (col._type == typeof(DateTime))
						compareValue = DateTime.Parse(strSource);
					else if (col._type == typeof(string))
						compareValue = strSource;
					else if (col._type == typeof(decimal))
						compareValue = decimal.Parse(strSource);
					else if (col._type == typeof(int))
						compareValue = int.Parse(strSource);
					else if (col._type == typeof(float))
						compareValue = float.Parse(strSource);
					else
						compareValue = double.Parse(strSource);
				}

				
			}

			return true;
		}
		public bool IsMatch(List<Object> row)
		{
			if ( compareIsColumn )
				return filter.IsMeet(row[columnIndex], row[(int)compareValue]);
			return filter.IsMeet(row[columnIndex], compareValue);
		}
	}
}
