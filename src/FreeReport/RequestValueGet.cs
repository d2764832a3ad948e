/*
 * Supplies typed values from the current page's request by delegating to RequestHelper and passing
 * along the caller's default value.
 */
using System;
using System.Web.UI;
using WebUsing;

namespace FreeReport
{
	public class RequestValueGet : FRValueGet
	{
		/// <summary>
		/// The page must be set before any getter runs, because each getter reads page.Request.
		/// </summary>
		protected Page page = null;
		public RequestValueGet(Page page)
		{
			this.page = page;
		}

		public override int GetInt(string strId, int nDef)
		{
			return RequestHelper.GetRequestInt(page.Request, strId, nDef);
		}
	
		public override DateTime GetTime(string strId, DateTime tmDef)
		{
			return RequestHelper.GetRequestTime(page.Request, strId, tmDef);
		}
		public override string GetString(string strId, string strDef)
		{
			return RequestHelper.GetRequestString(page.Request, strId, strDef);
		}
	}
}
