using System;

namespace FreeReport
{
	/// <summary>
	/// Gives the values of a report's conditions by id, or the default when there is none.
	/// </summary>
	public abstract class FRValueGet
	{
		public abstract int GetInt(string strId, int nDef);

		public abstract DateTime GetTime(string strId, DateTime tmDef);

		public abstract string GetString(string strId, string strDef);
	}
}
