using System;
using Linger.Data;
using Xunit;

namespace Norvivia.Tests
{
    public class DBHelperTests
    {
        [Fact]
        public void UnknownNodeFailsClearly()
        {
            ArgumentException error = Assert.Throws<ArgumentException>(() => DBHelper.CreateDBHelper("NoSuchNode"));
            Assert.Contains("\"NoSuchNode\"", error.Message);
            Assert.Contains("DbConfig.xml", error.Message);
        }
    }
}
