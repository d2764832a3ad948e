/*
 * Converts a value to display text, and a null value gives an empty string.
 */
namespace FreeReport
{
	public class ReportShow
	{
		public ReportShow()
		{
		}
		
		public static string DefaultShow(object o)
		{
			if (o == null)
				return "";
			return o.ToString();
		}
		
	}
}
