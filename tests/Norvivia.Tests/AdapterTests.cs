using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CynoRex;
using DBAdapte;
using DBSearch;
using Mono.Data.Sqlite;
using NorviviaBaseConfig;
using Xunit;

namespace Norvivia.Tests
{
    public class AdapterTests
    {
        [Fact]
        public void SqliteRunsGeneratedStatements()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            db.ExecuteCommand("CREATE TABLE t(id INTEGER PRIMARY KEY, name TEXT, tm DATETIME, note TEXT)");
            string insert = DBAdapter.GetInsertCommandSQL("t", new[] { "name", "tm", "note" });
            Assert.Equal(1, db.ExecuteCommand(db.GetSQL(insert, "O'Neil", new DateTime(2024, 5, 6, 7, 8, 9), null)));
            db.ExecuteCommand(db.GetSQL(insert, "b", DateTime.MinValue, "x"));
            db.ExecuteCommand(db.GetSQL(DBAdapter.GetUpdateCommandSQL("t", new[] { "id" }, new[] { "note" }), 2, "y"));

            using (IDataReader reader = db.ExecuteReader("SELECT name, tm, note FROM t WHERE name={0}", "O'Neil"))
            {
                Assert.True(reader.Read());
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), reader.GetDateTime(1));
                Assert.True(reader.IsDBNull(2));
            }
            DataTable table = db.ExecuteDataSet("SELECT note FROM t ORDER BY id").Tables[0];
            Assert.Equal(DBNull.Value, table.Rows[0][0]);
            Assert.Equal("y", table.Rows[1][0]);
            Assert.True(db.IsHasData("SELECT 1 FROM t WHERE id=2"));
            Assert.False(db.IsHasData("SELECT 1 FROM t WHERE id=3"));
            Assert.Throws<SqliteException>(() => db.ExecuteCommand("INSERT INTO missing VALUES (1)"));
        }

        [Fact]
        public void HugeCommandsRunInBatchesInOneTransaction()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            db.ExecuteCommand("CREATE TABLE t(id INTEGER PRIMARY KEY)");
            List<string> lstSQL = new List<string>();
            for (int i = 1; i <= 7; i++)
                lstSQL.Add(db.GetSQL("INSERT INTO t VALUES ({0});", i));
            db.ExecuteHugeCommands(lstSQL, 3);
            Assert.Equal(7L, db.ExecuteDataSet("SELECT COUNT(*) FROM t").Tables[0].Rows[0][0]);

            lstSQL = new List<string> { "INSERT INTO t VALUES (8)", "INSERT INTO t VALUES (9)", "INSERT INTO t VALUES (1)" };
            Assert.Throws<SqliteException>(() => db.ExecuteHugeCommands(lstSQL, 2));
            Assert.False(db.IsHasData("SELECT 1 FROM t WHERE id=8"));
        }

        [Fact]
        public void OdbcAdapterRunsThroughUnixOdbc()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            try
            {
                DBAdapter db = DBAdapter.CreateDBAdapter(DBType.ORAODBC, "Driver=SQLite3;Database=" + file);
                db.ExecuteCommand("CREATE TABLE t(id INTEGER, name TEXT)");
                Assert.Equal(1, db.ExecuteCommand(db.GetSQL("INSERT INTO t VALUES ({0},{1})", 1, "a'b")));
                Assert.Equal("a'b", db.ExecuteDataSet("SELECT name FROM t WHERE id=1").Tables[0].Rows[0][0]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UnservedTypeIsRefused()
        {
            Assert.Throws<NotSupportedException>(() => DBAdapter.CreateDBAdapter(DBType.MYSQL, "x"));
        }

        class Is : Condition
        {
            readonly int n;
            public Is(int n) { this.n = n; }
            public override string GetSQLString(DBAdapter db) { return "v=" + n; }
            public override bool IsMeet(object o) { return (int)o == n; }
        }

        [Fact]
        public void CompsiteConditions()
        {
            CompsiteCondition empty = new CompsiteCondition();
            Assert.True(empty.IsMeet(1));
            empty.SetEmpty(false);
            Assert.False(empty.IsMeet(1));

            CompsiteCondition and = new CompsiteCondition();
            and.AddSubCondition(new Is(1));
            and.AddSubConditions(RelateEnum.Or, new Is(1), new Is(2));
            Assert.True(and.IsMeet(1));
            Assert.False(and.IsMeet(2));

            CompsiteCondition not = new CompsiteCondition(RelateEnum.Not);
            not.AddSubCondition(new Is(1));
            not.AddSubCondition(new Is(2));
            Assert.True(not.IsMeet(2));
            Assert.False(not.IsMeet(1));
        }

        [Fact]
        public void AuditLogs()
        {
            AuditLog log = AuditLog.New(new DateTime(2024, 1, 2), "u", "7", "login", "10.0.0.1", AuditLogLevelEnum.eBusiness,
                "c", "d", AuditResultEnum.eFail, AuditExceptLevelEnum.eSerious);
            Assert.Equal(new object[] { new DateTime(2024, 1, 2), "u", "7", "login", "10.0.0.1", AuditLogLevelEnum.eBusiness, "c", "d", AuditResultEnum.eFail, AuditExceptLevelEnum.eSerious },
                new object[] { log.RecordTime, log.RecordUser, log.RecordUserNum, log.RecordType, log.IP, log.Level, log.Content, log.Data, log.Result, log.Except });

            Assert.Null(AuditLog.NewSystem("t", "c"));
            Assert.Null(AuditLog.NewBusiness("t", "c"));
            AuditLog.SetGetLoginUserInfoFunction(() => new LoginUserInfo { User = "ann", UserNum = "42", IP = "127.0.0.1" });
            log = AuditLog.NewSystem("t", "c");
            Assert.Equal(new object[] { "ann", "42", "127.0.0.1", AuditLogLevelEnum.eSystem, AuditResultEnum.eSuccess }, new object[] { log.RecordUser, log.RecordUserNum, log.IP, log.Level, log.Result });
            log = AuditLog.NewBusiness("t", "c", false);
            Assert.Equal(new object[] { AuditLogLevelEnum.eBusiness, AuditResultEnum.eFail }, new object[] { log.Level, log.Result });
        }

        class Counting : CacheData<string>
        {
            public int nLoads;
            protected override string LoadContent(string key) { nLoads++; return key + nLoads; }
        }

        [Fact]
        public void CacheDataLoadsAKeyOnce()
        {
            Counting cache = new Counting();
            Assert.Equal("Ab1", cache.Get("Ab"));
            Assert.Equal("Ab1", cache.Get("aB"));
            Assert.Equal("c2", cache.Get("c"));
            Assert.Equal(2, cache.nLoads);
        }

        [Fact]
        public void DataConstNulls()
        {
            Assert.True(DataConst.IsNull(DataConst.NULLValue));
            Assert.False(DataConst.IsNull(0.0));
            Assert.True(DataConst.IsNull(new DateTime(2100, 12, 31)));
            Assert.True(DataConst.IsNull(new DateTime(2100, 12, 30)));
            Assert.False(DataConst.IsNull(new DateTime(2100, 12, 29)));
        }
    }
}
