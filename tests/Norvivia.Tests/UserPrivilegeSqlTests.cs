using System;
using System.Collections.Generic;
using System.Data;
using DBAdapte;
using UserPrivilege;
using Xunit;

namespace Norvivia.Tests
{
    public class UserPrivilegeSqlTests
    {
        /// <summary>
        /// Runs a job in an application domain whose base directory ends with "/", as a console or ASP.NET host
        /// gives it (xunit's own domain under Mono gives it without, and the helper appends "App_Data/..." to it).
        /// </summary>
        static void RunInAppBase(CrossAppDomainDelegate job)
        {
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/" };
            AppDomain domain = AppDomain.CreateDomain("UserPrivilegeSql", null, setup);
            try { domain.DoCallBack(job); }
            finally { AppDomain.Unload(domain); }
        }

        [Fact]
        public void StatementsAreReadByTagWithNumberedPlaceholders()
        {
            RunInAppBase(ReadByTag);
        }

        static void ReadByTag()
        {
            UPSqlXmlHelper helper = new UPSqlXmlHelper();
            Assert.Equal("SELECT usernum, username FROM userinfo WHERE usernum>={0} AND score>={1} AND username LIKE {2} || '%'",
                helper.GetUserSelectPart("FindUser"));
            Assert.True(helper.HasUserSelectPart("FindUser"));
            Assert.False(helper.HasUserSelectPart("GetUserSeen"));
            Assert.False(helper.HasUserSelectPart("NoSuchTag"));
            Assert.Throws<KeyNotFoundException>(() => helper.GetUserSelectPart("NoSuchTag"));
        }

        [Fact]
        public void ReplacedSqlFillsArgumentsAndDeclarationsAndRuns()
        {
            RunInAppBase(FillAndRun);
        }

        static void FillAndRun()
        {
            UPSqlXmlHelper helper = new UPSqlXmlHelper();
            DBAdapter db = helper.connHelper.GetConn();
            db.ExecuteCommand("CREATE TABLE userinfo(usernum INTEGER, userid TEXT, username TEXT, score REAL)");
            db.ExecuteCommand("INSERT INTO userinfo VALUES(7, 'on', 'Neil', 1.5)");

            string sql = helper.GetUserSelectReplacedSql("ChangeUserName", 7, "O'Neil");
            Assert.Equal("UPDATE userinfo SET username='O''Neil' WHERE usernum=7 AND username<>'O''Neil'", sql);
            Assert.Equal(1, db.ExecuteCommand(sql));
            using (IDataReader reader = db.ExecuteReader(helper.GetUserSelectReplacedSql("GetUsername", "on")))
            {
                Assert.True(reader.Read());
                Assert.Equal("O'Neil", reader.GetString(0));
            }
        }

        [Fact]
        public void SqlWithoutDeclarationsIsLeftUnchanged()
        {
            string sql = "SELECT * FROM userinfo WHERE usernum=@num AND userid='a<b>c'";
            Assert.Equal(sql, UPSqlXmlHelper.GetReplacedDeclareSQL(sql));
        }

        [Fact]
        public void DeclarationsReplaceOnlyTheWholeVariable()
        {
            Assert.Equal("select * from t where id=5 and b=5)",
                UPSqlXmlHelper.GetReplacedDeclareSQL("<<@x = 5>>select * from t where id=@x and b=@x)"));
            Assert.Equal("select 1, 'a', 1",
                UPSqlXmlHelper.GetReplacedDeclareSQL("<<@u=1>><<@uid='a'>>select @u, @uid, @u"));
            Assert.Equal("<<@x = 5 select @x", UPSqlXmlHelper.GetReplacedDeclareSQL("<<@x = 5 select @x"));
        }
    }
}
