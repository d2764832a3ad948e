using System;

namespace GudUsing.Fill
{
    /// <summary>
    /// 填写对象: Content.fillCell 通过它读写一个工作簿. 行、列、工作表 s 都按填写对象的编号(行列从 1 开始).
    /// </summary>
    public abstract class Filler
    {
        /// <summary>当前工作表</summary>
        public abstract int getCurSheet();
        /// <summary>名为 sheetname 的工作表的序号</summary>
        public abstract int getSheetIndex(string sheetname);
        /// <summary>工作表的列数加一</summary>
        public abstract int getCols(int s);
        /// <summary>工作表的行数加一</summary>
        public abstract int getRows(int s);
        /// <summary>在 colinsert 列前插入 insertcols 列</summary>
        public abstract void insertCol(int colinsert, int insertcols, int s);
        /// <summary>在 rowinsert 行前插入 insertrows 行</summary>
        public abstract void insertRow(int rowinsert, int insertrows, int s);
        /// <summary>重算工作表</summary>
        public abstract void calculateSheet(int s);
        /// <summary>删除从 colStart 起的 colCount 列</summary>
        public abstract void deleteCol(int colStart, int colCount, int s);
        /// <summary>单元格的公式</summary>
        public abstract string getFormula(int c, int r, int s);
        /// <summary>单元格的文字</summary>
        public abstract string getCellString(int c, int r, int s);
        /// <summary>写单元格的文字</summary>
        public abstract void setCellString(int c, int r, int s, string str);
        /// <summary>把单元格设为下拉列表</summary>
        public abstract void setDroplistCell(int c, int r, int s, object list, object option);
        /// <summary>单元格所在合并区域的最后一列</summary>
        public abstract int getMergeEndCol(int c, int r, int s);
        /// <summary>单元格所在合并区域的最后一行</summary>
        public abstract int getMergeEndRow(int c, int r, int s);
        /// <summary>合并区域</summary>
        public abstract void mergeCells(int c0, int r0, int c1, int r1, int s);
        /// <summary>单元格的格式</summary>
        public abstract object getCellFormat(int c, int r, int s);
        /// <summary>设置单元格的格式</summary>
        public abstract void setCellFormat(int c, int r, int s, object format);
        /// <summary>列宽</summary>
        public abstract int getColWidth(int c, int s);
        /// <summary>设置列宽</summary>
        public abstract void setColWidth(int w, int c, int s);
        /// <summary>行高</summary>
        public abstract int getRowHeight(int r, int s);
        /// <summary>设置行高</summary>
        public abstract void setRowHeight(int h, int r, int s);
        /// <summary>把列宽换算成 splitLines 所用的宽度(字符数)</summary>
        public abstract int changeWidth(int w);
        /// <summary>填写字段的一格之前调用; 可改写要写入的值 v. 返回 true 时这一格已由填写对象写好, 不再写入 v</summary>
        public abstract bool fillCell(Field field, int c, int r, int s, ref string v);
        /// <summary>开始填写工作表时调用</summary>
        public abstract void ready(Content content, Template template, int s);
        /// <summary>插入行列之后、写入各字段之前调用</summary>
        public abstract void dealWithFields(Content content, Template template, int s);
        /// <summary>填写完工作表时调用</summary>
        public abstract void finish(Content content, Template template, int s);
        /// <summary>把 sr 行的公式带到新插入的 er 行</summary>
        public abstract void addFormula(int s, int sr, int er);
        /// <summary>把 (c1,r1)-(c2,r2) 区域复制到以 (c0,r0) 为左上角的地方</summary>
        public abstract void copy(int s, int c1, int r1, int c2, int r2, int c0, int r0);

        /// <summary>
        /// 自动换行: 把 text 按其中的换行及每行至多 width 个字符(width&lt;=0 时不限)分成多行加入 result,
        /// 至多 items 行(items&lt;0 时不限), 返回放不下的余下文字(全放下时为空串).
        /// 这里按字符数计宽, 不用 (c,r,s) 处单元格的格式.
        /// </summary>
        public string splitLines(JsObject<String> result, int c, int r, int s, int width, string text, int items)
        {
            string rest = text.Replace("\r\n", "\n");
            while (rest.Length > 0 && items != 0)
            {
                int n = rest.IndexOf('\n');
                if (n < 0) n = rest.Length;
                if (width > 0 && n > width) n = width;
                result.push(rest.Substring(0, n));
                rest = rest.Substring(n);
                if (rest.StartsWith("\n")) rest = rest.Substring(1);
                items--;
            }
            return rest;
        }
    }
}
