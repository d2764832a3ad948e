using System;
using System.Data;
using DBAdapte;

namespace AdapterExample
{
    class Program
    {
        static void Main()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            db.ExecuteCommand("CREATE TABLE dept(deptIdx INTEGER PRIMARY KEY, deptName TEXT)");
            string insert = DBAdapter.GetInsertCommandSQL("dept", new[] { "deptIdx", "deptName" });
            db.ExecuteCommand(db.GetSQL(insert, 1, "Dispatch"));
            db.ExecuteCommand(db.GetSQL(insert, 2, "O'Brien's office"));
            using (IDataReader reader = db.ExecuteReader("SELECT deptIdx, deptName FROM dept ORDER BY deptIdx"))
                while (reader.Read())
                    Console.WriteLine(reader.GetInt64(0) + "\t" + reader.GetString(1));
        }
    }
}
