using System;
using System.Data;
using System.IO;
using Linger.Data;
using Xunit;

namespace Norvivia.Tests
{
    public class DBHelperTests
    {
        [Fact]
        public void SqliteNodeCreatesItsFileAndGivesTheIdentity()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data/Norvivia.db");
            File.Delete(file);
            try
            {
                DBHelper helper = DBHelper.CreateDBHelper("Norvivia");
                helper.ExecuteCommand("CREATE TABLE person(id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT)");
                Assert.True(File.Exists(file));
                Assert.Equal(int.MinValue, helper.GetNewID("person"));
                helper.ExecuteCommand("INSERT INTO person(name) VALUES('a')");
                helper.ExecuteCommand("INSERT INTO person(name) VALUES('b')");
                helper.ExecuteCommand("DELETE FROM person WHERE name='b'");
                DataTable rows = helper.ExecuteDataSet("SELECT id, name FROM person").Tables[0];
                Assert.Single(rows.Rows);
                Assert.Equal("a", rows.Rows[0]["name"]);
                long seq = (long)helper.ExecuteDataSet("SELECT seq FROM sqlite_sequence WHERE name='person'").Tables[0].Rows[0][0];
                Assert.Equal(2, seq);
                Assert.Equal(2, helper.GetNewID("person"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RollbackLeavesNoRowAndCommitKeepsIt()
        {
            DBHelper helper = DBHelper.CreateDBHelper("Memory");
            helper.ExecuteCommand("CREATE TABLE t(a INTEGER)");
            helper.GetDBTransaction();
            helper.ExecuteCommand("INSERT INTO t VALUES(1)");
            helper.RollbackTransaction();
            Assert.Equal(0, helper.ExecuteDataSet("SELECT a FROM t").Tables[0].Rows.Count);
            helper.GetDBTransaction();
            helper.ExecuteCommand("INSERT INTO t VALUES(2)");
            helper.CommitTransaction();
            helper.ExecuteCommand("INSERT INTO t VALUES(3)");
            DataTable rows = helper.ExecuteDataSet("SELECT a FROM t ORDER BY a").Tables[0];
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal(2L, rows.Rows[0][0]);
        }

        [Fact]
        public void EmptyDataSourceGivesAnInMemoryDatabase()
        {
            DBHelper first = DBHelper.CreateDBHelper("Memory");
            Assert.Equal("Data Source=:memory:;New=False;", first.GetConnString());
            first.ExecuteCommand("CREATE TABLE m(a INTEGER)");
            Assert.Empty(first.ExecuteDataSet("SELECT a FROM m").Tables[0].Rows);
            DBHelper second = DBHelper.CreateDBHelper("Memory");
            Assert.ThrowsAny<Exception>(() => second.ExecuteDataSet("SELECT a FROM m"));
        }

        [Fact]
        public void SqlServerNodeBuildsItsConnectionString()
        {
            DBHelper helper = DBHelper.CreateDBHelper("SqlServer");
            Assert.Equal("Pooling=true;Max Pool Size=40000;Min Pool Size=0;user id=sa;password=;initial catalog=Norvivia;data source=localhost", helper.GetConnString());
        }

        [Fact]
        public void UnknownNodeFailsClearly()
        {
            ArgumentException error = Assert.Throws<ArgumentException>(() => DBHelper.CreateDBHelper("NoSuchNode"));
            Assert.Contains("\"NoSuchNode\"", error.Message);
            Assert.Contains("DbConfig.xml", error.Message);
        }
    }
}
