using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using DBAdapte;
using FreeReport;
using FreeReportEx;
using Xunit;
using IFRDoc = FreeReportEx.IFRDoc;

namespace Norvivia.Tests
{
    public class FreeReportExTests
    {
        const string Xml = @"<report>
  <condition id='name' desc='Name' default='O&apos;Neil'/>
  <condition id='t' type='time' desc='Time' default='2024-01-01@2024-01-01 00:00:03'/>
  <condition id='kind' type='list' desc='Kind'/>
  <condition id='v' type='virtual' default='x'/>
  <view id='v_people'>SELECT 'O''Neil' AS name, '2024-01-01T00:00:01' AS tm UNION ALL SELECT 'Ann', '2023-01-01'</view>
  <source id='c' src='x,y' offset='0'/>
  <source id='i' src='0@10' offset='2' fixtype='int' db='main'/>
  <source id='d' src='0.5@1.5' offset='0.25' fixtype='decimal' orderby='desc'/>
  <source id='s' src='2024-01-01@2024-01-01 00:00:02' offset='1' fixtype='date'/>
  <source id='tr' src='t' offset='1' fixtype='date'/>
  <source id='k' src='kind' offset='0'/>
  <source id='r' src='v' fixtype='data' datacols='a int,b string'/>
</report>";

        class FnPage : Page
        {
            public Func<FRHelper, object> Fn;
            public object Result;
            protected override void OnLoad(EventArgs e) { Result = Fn(new FRHelper(this)); }
        }

        static object InPage(string query, Func<FRHelper, object> fn)
        {
            FnPage page = new FnPage { Fn = fn };
            page.ProcessRequest(new HttpContext(new HttpRequest("a.aspx", "http://localhost/a.aspx", query), new HttpResponse(new StringWriter())));
            return page.Result;
        }

        static DBAdapter Db() { return DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:"); }

        static FRCondition Cond(IFRDoc doc, string id) { return (FRCondition)doc.GetObject("condition", id); }

        [Fact]
        public void LoadXMLAndLoadFileParseTheDefinition()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Xml);
            IFRDoc doc = FRHelper.LoadFile(file);
            string types = "";
            foreach (FRCondition c in doc.GetObjectList("condition"))
                types += c.GetFilterType() + " ";
            Assert.Equal("eGeneral eTime eList eVirtual ", types);
            Assert.Equal("Time", Cond(doc, "t").Descrptn);
            Assert.Null(doc.GetObject("condition", "zz"));
            Assert.Empty(doc.GetObjectList("source"));
            FRDoc fd = new FRDoc();
            Assert.True(fd.LoadXML(Xml));
            Assert.IsType<FRFixSource>(fd.GetObject("source", "i"));
            Assert.Null(FRHelper.LoadXML("<report><condition></report>"));
            Assert.Null(FRHelper.LoadFile(file + ".missing"));
            File.Delete(file);
        }

        [Fact]
        public void ConditionHTMLShowsRequestValuesOrDefaults()
        {
            IFRDoc doc = FRHelper.LoadXML(Xml);
            string seen = null;
            object html = InPage("name=a%22b&t_begin=bad&t_end=2024-01-02+03%3A04%3A05&v=vv", h => h.GetConditionHTML(Db(), doc, (db, d) => seen = Cond(d, "v").Format("{v}", db)));
            Assert.Equal("Name:<input type=\"text\" name=\"name\" value=\"a&quot;b\"/>Time:<input type=\"text\" name=\"t_begin\" value=\"2024-01-01 00:00:00\"/>-"
                + "<input type=\"text\" name=\"t_end\" value=\"2024-01-02 03:04:05\"/>Kind:<select name=\"kind\"></select>", html);
            Assert.Equal("'x'", seen);
            Assert.Equal("'vv'", Cond(doc, "v").Format("{v}", Db()));
            Assert.StartsWith("Name:<input type=\"text\" name=\"name\" value=\"O&#39;Neil\"/>", (string)InPage("", h => h.GetConditionHTML(Db(), doc)));
            Assert.Equal("", InPage("", h => h.GetConditionHTML(Db(), FRHelper.LoadXML("<report/>"))));
        }

        [Fact]
        public void UpdatedConditionListKeepsTheOrder()
        {
            IFRDoc doc = FRHelper.LoadXML(Xml);
            IList list = (IList)InPage("name=Zed&v=vv", h => h.GetUpdatedConditionList(Db(), doc));
            List<string> ids = new List<string>();
            foreach (FRCondition c in list)
                ids.Add(c.Format("{" + c.ID + "}", Db()));
            Assert.Equal(new[] { "'Zed'", "{t}", "''", "'vv'" }, ids);
        }

        [Fact]
        public void SetConditionContentFillsTheList()
        {
            IFRDoc doc = FRHelper.LoadXML(Xml);
            FRHelper.SetConditionContent(doc, "kind", "a", "b<");
            FRHelper.SetConditionContent(doc, "nope", "z");
            object html = InPage("kind=b%3C", h => h.GetConditionHTML(Db(), doc));
            Assert.EndsWith("Kind:<select name=\"kind\"><option>a</option><option selected>b&lt;</option></select>", (string)html);
        }

        [Fact]
        public void ReplaceConditionPutsLiteralsAndExpandsViews()
        {
            IFRDoc doc = FRHelper.LoadXML(Xml);
            DBAdapter db = Db();
            string sql = FRHelper.ReplaceCondition(doc, db, "SELECT count(*) FROM v_people WHERE name = {name} AND tm >= {t_begin} AND tm < {t_end}", true);
            Assert.Equal("SELECT count(*) FROM (SELECT 'O''Neil' AS name, '2024-01-01T00:00:01' AS tm UNION ALL SELECT 'Ann', '2023-01-01') v_people"
                + " WHERE name = 'O''Neil' AND tm >= '2024-01-01T00:00:00' AND tm < '2024-01-01T00:00:03'", sql);
            Assert.Equal(1L, db.ExecuteDataSet(sql).Tables[0].Rows[0][0]);
            Assert.Equal("FROM v_people WHERE 'x'", FRHelper.ReplaceCondition(doc, db, "FROM v_people WHERE {v}", false));
        }

        static string Rows(FRDoc doc, string id)
        {
            ReportData d = ((FRSource)doc.GetObject("source", id)).GetReportSource(new DBAdapterManager(), doc).GetData();
            string s = d.Name + ":" + string.Join(",", d.Fields[0].Value.ConvertAll(c => c._name + " " + c._type.Name));
            foreach (List<object> row in d.Data)
                s += "|" + string.Join(",", row.ConvertAll(v => v is DateTime ? ((DateTime)v).ToString("s") : Convert.ToString(v, CultureInfo.InvariantCulture)));
            return s;
        }

        [Fact]
        public void FixSourcesGiveTheirRows()
        {
            FRDoc doc = new FRDoc();
            doc.LoadXML(Xml);
            Cond(doc, "kind").SetConditionContent("a", "b");
            Cond(doc, "v").SetConditionContent(new List<List<object>> { new List<object> { 1, "p" } });
            Assert.Equal("c:c_index Int32,c String|0,x|1,y", Rows(doc, "c"));
            Assert.Equal("i:i_index Int32,i Int32|0,0|1,2|2,4|3,6|4,8", Rows(doc, "i"));
            Assert.Equal("d:d_index Int32,d Decimal|3,1.25|2,1.00|1,0.75|0,0.5", Rows(doc, "d"));
            Assert.Equal("s:s_index Int32,s DateTime|0,2024-01-01T00:00:00|1,2024-01-01T00:00:01", Rows(doc, "s"));
            Assert.Equal("tr:tr_index Int32,tr DateTime|0,2024-01-01T00:00:00|1,2024-01-01T00:00:01|2,2024-01-01T00:00:02", Rows(doc, "tr"));
            Assert.Equal("k:k_index Int32,k String|0,a|1,b", Rows(doc, "k"));
            Assert.Equal("r:a Int32,b String|1,p", Rows(doc, "r"));
            Exception e = Assert.ThrowsAny<Exception>(() => ((FRSource)doc.GetObject("source", "c")).GetSQL(Db(), doc));
            Assert.Equal("The method or operation is not implemented.", e.Message);
        }

        [Fact]
        public void ListCtrlJSAndGetNear()
        {
            Assert.Contains("GetBkData(Norvivia.Tests.FreeReportExTests.GetListContent(key,", FRHelper.GetUpdateListCtrlJS(typeof(FreeReportExTests)));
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
