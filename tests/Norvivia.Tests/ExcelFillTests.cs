using System;
using System.IO;
using GudUsing.Fill;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Norvivia.Tests
{
    public class ExcelFillTests
    {
        // A sheet whose rows are given as cells separated by ';'
        static ISheet Sheet(IWorkbook wb, string name, params string[] rows)
        {
            ISheet sh = wb.CreateSheet(name);
            for (int r = 0; r < rows.Length; r++)
            {
                string[] cells = rows[r].Split(';');
                IRow row = sh.CreateRow(r);
                for (int c = 0; c < cells.Length; c++) row.CreateCell(c).SetCellValue(cells[c]);
            }
            return sh;
        }

        static HSSFWorkbook Fill(IWorkbook template, Content content)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            using (FileStream fs = File.Create(path)) template.Write(fs);
            try { return ExcelFiller.FillExcel(path, content); }
            finally { File.Delete(path); }
        }

        static string Cell(IWorkbook wb, int s, int c, int r)
        {
            return new ExcelFiller(wb).getCellString(c, r, s);
        }

        static string Column(IWorkbook wb, int s, int c, int r0, int r1)
        {
            string text = "";
            for (int r = r0; r <= r1; r++) text += Cell(wb, s, c, r) + ",";
            return text;
        }

        [Fact]
        public void ListFieldGrowsDownUnderItsTemplateRow()
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sh = Sheet(wb, "a", "{title};Head", "{item|down};-", "End;{foot}");
            sh.GetRow(1).Height = 600;
            ICellStyle style = wb.CreateCellStyle();
            style.FillForegroundColor = IndexedColors.Yellow.Index;
            sh.GetRow(1).GetCell(0).CellStyle = style;
            Content content = new Content();
            content.Add("title", "Report");
            content.Add("item", new[] { "a", "b", "c" });
            content.Add("foot", "F");
            HSSFWorkbook book = Fill(wb, content);
            Assert.Equal("Report", Cell(book, 0, 1, 1));
            Assert.Equal("a,b,c,End,", Column(book, 0, 1, 2, 5));
            Assert.Equal("-,-,-,F,", Column(book, 0, 2, 2, 5));
            ISheet result = book.GetSheetAt(0);
            Assert.Equal(600, result.GetRow(3).Height);
            Assert.Equal(IndexedColors.Yellow.Index, result.GetRow(3).GetCell(0).CellStyle.FillForegroundColor);
        }

        [Fact]
        public void FieldsOfOneGroupGrowTogether()
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            Sheet(wb, "a", "{name|group=t|down};{qty|group=t|empty=0}", "Sum;x");
            Content content = new Content();
            content.Add("name", new[] { "a", "b", "c" });
            content.Add("qty", new object[] { 1, 2 });
            HSSFWorkbook book = Fill(wb, content);
            Assert.Equal("a,b,c,Sum,", Column(book, 0, 1, 1, 4));
            Assert.Equal("1,2,0,x,", Column(book, 0, 2, 1, 4));
        }

        [Fact]
        public void EverySheetIsFilled()
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            Sheet(wb, "a", "{x}");
            Sheet(wb, "b", "{y|down};{x}", "end;");
            Content content = new Content();
            content.Add("x", "X");
            content.Add("y", new[] { "1", "2" });
            HSSFWorkbook book = Fill(wb, content);
            Assert.Equal("X", Cell(book, 0, 1, 1));
            Assert.Equal("1,2,end,", Column(book, 1, 1, 1, 3));
            Assert.Equal("X", Cell(book, 1, 2, 1));
        }

        [Fact]
        public void CellsReadMergeAndUnknownFieldsAreIgnored()
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            IRow row = wb.CreateSheet("a").CreateRow(0);
            row.CreateCell(0, CellType.Blank);
            row.CreateCell(1).SetCellValue(3.5);
            row.CreateCell(2).SetCellFormula("1+2");
            row.CreateCell(3).SetCellFormula("\"a\"&\"b\"");
            row.CreateCell(5).SetCellValue(true);
            row.CreateCell(6).SetCellErrorValue(FormulaError.DIV0.Code);
            row.CreateCell(7).SetCellFormula("1>0");
            row.CreateCell(8).SetCellFormula("1/0");
            HSSFFormulaEvaluator.EvaluateAllFormulaCells(wb);
            ExcelFiller filler = new ExcelFiller(wb);
            string[] expect = { "", 3.5.ToString(), "3", "ab", "", "True", "#DIV/0!", "True", "#DIV/0!" };
            for (int c = 1; c <= 9; c++) Assert.Equal(expect[c - 1], filler.getCellString(c, 1, 0));
            Assert.Equal("", filler.getCellString(1, 9, 0));
            filler.mergeCells(1, 2, 2, 3, 0);
            Assert.Equal("A2:B3", wb.GetSheetAt(0).GetMergedRegion(0).FormatAsString());

            HSSFWorkbook template = new HSSFWorkbook();
            Sheet(template, "a", "{a};{b}");
            Content content = new Content();
            content.Add("nowhere", "x");
            content.Add("a", "1");
            HSSFWorkbook book = Fill(template, content);
            Assert.Equal("1,,", Cell(book, 0, 1, 1) + "," + Cell(book, 0, 2, 1) + ",");

            HSSFWorkbook noFirstRow = new HSSFWorkbook();
            noFirstRow.CreateSheet("a").CreateRow(1).CreateCell(2).SetCellValue("{a}");
            Assert.Equal("1", Cell(Fill(noFirstRow, content), 0, 3, 2));
        }
    

        [Fact]
        public void AutoLineBreakAddsRowsAndMergesTheGroupsOtherCells()
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            Sheet(wb, "a", "{name|group=t|down};{memo|group=t|cr|empty=-}", "Total;{missing}");
            Content content = new Content();
            content.Add("name", new[] { "Ann", "Bob", "Cid" });
            content.Add("memo", new[] { "one", "two\nlines", null });
            HSSFWorkbook book = Fill(wb, content);
            Assert.Equal("Ann,Bob,,Cid,Total,", Column(book, 0, 1, 1, 5));
            Assert.Equal("one,two,lines,-,,", Column(book, 0, 2, 1, 5));
            ISheet sh = book.GetSheetAt(0);
            Assert.Equal(1, sh.NumMergedRegions);
            Assert.Equal("A2:A3", sh.GetMergedRegion(0).FormatAsString());
        }

        [Fact]
        public void BlockIsCopiedForEachValueAndHoldsItsOwnRows()
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            Sheet(wb, "a", "Card", "{who|block=b}", "{what|block=b|down}", "end");
            Content content = new Content();
            content.Add("who", new[] { "A", "B" });
            content.Add("what", new[] { "a1", "a2", "b1" }, new System.Collections.Generic.List<int> { 2, 1 });
            HSSFWorkbook book = Fill(wb, content);
            Assert.Equal("Card,A,a1,a2,B,b1,end,", Column(book, 0, 1, 1, 7));
        }
    }
}
