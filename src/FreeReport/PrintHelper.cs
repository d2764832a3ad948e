/*
 * Turns cell values into quoted literals, using chains of Replace calls that swap decoded
 * characters for their escaped forms. DBNull, and a DateTime equal to DataConst.NULLTime, are both
 * written as the same fixed empty literal.
 */
using System;

namespace FreeReport
{
	public class PrintHelper
	{
		public PrintHelper()
		{
		}

		public static string ReplaceSingleQuote(string str)
		{
			// The first replacement runs before the second, so escapes inserted by the second are
			// not rewritten again by the first.
			return str.Replace(MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("XAA="), MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("XABcAA==")).Replace(MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("JwA="), MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("XAAnAA=="));
		}
		public static string ReplaceDoubleQuote(string str)
		{
			// Follows the same order rule, and a third replacement also rewrites one more
			// sequence.
			return str.Replace(MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("XAA="), MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("XABcAA==")).Replace(MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgA="), MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("XAAiAA==")).Replace(MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("DQAKAA=="), MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("XAByAFwAbgA="));
		}
		public static string GetStringVar(object o)
		{
			if (o == System.DBNull.Value)
				return MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgAiAA==");
			else
                return MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgA=") + ReplaceDoubleQuote(o.ToString()) + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgA=");
		}
		public static string GetDecimalVar(object o)
		{
			if (o == System.DBNull.Value)
				return MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgAiAA==");
			else
				return o.ToString();
		}
		public static string GetTimeVar(object o)
		{
			if (o == System.DBNull.Value)
				return MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgAiAA==");
			else
			{
				// The cast throws if the value is neither DBNull nor a DateTime.
				DateTime t = (DateTime)o;
				if ( t == DataConst.NULLTime )
					return MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgAiAA==");
				return MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgA=") + Time.Format.GetDateTimeStr(t, true, true, true, true, true, true, false) + MrraJ0V3w4e.NativeLoader.DecodeBase64Unicode("IgA=");
			}
		}
	}
}
