namespace FreeReportEx
{
    using DBAdapte;

    /// <summary>
    /// Called by FRHelper after the conditions shown on the page are updated and before the virtual ones are.
    /// </summary>
    public delegate void InitConditionFunc(DBAdapter db, IFRDoc doc);
}
