using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using DBAdapte;
using FreeReport;
using FreeReportEx;
using DBSortEnum = FreeReportEx.DBSortEnum;
using Xunit;

namespace Norvivia.Tests
{
    public class FreeReportDataTests
    {
        static DBAdapter FileDb(string file)
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=" + file);
            db.ExecuteCommand("CREATE TABLE a(ID INTEGER, Name TEXT, Tm DATETIME)");
            db.ExecuteCommand(db.GetSQL("INSERT INTO a VALUES(2,{0},{1})", "O'Neil", new DateTime(2024, 5, 6, 7, 8, 9)));
            db.ExecuteCommand("INSERT INTO a VALUES(1,'Bob',NULL)");
            return db;
        }

        [Fact]
        public void SingleSourceReadsTheQueryOnce()
        {
            string file = Path.GetTempFileName();
            DBAdapter db = FileDb(file);
            SingleSource src = new SingleSource("sa", db, "SELECT ID, Name FROM a ORDER BY ID");
            ReportData data = src.GetData();
            Assert.Equal("sa", data.Name);
            Assert.Equal("sa", data.Fields[0].Key);
            Assert.Equal(new[] { "id", "name" }, data.Fields[0].Value.ConvertAll(c => c._name));
            Assert.Equal(new[] { typeof(long), typeof(string) }, data.Fields[0].Value.ConvertAll(c => c._type));
            Assert.Equal(new object[] { 1L, "Bob" }, data.Data[0]);
            Assert.Equal(new object[] { 2L, "O'Neil" }, data.Data[1]);
            db.ExecuteCommand("DROP TABLE a");
            Assert.Same(data, src.GetData());
            File.Delete(file);
        }

        [Fact]
        public void ReportDataFindsFieldsBySourceAndColumn()
        {
            ReportData data = new ReportData();
            data.Name = "m";
            data.Fields.Add(new KeyValuePair<string, List<FreeDataCol>>("a", new List<FreeDataCol> { new FreeDataCol("id", typeof(long)), new FreeDataCol("name", typeof(string)) }));
            data.Fields.Add(new KeyValuePair<string, List<FreeDataCol>>("b", new List<FreeDataCol> { new FreeDataCol("id", typeof(long)), new FreeDataCol("amount", typeof(decimal)) }));
            Assert.Equal(2, data.FindFieldIndex("b", "id"));
            Assert.Equal(0, data.FindFieldIndex("", "id"));
            Assert.Equal(3, data.FindFieldIndex("", "amount"));
            Assert.Equal(3, data.FindFieldIndex("m", "amount"));
            Assert.Equal(-1, data.FindFieldIndex("", "zz"));
            Assert.Equal(-1, data.FindFieldIndex("a", "amount"));
            Assert.Equal(-1, data.FindFieldIndex("x", "id"));
            Assert.Equal(typeof(decimal), data.FindField("b", "amount")._type);
            Assert.Equal("name", data.FindField("m", "name")._name);
            Assert.Null(data.FindField("", "zz"));
            Assert.Null(data.FindField("a", "amount"));
            Assert.Null(data.FindField("x", "id"));
        }

        [Fact]
        public void DBFilterMeetsByItsComparison()
        {
            Assert.True(new DBFilter(DBSearch.CompareEnum.Great).IsMeet(3m, 2m));
            Assert.False(new DBFilter(DBSearch.CompareEnum.Great).IsMeet(2m, 2m));
            Assert.True(new DBFilter(DBSearch.CompareEnum.GreatEqual).IsMeet(2m, 2m));
            Assert.False(new DBFilter(DBSearch.CompareEnum.LessEqual).IsMeet("c", "b"));
            Assert.True(new DBFilter(DBSearch.CompareEnum.NotEqual).IsMeet(new DateTime(2024, 1, 1), new DateTime(2024, 1, 2)));
            Assert.True(new DBFilter(DBSearch.CompareEnum.Equal).IsMeet(new DateTime(2024, 1, 1), new DateTime(2024, 1, 1)));
            Assert.True(new DBFilter(DBSearch.CompareEnum.Equal).IsMeet(DBNull.Value, DBNull.Value));
            Assert.False(new DBFilter(DBSearch.CompareEnum.Equal).IsMeet(1m, DBNull.Value));
            Assert.False(new DBFilter(DBSearch.CompareEnum.Equal).IsMeet(DBNull.Value, 1m));
            Assert.False(new DBFilter(DBSearch.CompareEnum.GreatEqual).IsMeet(DBNull.Value, DBNull.Value));
            Assert.True(new DBFilter(DBSearch.CompareEnum.NotEqual).IsMeet(1m, DBNull.Value));
            Assert.False(new DBFilter(DBSearch.CompareEnum.NotEqual).IsMeet(DBNull.Value, DBNull.Value));

            Assert.Equal(-1, DBDataComparison.CompareObject(DBNull.Value, 1m));
            Assert.Equal(1, DBDataComparison.CompareObject(1m, DBNull.Value));
            Assert.True(DBDataComparison.CompareObject(1m, 2m, DBSortEnum.Asc) < 0);
            Assert.True(DBDataComparison.CompareObject(1m, 2m, DBSortEnum.Desc) > 0);
            Assert.Equal(1, DBDataComparison.CompareObject(DBNull.Value, 1m, DBSortEnum.Desc));
        }

        class ValuePage : Page
        {
            public List<object> Values = new List<object>();

            protected override void OnLoad(EventArgs e)
            {
                FRValueGet get = new RequestValueGet(this);
                DateTime def = new DateTime(2000, 1, 1);
                Values.AddRange(new object[] { get.GetInt("n", -1), get.GetTime("d", def), get.GetString("s", "def"),
                    get.GetInt("bad", -1), get.GetTime("bad", def), get.GetInt("none", -1), get.GetTime("none", def), get.GetString("none", "def") });
            }
        }

        [Fact]
        public void RequestValueGetReadsThePageRequest()
        {
            ValuePage page = new ValuePage();
            page.ProcessRequest(new HttpContext(new HttpRequest("a.aspx", "http://localhost/a.aspx", "n=7&d=2024-05-06&s=hi&bad=x7"), new HttpResponse(new StringWriter())));
            DateTime def = new DateTime(2000, 1, 1);
            Assert.Equal(new object[] { 7, new DateTime(2024, 5, 6), "hi", -1, def, -1, def, "def" }, page.Values);
        }

        [Fact]
        public void ReportShowDefaultShow()
        {
            Assert.Equal("", ReportShow.DefaultShow(null));
            Assert.Equal("42", ReportShow.DefaultShow(42));
        }
    }
}
