using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DBAdapte;
using Linger.Device;
using Xunit;

namespace Norvivia.Tests
{
    public class DeviceTests
    {
        static DBAdapter Db()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            db.ExecuteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data/Device.sql")));
            db.ExecuteCommand("INSERT INTO dbDeptType VALUES (1,'Company','c',1),(2,'Station','s',2),(3,'Team','t',NULL);" +
                "INSERT INTO dbDept VALUES (1,'Root','R',1,'RT','1',NULL,1,4),(2,'StaA','A',2,'SA','2',1,1,1),(3,'StaB','B',2,'SB','3',1,1,3),(4,'TeamX','X',3,'TX','4',2,1,2),(5,'Old','O',2,'OL','5',1,0,1);" +
                "INSERT INTO dbStaUserRela VALUES (2,'O''Neil'),(3,'O''Neil'),(5,'O''Neil'),(4,'bob');" +
                "INSERT INTO dbDeviceType VALUES (1,'Breaker'),(18,'Trafo'); INSERT INTO dbVoltage VALUES (1,'110kV'),(2,'220kV'); INSERT INTO dbDispatch VALUES ('D1','Disp');" +
                "INSERT INTO dbDevice VALUES (1,'Breaker 1',1,'',1,2,5,'','','2024-05-06T07:08:09','Bel','Run','D1'),(2,'Trafo 2',18,'',2,3,6,'','',NULL,'','',NULL)");
            return db;
        }

        static string Ids(DataSet ds)
        {
            return string.Join(",", ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["deptIdx"].ToString()));
        }

        static string Ids(IEnumerable<Dept> depts)
        {
            return string.Join(",", depts.Select(d => d.DeptIdx));
        }

        [Fact]
        public void GetDeviceListJoinsAndFilters()
        {
            DeviceOperate op = new DeviceOperate(Db());
            List<Device> all = op.GetDeviceList(new Device());
            Device d = all[0];
            Assert.Equal(new object[] { 1, "Breaker", "A", "RT", "Disp", "110kV", new DateTime(2024, 5, 6, 7, 8, 9), "Bel" },
                new object[] { d.DeviceIdx, d.Type.TypeName, d.Station.DeptName, d.Station.BelongDept.DeptName, d.DispatchDept.DispatchName, d.Voltage.VoltageDesc, d.RunDate, d.BelongDept });
            Assert.Equal(TableClass.UnKnown, all[1].RunDate);
            Func<Action<Device>, string> find = set => { Device c = new Device(); set(c); return string.Join(",", op.GetDeviceList(c).Select(x => x.DeviceIdx)); };
            Assert.Equal("2", find(c => c.DeviceIdx = 2));
            Assert.Equal("1", find(c => c.DeviceName = "reak"));
            Assert.Equal("", find(c => c.DeviceName = "O'"));
            Assert.Equal("2", find(c => c.Type.TypeIdx = 18));
            Assert.Equal("1", find(c => c.DeviceType = 5));
            Assert.Equal("2", find(c => c.Station.DeptIdx = 3));
            Assert.Equal("1", find(c => c.Voltage.VoltageIdx = 1));
            Assert.Equal("", find(c => { c.Voltage.VoltageIdx = 1; c.Station.DeptIdx = 3; }));
        }

        [Fact]
        public void UpdateDeviceInsertsAndUpdates()
        {
            DeviceOperate op = new DeviceOperate(Db());
            Device old = op.GetDeviceList(new Device())[1];
            old.DeviceName = "T'2";
            old.RunDate = new DateTime(2025, 1, 2);
            old.BelongDept = "B2";
            old.RunDept = "R2";
            Device add = new Device();
            add.DeviceName = "New";
            add.Station.DeptIdx = 3;
            Assert.True(op.UpdateDevice(new[] { old, add }));
            List<Device> all = op.GetDeviceList(new Device());
            Assert.Equal("1,2,3", string.Join(",", all.Select(x => x.DeviceIdx)));
            Assert.Equal(new object[] { "T'2", new DateTime(2025, 1, 2), "B2", "R2" }, new object[] { all[1].DeviceName, all[1].RunDate, all[1].BelongDept, all[1].RunDept });
            Assert.Equal("New", all[2].DeviceName);
            Assert.Equal("B", all[2].Station.DeptName);
        }

        [Fact]
        public void DeptAndDeptTypeInsertOrUpdate()
        {
            DBAdapter db = Db();
            Dept parent = new Dept();
            parent.DeptIdx = 2;
            foreach (string name in new[] { "N'1", "N2" })
            {
                Dept dept = new Dept();
                dept.DeptName = name;
                dept.Parent = parent;
                Assert.Equal(1, db.ExecuteCommand(dept.UpdateToDbString(db, null)));
            }
            Dept upd = new Dept();
            upd.DeptIdx = 4;
            upd.DeptName = "Up";
            upd.Parent = parent;
            db.ExecuteCommand(upd.UpdateToDbString(db, null));
            Assert.Equal("4:Up,6:N'1,7:N2", string.Join(",", db.ExecuteDataSet("SELECT deptIdx||':'||deptName FROM dbDept WHERE pDeptIdx=2").Tables[0].Rows.Cast<DataRow>().Select(r => r[0])));
            DeptType type = new DeptType();
            type.DeptTypeName = "T'";
            db.ExecuteCommand(type.UpdateToDbString(db, null));
            type.DeptTypeIdx = 4;
            type.DeptTypeOrder = 9;
            db.ExecuteCommand(type.UpdateToDbString(db, null));
            Assert.Equal("T'9", db.ExecuteDataSet("SELECT deptTypeName||deptTypeOrder FROM dbDeptType WHERE deptTypeIdx=4").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void GetDeptTypeByPDeptFiltersOrFails()
        {
            DeptOperate op = new DeptOperate(Db());
            Assert.Equal("2:Station:2", string.Join(",", op.GetDeptTypeByPDept("1").Select(t => t.DeptTypeIdx + ":" + t.DeptTypeName + ":" + t.DeptTypeOrder)));
            Assert.Equal(3, op.GetDeptTypeByPDept("").Count);
            Assert.Equal(3, op.GetDeptTypeByPDept("x").Count);
            Assert.Empty(new DeptOperate(DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:")).GetDeptTypeByPDept(""));
        }

        [Fact]
        public void ParentListKeepsOrderAndListByParent()
        {
            DeptOperate op = new DeptOperate(Db());
            List<Dept> list = op.GetParentListByOrder(" '3', 1 ,x,2'");
            Assert.Equal("3,1,2", Ids(list));
            Assert.Equal("SB:2", list[0].ShortName + ":" + list[0].DeptType.DeptTypeIdx);
            Assert.Empty(op.GetParentListByOrder("x"));
            Assert.Equal("2,3,5", Ids(op.GetDeptListByParent(1, 1)));
        }

        [Fact]
        public void MatchDeptByUserAndList()
        {
            DeptOperate op = new DeptOperate(Db());
            Assert.Equal(new[] { "2", "3" }, op.GetMatchDeptByUser("O'Neil", 0));
            Assert.Equal(new[] { "3" }, op.GetMatchDeptByUser("O'Neil", 2));
            Assert.Equal("2,3", op.GetMatchDeptList("2, '3',4", 1));
            Assert.Equal("3,4", op.GetMatchDeptList("2,3,4", 2));
        }

        [Fact]
        public void SetDeptDispatchNumSetsAndClears()
        {
            DeptOperate op = new DeptOperate(Db());
            op.SetDeptDispatchNum("2,'3'", 4, false);
            Assert.Equal("1,2,3", Ids(op.GetDeptByDispatchNum(4)));
            op.SetDeptDispatchNum("1, 2,3", 4, true);
            Assert.Equal("", Ids(op.GetDeptByDispatchNum(4)));
            Assert.Equal("2,3", Ids(op.GetDeptByDispatchNum(1)));
        }

        [Fact]
        public void GetDeptByFiltersParentAndSelect()
        {
            DBAdapter db = Db();
            DeptOperate op = new DeptOperate(db);
            Assert.Equal("1,2,3,4,5", Ids(op.GetDept(0, 0, 0)));
            Assert.Equal("2,3", Ids(op.GetDept(1, 1, 2)));
            Assert.Equal("4", Ids(op.GetDept(0, 0, 3)));
            Assert.Equal("1", Ids(op.GetDeptByParent(0, 0)));
            Assert.Equal("2,3", Ids(op.GetDeptByParent(1, 0)));
            Assert.Equal("1", Ids(op.GetDeptByParent(0, 4)));
            Assert.Equal("3", Ids(op.GetDeptByParent(1, 2)));
            op.AddRunDeptToStation(2, "A'rea");
            Assert.Equal("A'rea", new DeviceOperate(db).GetDeviceList(new Device())[0].RunDept);
            Dept sel = op.SelectDept(new Dept { DeptName = "StaA" }).Single();
            Assert.Equal("2:StaA:A:SA:2", sel.DeptIdx + ":" + sel.DeptName + ":" + sel.DeptDesc + ":" + sel.ShortName + ":" + sel.DeptType.DeptTypeIdx);
            Assert.Equal("2,3,5", Ids(op.SelectDept(new Dept { DeptType = new DeptType { DeptTypeIdx = 2 }, Parent = new Dept { DeptIdx = 1 } })));
            Assert.Equal("4", Ids(op.SelectDept(new Dept { DeptIdx = 4 })));
        }
    }
}
