using System;
using System.Collections.Generic;

namespace GudUsing.Fill
{
    /// <summary>
    /// Content 所用的数组操作和区域移动.
    /// </summary>
    public abstract class FillBase
    {
        /// <summary>深复制数组</summary>
        protected JsObject<T> FT_ArrayClone<T>(JsObject<T> arr)
        {
            if (!arr.IsArray()) return new JsObject<T>(arr.Value);
            JsObject<T> copy = JsObject<T>.Array();
            for (int i = 0; i < arr.length; i++) copy.push(FT_ArrayClone(arr.At(i)));
            return copy;
        }

        /// <summary>用 fill 把 arr 补足 n 项; 单值先变成只有它一项的数组</summary>
        protected void FT_ArrayResize<T>(JsObject<T> arr, int n, T fill)
        {
            if (arr.length >= n) return;
            if (!arr.IsArray()) arr.m_list = new List<JsObject<T>> { new JsObject<T>(arr.Value) };
            while (arr.length < n) arr.push(fill);
        }

        /// <summary>用空数组把 arr 补足 n 项</summary>
        protected void FT_ArrayResizeToArray<T>(JsObject<T> arr, int n)
        {
            while (arr.length < n) arr.push(JsObject<T>.Array());
        }

        /// <summary>
        /// 在 row 行前插入了 n 行: 其下的区域下移; 跨过插入处的区域, 以及 fields 中字段紧接在插入处之上的区域(grow 时)
        /// 长入新行. 区域按位置判断, which 和 blocks 不需要再看.
        /// </summary>
        protected void FT_NotifyInsertRow(Filler fillobj, Template template, int row, int n, JsObject<Field> fields,
                                          int s, int which, bool grow, JsObject<Field> blocks)
        {
            for (int i = 0; i < template.getFieldCount(); i++)
            {
                Field field = template.field(i);
                bool mine = grow && fields != null && FT_Contains(fields, field);
                for (int k = 0; k < field._rects.length; k++)
                {
                    Rect rect = field._rects[k];
                    if (rect.r0 >= row) { rect.r0 += n; rect.r1 += n; }
                    else if (rect.r1 >= row || mine && rect.r1 + rect.rm >= row) rect.r1 += n;
                }
            }
        }

        /// <summary>在 col 列前插入了 n 列: 同 FT_NotifyInsertRow, 按列</summary>
        protected void FT_NotifyInsertCol(Filler fillobj, Template template, int col, int n, JsObject<Field> fields,
                                          int s, int which, bool grow, JsObject<Field> blocks)
        {
            for (int i = 0; i < template.getFieldCount(); i++)
            {
                Field field = template.field(i);
                bool mine = grow && fields != null && FT_Contains(fields, field);
                for (int k = 0; k < field._rects.length; k++)
                {
                    Rect rect = field._rects[k];
                    if (rect.c0 >= col) { rect.c0 += n; rect.c1 += n; }
                    else if (rect.c1 >= col || mine && rect.c1 + rect.cm >= col) rect.c1 += n;
                }
            }
        }

        /// <summary>把 groups 中所有字段的区域的上下边界行并入 border</summary>
        protected void FT_GetBorderRow(JsObject<Field> groups, C_Border border)
        {
            foreach (Field field in FT_Fields(groups))
                for (int k = 0; k < field._rects.length; k++)
                    border.mergeBorder(field._rects[k].r1, field._rects[k].r0);
        }

        /// <summary>block 复制了一份到下方 offset 行处: 给 groups 中每个字段加上其第一个区域下移 offset 行的区域</summary>
        protected void FT_AppendOffset(JsObject<Field> groups, int offset)
        {
            foreach (Field field in FT_Fields(groups))
            {
                Rect r = field._rects[0];
                field._rects.push(new Rect { r0 = r.r0 + offset, r1 = r.r1 + offset, c0 = r.c0, c1 = r.c1, rm = r.rm, cm = r.cm });
            }
        }

        private static bool FT_Contains(JsObject<Field> tree, Field field)
        {
            return FT_Fields(tree).Contains(field);
        }

        private static List<Field> FT_Fields(JsObject<Field> tree)
        {
            List<Field> list = new List<Field>();
            if (!tree.IsArray()) list.Add(tree.Value);
            else for (int i = 0; i < tree.length; i++) list.AddRange(FT_Fields(tree.At(i)));
            return list;
        }
    }
}
