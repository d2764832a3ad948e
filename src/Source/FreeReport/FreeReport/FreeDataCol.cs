using System;

namespace FreeReport
{
	/// <summary>
	/// A column of ReportData: its name and the type of its values.
	/// </summary>
	public class FreeDataCol
	{
		public string _name = "";
		public Type _type = null;

		public FreeDataCol(string name, Type type)
		{
			_name = name;
			_type = type;
		}
	}
}
