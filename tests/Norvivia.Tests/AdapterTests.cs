using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DBAdapte;
using Xunit;

namespace Norvivia.Tests
{
    public class AdapterTests
    {
        [Fact]
        public void SqliteRunsTheGeneratedStatements()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            db.ExecuteCommand("CREATE TABLE t(id INTEGER PRIMARY KEY, name TEXT, tm DATETIME, note TEXT)");
            Assert.Equal(1, db.ExecuteCommand(db.GetSQL(DBAdapter.GetInsertCommandSQL("t", new[] { "name", "tm", "note" }), "O'Neil", new DateTime(2024, 5, 6, 7, 8, 9), null)));
            Assert.Equal(1, db.GetNewID("t"));
            using (IDataReader reader = db.ExecuteReader("SELECT name, tm, note FROM t WHERE name={0}", "O'Neil"))
            {
                Assert.True(reader.Read());
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), reader.GetDateTime(1));
                Assert.True(reader.IsDBNull(2));
            }
        }
    }
}
