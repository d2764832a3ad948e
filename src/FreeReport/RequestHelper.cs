using System;
using System.Web;

namespace WebUsing
{
	/// <summary>
	/// Reads one value of a request, giving the default when it is missing or does not parse.
	/// </summary>
	public class RequestHelper
	{
		public static int GetRequestInt(HttpRequest request, string strId, int nDef)
		{
			int n;
			return int.TryParse(request[strId], out n) ? n : nDef;
		}

		public static DateTime GetRequestTime(HttpRequest request, string strId, DateTime tmDef)
		{
			DateTime t;
			return DateTime.TryParse(request[strId], out t) ? t : tmDef;
		}

		public static string GetRequestString(HttpRequest request, string strId, string strDef)
		{
			return request[strId] ?? strDef;
		}
	}
}
