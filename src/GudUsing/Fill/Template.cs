using System;
using System.Collections.Generic;

namespace GudUsing.Fill
{
    /// <summary>
    /// 模板: 一个工作表中的字段. 字段是整个单元格的文字为 {名字|选项|选项...} 的格, 选项有
    /// 类型(Content 和 ExcelFiller 认得的类型, 有的写成 类型=引用的字段; 不写时为文字),
    /// group=组名, vgroup(同组字段上下逐行轮流), block=块名, pblock=所属的块, down(向下插行), across(向右插列),
    /// whole(多处的值平分到各处), cr(自动换行), empty=值为空时写的文字.
    /// 同名的多个格是同一字段的多个区域, 选项以第一个为准.
    /// </summary>
    public class Template
    {
        private List<Field> m_listFields = new List<Field>();
        /// <summary>内容中没有的字段是否清空</summary>
        public bool defaultempty = false;

        /// <summary>读取填写对象当前工作表中的字段</summary>
        public void load(Filler fillobj)
        {
            int s = fillobj.getCurSheet();
            for (int r = 1; r < fillobj.getRows(s); r++)
            {
                for (int c = 1; c < fillobj.getCols(s); c++)
                {
                    string strText = fillobj.getCellString(c, r, s).Trim();
                    if (strText.Length < 3 || !strText.StartsWith("{") || !strText.EndsWith("}")) continue;
                    string[] parts = strText.Substring(1, strText.Length - 2).Split('|');
                    int nIndex = this.getFieldIndex(parts[0].Trim());
                    Field field = nIndex < 0 ? ParseField(parts) : this.m_listFields[nIndex];
                    if (nIndex < 0) this.m_listFields.Add(field);
                    int c1 = fillobj.getMergeEndCol(c, r, s), r1 = fillobj.getMergeEndRow(c, r, s);
                    field._rects.push(new Rect { r0 = r, r1 = r1, c0 = c, c1 = c1, rm = r1 - r + 1, cm = c1 - c + 1 });
                }
            }
            // vgroup 的每一项占同组字段数那么多行
            foreach (Field field in this.m_listFields)
            {
                if (!field.isVGroup()) continue;
                int n = this.m_listFields.FindAll(f => f._group == field._group).Count;
                for (int k = 0; k < field._rects.length; k++) field._rects[k].rm = n;
            }
        }

        private static Field ParseField(string[] parts)
        {
            Field field = new Field();
            field._name = parts[0].Trim();
            for (int i = 1; i < parts.Length; i++)
            {
                string strPart = parts[i].Trim();
                int nEq = strPart.IndexOf('=');
                string strKey = nEq < 0 ? strPart : strPart.Substring(0, nEq);
                string strValue = nEq < 0 ? "" : strPart.Substring(nEq + 1);
                switch (strKey)
                {
                    case "group": field._group = strValue; break;
                    case "block": field._block = strValue; break;
                    case "pblock": field._pblock = strValue; break;
                    case "empty": field._formatNULL = strValue; break;
                    case "down": case "across": case "whole": case "cr": case "vgroup": field._flags.Add(strKey); break;
                    default: field._type = strKey; field._style = strValue.Split(','); break;
                }
            }
            return field;
        }

        /// <summary>名为 name 的字段的序号, 没有时为 -1</summary>
        public int getFieldIndex(string name)
        {
            return this.m_listFields.FindIndex(f => f._name == name);
        }

        /// <summary>第 i 个字段</summary>
        public Field field(int i)
        {
            return this.m_listFields[i];
        }

        /// <summary>字段数</summary>
        public int getFieldCount()
        {
            return this.m_listFields.Count;
        }
    }
}
