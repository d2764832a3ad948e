using System.Collections.Generic;
using System.Data;
using DBAdapte;
using FlowServer;
using Xunit;

namespace Norvivia.Tests
{
    public class ChartDBTests
    {
        [Fact]
        public void FlowListReadsTheFlowTable()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            db.ExecuteCommand("CREATE TABLE tbFlow (flowid INTEGER, flowname TEXT, flowsign TEXT)");
            db.ExecuteCommand("INSERT INTO tbFlow VALUES (5, 'Leave', 's5'), (6, 'Travel', 's6')");
            ChartDB chart = new ChartDB();
            chart.SetDB(db);
            List<string> names = new List<string>();
            using (IDataReader idr = chart.GetFlowListReader())
                while (idr.Read())
                    names.Add(idr["flowid"] + "=" + idr["flowname"]);
            Assert.Equal(new[] { "5=Leave", "6=Travel" }, names);
        }

        [Fact]
        public void LoadFlowWithoutItsRowsIsNull()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            db.ExecuteCommand("CREATE TABLE tbFlow (flowid INTEGER, flowname TEXT, flowsign TEXT)");
            db.ExecuteCommand("CREATE TABLE tbFlowCfg (flowid INTEGER)");
            db.ExecuteCommand("INSERT INTO tbFlow VALUES (5, 'Leave', 's5')");
            ChartDB chart = new ChartDB();
            chart.SetDB(db);
            Assert.Null(chart.LoadFlow("7", new UserDB()));
            Assert.Null(chart.LoadFlow("5", new UserDB()));
        }
    }
}
