namespace FreeReportEx
{
    using DBAdapte;
    using System.Collections.Generic;

    /// <summary>
    /// The database adapters a report uses, by the names its sources give.
    /// </summary>
    public class DBAdapterManager : Dictionary<string, DBAdapter>
    {
    }
}
