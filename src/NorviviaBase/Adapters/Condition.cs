#region

using System;

#endregion

namespace DBSearch
{
    //查询条件，调用者实现具体的条件
    [Serializable]
    public abstract class Condition
    {
        public abstract string GetSQLString(DBAdapte.DBAdapter db);

        public abstract bool IsMeet(object o);
    }
}
