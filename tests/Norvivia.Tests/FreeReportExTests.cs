using System.IO;
using DBAdapte;
using FreeReportEx;
using Xunit;
using IFRDoc = FreeReportEx.IFRDoc;

namespace Norvivia.Tests
{
    public class FreeReportExTests
    {
        const string Xml = @"<report>
  <view id='v_people'>SELECT 'O''Neil' AS name UNION ALL SELECT 'Ann'</view>
</report>";

        static DBAdapter Db() { return DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:"); }

        [Fact]
        public void ReplaceConditionExpandsTheDefinitionsViews()
        {
            IFRDoc doc = FRHelper.LoadXML(Xml);
            DBAdapter db = Db();
            string sql = FRHelper.ReplaceCondition(doc, db, "SELECT count(*) FROM v_people WHERE name <> 'v_peoplex'", true);
            Assert.Equal("SELECT count(*) FROM (SELECT 'O''Neil' AS name UNION ALL SELECT 'Ann') v_people WHERE name <> 'v_peoplex'", sql);
            Assert.Equal(2L, db.ExecuteDataSet(sql).Tables[0].Rows[0][0]);
            Assert.Equal("FROM v_people", FRHelper.ReplaceCondition(doc, db, "FROM v_people", false));
        }

        [Fact]
        public void LoadXMLAndLoadFileGiveNullOnBadInput()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Xml);
            Assert.Single(FRHelper.LoadFile(file).GetObjectList("view"));
            Assert.Null(FRHelper.LoadXML("<report><view></report>"));
            Assert.Null(FRHelper.LoadFile(file + ".missing"));
            File.Delete(file);
        }

        [Fact]
        public void GetNearRoundsDownToTheOffset()
        {
            Assert.Equal(new[] { 15, 15, 0 }, new[] { FRHelper.GetNear(17, 5), FRHelper.GetNear(15, 5), FRHelper.GetNear(4, 5) });
        }

        [Fact]
        public void GetDBAdapterByTheSourcesName()
        {
            DBAdapterManager m = new DBAdapterManager();
            DBAdapter db = Db();
            m["main"] = db;
            Assert.Same(db, FRSource.GetDBAdapter(m, new FRDoc(), "main"));
            Assert.Null(FRSource.GetDBAdapter(m, new FRDoc(), "other"));
        }
    }
}
