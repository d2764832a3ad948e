/*
 * Adapts an NPOI workbook to the Filler operations used by Content, converting its 1-based row and
 * column numbers to NPOI's 0-based indexes. Several operations do nothing here: column insertion,
 * column widths, formulas, merge queries and the ready/finish hooks. Templates that rely on them
 * get no effect in Excel. Colour field types restyle cells with cached cloned styles, whose colour
 * indexes are offset by 32, the same offset SetFillColor uses for palette entries. FillExcel opens
 * a template file and runs Content.fillCell on each sheet in turn.
 */
using System;
using MrraJ0V3w4e;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using GudUsing.Fill;

namespace GudUsing.Fill{
	public class ExcelFiller : GudUsing.Fill.Filler{
        protected IWorkbook wb = null;
        /// <summary>
        /// Sheet index passed to Content as s; set it with setCurSheet before each fillCell.
        /// </summary>
        protected int nCurSheet = 0;
        public ExcelFiller(IWorkbook workbook) {
            this.wb = workbook;
        }
        protected IRow GetRow(int r, int s) {
            return wb.GetSheetAt(s).GetRow(r - 1);
        }
        /// <summary>
        /// Returns null when the row or cell was never created, so every setter below silently
        /// skips such cells instead of creating them.
        /// </summary>
        protected ICell GetCell(int c, int r, int s) {
            ISheet sh = wb.GetSheetAt(s);
            IRow row = sh.GetRow(r - 1);
            if (row == null) return null;
            return row.GetCell(c-1);
        }

        public void setCurSheet(int s) {
            this.nCurSheet = s;
        }
        public override int getCurSheet() {
            return this.nCurSheet;
        }

        public override int getSheetIndex(string sheetname) {
            return this.wb.GetSheetIndex(sheetname);
        }

        /// <summary>
        /// LastCellNum is one past the last 0-based cell index, so adding 1 gives the first 1-based
        /// column past the data. Example: last cell in column C (index 2) gives LastCellNum 3,
        /// which returns 4.
        /// </summary>
        public override int getCols(int s) {
            int nCols = 0;
            foreach (IRow row in this.wb.GetSheetAt(s)) nCols = Math.Max(nCols, (int)row.LastCellNum);
            return nCols + 1;
        }

        /// <summary>
        /// LastRowNum is the last 0-based row index, so adding 2 gives the 1-based row after the
        /// data. Example: last row index 9 returns 11.
        /// </summary>
        public override int getRows(int s) {
            return this.wb.GetSheetAt(s).LastRowNum + 2;
        }

        /// <summary>
        /// No-op, so column growth from PreparePage, _fmtUGroup and _fmtRepeatRows changes nothing
        /// in Excel output.
        /// </summary>
        public override void insertCol(int colinsert, int insertcols, int s) {
        }

        /// <summary>
        /// Offset added to caller colour numbers both in styles and in SetFillColor's palette,
        /// keeping the two in step.
        /// </summary>
        private const short p_idx_next=32;
        /// <summary>
        /// Each pass copies the row just above the insertion point (0-based rowinsert-2) onto
        /// rowinsert-1, and NPOI's CopyRow shifts the occupied rows down. Example: insertRow(8, 2)
        /// yields two copies of row 7 at rows 8 and 9.
        /// </summary>
        public override void insertRow(int rowinsert, int insertrows, int s) {
            ISheet sh = this.wb.GetSheetAt(s);
            for (int i=0;i<insertrows;i++) {
                sh.CopyRow(rowinsert - 2, rowinsert - 1);
            }
        }

        public override void calculateSheet(int s) {
        }
        public override void deleteCol(int colStart,int colCount, int s){
        }
        public override string getFormula(int c, int r, int s) {
            return "";
        }

        /// <summary>
        /// Numeric cells whose data format ends with a particular marker use a special .NET format
        /// string; formula cells are read by their cached result type, not recalculated.
        /// </summary>
        public override string getCellString(int c, int r, int s) {
            ICell cell = this.GetCell(c, r, s);
            if (cell == null) return string.Empty;
            switch (cell.CellType) {
                case CellType.Blank:
                    return string.Empty;//因为有时空白单元格不需要填充所以未作判断如果以后需要
                    //使空白单元格出现固定标识可在此加入,下同。
                case CellType.Numeric:
                    if(cell.CellStyle.GetDataFormatString().EndsWith(NativeLoader.DecodeBase64Unicode("JQA="))){
                        return cell.NumericCellValue.ToString(NativeLoader.DecodeBase64Unicode("UAA="));
                    }
                    return cell.NumericCellValue.ToString();
                case CellType.Formula:
                    if(cell.CachedFormulaResultType == CellType.String)return cell.StringCellValue;
                    if(cell.CachedFormulaResultType == CellType.Boolean)return cell.BooleanCellValue.ToString();
                    if(cell.CachedFormulaResultType == CellType.Error)return FormulaError.ForInt(cell.ErrorCellValue).String;
                    return cell.NumericCellValue.ToString();
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                case CellType.Error:
                    return FormulaError.ForInt(cell.ErrorCellValue).String;
                default:
                    return cell.StringCellValue;
            }
        }
        public override void setCellString(int c, int r, int s, string str) {
            ICell cell = this.GetCell(c, r, s);
            if (cell != null) cell.SetCellValue(str);
        }
        public override void setDroplistCell(int c, int r, int s, object list, object option) {
        }

        /// <summary>
        /// Reports every cell as unmerged by returning the cell itself.
        /// </summary>
        public override int getMergeEndCol(int c, int r, int s){
			return c;
		}
			
        public override int getMergeEndRow(int c, int r, int s){
			return r;
		}
			
		/// <summary>
		/// Converts the 1-based inclusive corners to NPOI's 0-based inclusive range.
		/// </summary>
		public override void mergeCells(int c0,int r0,int c1,int r1,int s){
            CellRangeAddress region = new CellRangeAddress( r0-1,r1-1, c0-1, c1-1);
            wb.GetSheetAt(s).AddMergedRegion(region);
		}
			
		/// <summary>
		/// The format object is the cell's ICellStyle; setCellFormat ignores a null format or
		/// missing cell.
		/// </summary>
		public override object getCellFormat(int c, int r, int s){
			ICell cell = this.GetCell(c,r,s);
			if(cell == null) return null;
			return cell.CellStyle;
		}

		public override void setCellFormat(int c, int r, int s, object format){
            if (format == null) return;
            ICell cell = this.GetCell(c, r, s);
            if (cell == null) return;
			cell.CellStyle = (ICellStyle)format;
		}
			
        public override int  getColWidth(int c,int s){
			return 0;
		}
			
        public override void setColWidth(int w, int c, int s){
		}
			
        /// <summary>
        /// Reads the row directly, so the row must exist.
        /// </summary>
        public override int  getRowHeight(int r,int s){
            return this.wb.GetSheetAt(s).GetRow(r - 1).Height;
		}
			
        public override void setRowHeight(int h, int r, int s){
            this.wb.GetSheetAt(s).GetRow(r - 1).Height = (short)h;
		}
			
        public override int changeWidth(int w){
			return w;
		}
        /// <summary>
        /// Cache keyed by kind, original style index and colour, so each combination creates one
        /// workbook style that is reused for every later cell.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, ICellStyle> colorStyles = new System.Collections.Generic.Dictionary<string, ICellStyle>();
        /// <summary>
        /// idx must parse as a short, or null is returned and the cell keeps its style. The font
        /// and style are cloned from the original, then recoloured with index 32+idx. Example: idx
        /// "3" on style 12 caches key "font12,3" with colour 35.
        /// </summary>
        private ICellStyle setColorFontStyle(ICellStyle oldStyle, string idx) {
            short shColor;
            if (short.TryParse(idx, out shColor)) {
                string key = "font" + (oldStyle == null ? -1 : oldStyle.Index) + "," + shColor;
                if (colorStyles.ContainsKey(key)) return colorStyles[key];
                IFont font = this.wb.CreateFont();
                if (oldStyle != null) { font.CloneStyleFrom(oldStyle.GetFont(this.wb)); ICellStyle copy = this.wb.CreateCellStyle(); copy.CloneStyleFrom(oldStyle); oldStyle = copy; }
                if (oldStyle == null) oldStyle = this.wb.CreateCellStyle();
                font.Color = (short)(p_idx_next + shColor);
                oldStyle.SetFont(font);
                colorStyles[key] = oldStyle;
                return oldStyle;
            }else
                return null;
        }//end setColorFontStyle
        /// <summary>
        /// Same scheme as setColorFontStyle, but sets a solid fill of colour 32+idx instead of the
        /// font colour.
        /// </summary>
        private ICellStyle setColorFillStyle(ICellStyle oldStyle, string idx) {
            short shColor;
            if (short.TryParse(idx, out shColor)) {
                string key = "fill" + (oldStyle == null ? -1 : oldStyle.Index) + "," + shColor;
                if (colorStyles.ContainsKey(key)) return colorStyles[key];
                if (oldStyle != null) { ICellStyle copy = this.wb.CreateCellStyle(); copy.CloneStyleFrom(oldStyle); oldStyle = copy; }
                if (oldStyle == null) oldStyle = this.wb.CreateCellStyle();
                oldStyle.FillForegroundColor = (short)(p_idx_next+shColor);
                oldStyle.FillPattern = FillPattern.SolidForeground;
                colorStyles[key] = oldStyle;
                return oldStyle;
            } else
                return null;
        } // end of setColorFillStyle

        private void setColorFont(int c, int r, int s, string idx) {
            ICell cell = this.GetCell(c, r, s);
            if(cell==null)return;
            ICellStyle newStyle = this.setColorFontStyle(cell.CellStyle, idx);
            if (newStyle != null)
                cell.CellStyle = newStyle;
        }
        private void setColorFill(int c, int r, int s, string idx) {
            ICell cell = this.GetCell(c, r, s);
            if (cell == null) return;
            ICellStyle newStyle = this.setColorFillStyle(cell.CellStyle, idx);
            if (newStyle != null)
                cell.CellStyle = newStyle;
        }
        /// <summary>
        /// Applies the colour to every existing cell of the row; the row must exist.
        /// </summary>
        private void setColorFontByRow(int r, int s, string idx) {
            IRow row = this.GetRow(r,s);
            for (int i = 0; i < row.Cells.Count;i++ ) {
                ICell cell = row.Cells[i];
                ICellStyle newStyle = this.setColorFontStyle(cell.CellStyle, idx);
                if (newStyle != null)
                    cell.CellStyle = newStyle;
            }
        }
        private void setColorFillByRow(int r, int s, string idx) {
            IRow row = this.GetRow(r,s);
            for (int i = 0; i < row.Cells.Count; i++) {
                ICell cell = row.Cells[i];
                ICellStyle newStyle = this.setColorFillStyle(cell.CellStyle, idx);
                if (newStyle != null)
                    cell.CellStyle = newStyle;
            }
        }

        /// <summary>
        /// The four colour field types use v as a colour number to restyle the cell or its whole
        /// row, then clear v. Every other type is left untouched, and false is returned in all
        /// cases.
        /// </summary>
        public override bool fillCell(Field field, int c, int r, int s, ref string v) {
            string type = field._type;
            if (type == NativeLoader.DecodeBase64Unicode("QwBMAFIA")) {
                this.setColorFont(c, r, s, v); v = "";
            } else if (type == NativeLoader.DecodeBase64Unicode("QgBLAEMATABSAA==")) {
                this.setColorFill(c, r, s, v); v = "";
            } else if (type == NativeLoader.DecodeBase64Unicode("UgBPAFcAQwBMAFIA")) {
                this.setColorFontByRow(r, s, v); v = "";
            } else if (type == NativeLoader.DecodeBase64Unicode("UgBPAFcAQgBLAEMATABSAA==")) {
                this.setColorFillByRow(r, s, v); v = "";
            }
            return false;
        } // end of fillCell
		
        public override void ready(Content content, Template template,int s){}
        public override void dealWithFields(Content content, Template template, int s) { }
        public override void finish(Content content, Template template, int s) { }

        public override void addFormula(int s, int sr, int er) {
		}

        /// <summary>
        /// Copies text and style cell by cell from the rectangle (c1,r1)-(c2,r2) to the area
        /// starting at (c0,r0). Values travel through getCellString, so numbers arrive as strings,
        /// and only destination cells that already exist receive anything.
        /// </summary>
        public override void copy(int s, int c1, int r1, int c2, int r2, int c0, int r0) {
            ISheet sh = this.wb.GetSheetAt(s);
            for (int r = r1; r <= r2; r++) {
                for(int c=c1;c<=c2;c++){
                    this.setCellString(c0 + c - c1, r0 + r - r1, s, this.getCellString(c, r, s));
                    this.setCellFormat(c0 + c - c1, r0 + r - r1, s, this.getCellFormat(c, r, s));
                }
            }
        }
        /// <summary>
        /// Only HSSF workbooks have a custom palette; others are ignored. Palette slot idx+32 is
        /// the one a colour field value of idx refers to.
        /// </summary>
        public void SetFillColor(short idx, byte r, byte g, byte b) {
            HSSFWorkbook book = this.wb as HSSFWorkbook;
            if (book == null) return;
            HSSFPalette p= book.GetCustomPalette();
            p.SetColorAtIndex((short)(idx+p_idx_next), r,g,b);
        }
        /// <summary>
        /// Each sheet gets a fresh template loaded from itself, with page handling on. The same
        /// Content is reused, so its values go into matching fields on every sheet.
        /// </summary>
        public static HSSFWorkbook FillExcel(string strTemplateFile, GudUsing.Fill.Content content) {
            using (System.IO.FileStream fs = System.IO.File.OpenRead(strTemplateFile)) {
                HSSFWorkbook gbook = new HSSFWorkbook(fs);
                ExcelFiller filler = new ExcelFiller(gbook);
                for (int i = 0; i < gbook.NumberOfSheets; i++) {
                    filler.setCurSheet(i);
                    content.fillCell(filler,null,true);
                }
                return gbook;
            }
        }
    } // end of class
}
