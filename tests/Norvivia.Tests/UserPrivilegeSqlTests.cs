using UserPrivilege;
using Xunit;

namespace Norvivia.Tests
{
    public class UserPrivilegeSqlTests
    {
        [Fact]
        public void SqlWithoutDeclarationsIsLeftUnchanged()
        {
            string sql = "SELECT * FROM t WHERE a=@num AND b='a<b>c'";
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
