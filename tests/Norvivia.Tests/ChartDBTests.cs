using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DBAdapte;
using FlowServer;
using Xunit;
using Action = FlowServer.Action;

namespace Norvivia.Tests
{
    public class ChartDBTests
    {
        static ChartDB NewChart()
        {
            DBAdapter db = DBAdapter.CreateDBAdapter(DBType.SQLITE, "Data Source=:memory:");
            db.ExecuteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "FlowChart.sql")));
            ChartDB chart = new ChartDB();
            chart.SetDB(db);
            return chart;
        }

        static Node.Priv Priv(string type, string data) => new Node.Priv { Type = type, Data = data };

        static string Privs(Node n) => string.Join(";", n.GetPrivList().Cast<Node.Priv>().Select(p => p.Type + ":" + p.Data));

        static Action Act(string id, string from, string to) => new Action { FromId = from, ToId = to, ["actionid"] = id, ["actionname"] = "a" + id };

        // Start(1) -> Judge(3) -> End(2)
        static Flow Sample(string id, string name)
        {
            Flow flow = new Flow { ID = id, Name = name, SignText = "sign" + id, ["nodebgclr"] = "#fff", ["watchusers"] = "ann,bob" };
            Node start = new GeneralNode { ID = "1", ["nodename"] = "Start", ["nodetype1"] = "1", ["x"] = "10", ["alertinfo"] = "due" };
            Node end = new GeneralNode { ID = "2", ["nodename"] = "End", ["nodetype1"] = "3" };
            Node judge = new JudgeNode { ID = "3", ["nodename"] = "Check", ["defaultv"] = "yes", ["isalwaysjudge"] = "1" };
            start.GetPrivList().Add(Priv("0", "7"));
            end.GetPrivList().Add(Priv("1", "bob"));
            judge.GetPrivList().Add(Priv("1", "ann"));
            flow.Nodes.AddRange(new[] { start, end, judge });
            flow.lstAction.Add(Act("1", "1", "3"));
            flow.lstAction.Add(Act("2", "3", "2"));
            return flow;
        }

        static int Count(ChartDB chart, string sql) => Convert.ToInt32(chart.GetDB().ExecuteDataSet(sql).Tables[0].Rows[0][0]);

        [Fact]
        public void SaveThenLoadGivesTheWholeFlow()
        {
            ChartDB chart = NewChart();
            chart.SaveFlow(Sample("5", "Leave"));
            Flow flow = chart.LoadFlow("5", new UserDB());

            Assert.Equal(new[] { "Leave", "sign5", "#fff", "ann,bob", null }, new[] { flow.Name, flow.SignText, flow["nodebgclr"], flow["watchusers"], flow["bits"] });
            Assert.False(flow.IsNew);
            Node start = flow.FindNode("1"), end = flow.FindNode("2"), judge = flow.FindNode("3");
            Assert.Equal(3, flow.Nodes.Count);
            Assert.IsType<GeneralNode>(start);
            Assert.IsType<JudgeNode>(judge);
            Assert.Equal(new[] { "Start", "10", "due", "1", "End", "3", "Check", "yes", "1" },
                new[] { start["nodename"], start["x"], start["alertinfo"], start.ShowState, end["nodename"], end["nodetype1"], judge["nodename"], judge["defaultv"], judge["isalwaysjudge"] });
            Assert.Equal(new[] { "0:7", "1:bob", "1:ann" }, new[] { Privs(start), Privs(end), Privs(judge) });

            Assert.Equal(2, flow.lstAction.Count);
            Action first = flow.lstAction.Single(a => a["actionname"] == "a1");
            Assert.True(first.From == start && first.To == judge && start.lstExit.Single() == first && judge.lstEntry.Single() == first);
            Assert.Same(end, Assert.Single(judge.lstExit).To);
            Assert.Empty(end.lstExit);
        }

        [Fact]
        public void SavingALoadedFlowStoresExactlyItsNewState()
        {
            ChartDB chart = NewChart();
            chart.SaveFlow(Sample("5", "Leave"));
            Flow flow = chart.LoadFlow("5", null);
            flow.Name = "Leave 2";
            flow.FindNode("1")["nodename"] = "Begin";
            flow.Nodes.Remove(flow.FindNode("2"));
            flow.lstAction.RemoveAll(a => a.ToId == "2");
            Node done = new GeneralNode { ID = "4", ["nodename"] = "Done", ["nodetype1"] = "3" };
            done.GetPrivList().Add(Priv("1", "cid"));
            flow.Nodes.Add(done);
            flow.lstAction[0].ToId = "4";
            flow.lstAction[0]["actionname"] = "straight";
            chart.SaveFlow(flow);

            Flow back = chart.LoadFlow("5", null);
            Assert.Equal("Leave 2", back.Name);
            Assert.Equal(new[] { "1 Begin", "3 Check", "4 Done" }, back.Nodes.Select(n => n.ID + " " + n["nodename"]).OrderBy(s => s));
            Assert.All(back.Nodes, n => Assert.Equal("1", n.ShowState));
            Assert.Equal("3", back.FindNode("4")["nodetype1"]);
            Assert.Equal(new[] { "0:7", "1:cid" }, new[] { Privs(back.FindNode("1")), Privs(back.FindNode("4")) });
            Action act = Assert.Single(back.lstAction);
            Assert.Equal("straight", act["actionname"]);
            Assert.Same(back.FindNode("4"), act.To);
            foreach (string table in new[] { "tbNode", "tbNode1", "tbNodePriv" })
                Assert.Equal(0, Count(chart, "SELECT COUNT(*) FROM " + table + " WHERE nodeid=2"));
        }

        [Fact]
        public void ExtraFieldsAreSavedAndLoaded()
        {
            ChartDB chart = NewChart();
            var extras = new (List<string> list, string table, string field)[]
            {
                (Flow.lstExtraFields, "tbFlowCfg", "note"), (GeneralNode.lstExtraFields, "tbNode1", "memo"),
                (JudgeNode.lstExtraFields, "tbNode2", "rule"), (Action.lstExtraFields, "tbAction", "tag")
            };
            foreach (var e in extras)
            {
                e.list.Add(e.field);
                chart.GetDB().ExecuteCommand("ALTER TABLE " + e.table + " ADD COLUMN " + e.field + " TEXT");
            }
            try
            {
                Flow flow = Sample("5", "Leave");
                foreach (string v in new[] { "1'", "2" })
                {
                    flow["note"] = "n" + v;
                    flow.FindNode("1")["memo"] = "m" + v;
                    flow.FindNode("3")["rule"] = "r" + v;
                    flow.lstAction.ForEach(a => a["tag"] = "t" + v);
                    chart.SaveFlow(flow);
                    flow = chart.LoadFlow("5", null);
                    Assert.Equal(new[] { "n", "m", "r", "t" }.Select(x => x + v), new[] { flow["note"], flow.FindNode("1")["memo"], flow.FindNode("3")["rule"], flow.lstAction[1]["tag"] });
                }
            }
            finally
            {
                foreach (var e in extras)
                    e.list.Remove(e.field);
            }
        }

        [Fact]
        public void DeleteFlowClearsEveryTableOfThatFlowOnly()
        {
            ChartDB chart = NewChart();
            chart.SaveFlow(Sample("5", "Leave"));
            chart.SaveFlow(Sample("6", "Travel"));
            string[] tables = { "tbItemPriv", "tbItemFlow", "tbItemAppraise", "tbItemInfo", "tbFlowExceptEval", "tbNodeInfo", "tbPrivBit" };
            foreach (string id in new[] { "5", "6" })
                chart.GetDB().ExecuteCommand(string.Concat(tables.Select(t => "INSERT INTO " + t + " (flowid) VALUES (" + id + ");"))
                    + "INSERT INTO tbItemHis VALUES (" + id + "0, " + id + ");INSERT INTO tbItemWatch VALUES (" + id + "0)");

            chart.DeleteFlow("5");

            foreach (string table in tables.Concat(new[] { "tbItemHis", "tbAction", "tbNodePriv", "tbNode2", "tbNode1", "tbNode", "tbFlowCfg", "tbFlow" }))
            {
                Assert.Equal(0, Count(chart, "SELECT COUNT(*) FROM " + table + " WHERE flowid=5"));
                Assert.NotEqual(0, Count(chart, "SELECT COUNT(*) FROM " + table + " WHERE flowid=6"));
            }
            Assert.Equal(60, Count(chart, "SELECT hisid FROM tbItemWatch"));
            Assert.Equal(2, chart.LoadFlow("6", null).lstAction.Count);
        }

        [Fact]
        public void FlowListShowsSavedFlowsAndQuotedNames()
        {
            ChartDB chart = NewChart();
            chart.SaveFlow(Sample("5", "Bob's 'leave'"));
            chart.SaveFlow(Sample("6", "Travel"));
            List<string> names = new List<string>();
            using (IDataReader idr = chart.GetFlowListReader())
                while (idr.Read())
                    names.Add(idr["flowid"] + "=" + idr["flowname"]);
            Assert.Equal(new[] { "5=Bob's 'leave'", "6=Travel" }, names);
            Assert.Equal("Bob's 'leave'", chart.LoadFlow("5", null).Name);
        }

        [Fact]
        public void AFailedSaveLeavesNoPartOfIt()
        {
            ChartDB chart = NewChart();
            chart.SaveFlow(Sample("5", "Leave"));
            Flow twin = Sample("6", "Twin");
            twin.Nodes.Add(new GeneralNode { ID = "1" });
            Assert.ThrowsAny<Exception>(() => chart.SaveFlow(twin));
            Assert.Equal(0, Count(chart, "SELECT COUNT(*) FROM tbFlow WHERE flowid=6") + Count(chart, "SELECT COUNT(*) FROM tbNode WHERE flowid=6"));
            Assert.Equal(3, chart.LoadFlow("5", null).Nodes.Count);
        }
    }
}
