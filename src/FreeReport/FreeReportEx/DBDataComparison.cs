/*
 * Orders two database values with DBNull sorting below every other value, and can flip the result
 * for descending order.
 */
using System;

namespace FreeReportEx
{
	public class DBDataComparison
	{
		public DBDataComparison()
		{
		}
		public static int CompareObject(object o0, object o1)
		{
			if (o0 == o1)
				return 0;
			if (o0 == System.DBNull.Value)
				return -1;
			if (o1 == System.DBNull.Value)
				return 1;
				// Neither value is DBNull here, and the cast throws if o0 doesn't implement
				// IComparable.
				return ((IComparable)o0).CompareTo(o1);
			
		}
		public static int CompareObject(object o0, object o1, DBSortEnum eSort)
		{
			int nRet = CompareObject(o0, o1);
			if (eSort == DBSortEnum.Asc)
				return nRet;
			return -nRet;
		}
	}
}
