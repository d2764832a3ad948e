using System;

namespace Time
{
	/// <summary>
	/// Writes times as text.
	/// </summary>
	public class Format
	{
		/// <summary>
		/// The parts of the time that the flags ask for, as yyyy-MM-dd HH:mm:ss.fff.
		/// </summary>
		public static string GetDateTimeStr(DateTime t, bool bYear, bool bMonth, bool bDay, bool bHour, bool bMinute, bool bSecond, bool bMillisecond)
		{
			string strDate = Join("-", bYear ? t.ToString("yyyy") : null, bMonth ? t.ToString("MM") : null, bDay ? t.ToString("dd") : null);
			string strTime = Join(":", bHour ? t.ToString("HH") : null, bMinute ? t.ToString("mm") : null, bSecond ? t.ToString("ss") : null);
			if (bMillisecond)
				strTime += (strTime.Length == 0 ? "" : ".") + t.ToString("fff");
			return Join(" ", strDate, strTime);
		}

		static string Join(string strSep, params string[] parts)
		{
			return string.Join(strSep, Array.FindAll(parts, s => !string.IsNullOrEmpty(s)));
		}
	}
}
