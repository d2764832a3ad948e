namespace QualifiedNames
{
	/// <summary>
	/// A name written as prefix.localName (src.col) or as localName alone (col); Prefix is "" when there is none.
	/// </summary>
	public class QualifiedName
	{
		public string Prefix = "";
		public string LocalName = "";

		public QualifiedName(string strName)
		{
			int nIndex = strName.LastIndexOf('.');
			Prefix = nIndex < 0 ? "" : strName.Substring(0, nIndex);
			LocalName = strName.Substring(nIndex + 1);
		}
	}
}
