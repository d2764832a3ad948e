using DBAdapte;
using Linger.Device;
using Xunit;

namespace Norvivia.Tests
{
    public class DeptTests
    {
        [Fact]
        public void TopDepartmentSqlLeavesTheNewKeyToTheDatabase()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            Dept top = new Dept();
            top.DeptName = "Plant";
            Assert.EndsWith("VALUES ('Plant','',0,'','',0,0)", top.UpdateToDbString(db, null));
            top.DeptIdx = 3;
            Assert.EndsWith("=3", top.UpdateToDbString(db, null));
        }
    }
}
