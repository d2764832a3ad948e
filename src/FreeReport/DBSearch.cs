/*
 * A disposable report document interface that fetches an FRObject by type and ID, or a list of
 * objects per type, plus join and sort enums.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace FreeReport
{
    public interface IFRDoc : IDisposable
    {
        FRObject GetObject(string strType, string strID);

        IList GetObjectList(string strType);
    }

    public enum JoinEnum { Left, Inner, Right, Full }
    public enum DBSortEnum { Asc, Desc }
}
