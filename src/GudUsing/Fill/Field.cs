using System;
using System.Collections.Generic;

namespace GudUsing.Fill
{
    /// <summary>
    /// 模板中的一个字段(写法见 Template): 它的区域, 选项, 和 Content 给它的值.
    /// 每个值是一项; 自动换行或与同组字段对齐后一项可有多行, 每行占一格.
    /// </summary>
    public class Field
    {
        public string _name = "";
        /// <summary>类型, 文字字段为空串</summary>
        public string _type = "";
        /// <summary>类型所引用的字段</summary>
        public string[] _style = { "" };
        public string _group = "";
        public string _block = "";
        public string _pblock = "";
        /// <summary>值为空时写的文字</summary>
        public string _formatNULL = "";
        /// <summary>值, Content 没有给出时为 null</summary>
        public JsObject<String> _value = null;
        /// <summary>block 复制的每一份各有几个值</summary>
        public JsObject<int> _rrs = JsObject<int>.Array();
        public JsObject<Rect> _rects = JsObject<Rect>.Array();
        public bool _isMore = false;
        public int _vLength = 0;
        /// <summary>有别的字段把区域并给了它</summary>
        public bool _isJoint = false;
        internal List<string> _flags = new List<string>();

        /// <summary>向右排</summary>
        public bool isH() { return this.isVInc(); }
        public bool isAutoCr() { return this._flags.Contains("cr"); }
        /// <summary>值多时向下插行</summary>
        public bool isInc() { return this._flags.Contains("down"); }
        /// <summary>值多时向右插列</summary>
        public bool isVInc() { return this._flags.Contains("across"); }
        public bool isVGroup() { return this._flags.Contains("vgroup"); }
        public bool isInsertByWhole() { return this._flags.Contains("whole"); }

        public Rect getLastRect()
        {
            return this._rects[this._rects.length - 1];
        }

        /// <summary>使 text 成为数组: 单值变成只有它一项的数组</summary>
        public JsObject<String> getRealArray(JsObject<String> text)
        {
            if (!text.IsArray()) text.m_list = new List<JsObject<String>> { new JsObject<String>(text.Value) };
            return text;
        }

        /// <summary>超出区域的行数: which&lt;0 时全部值对全部区域, 否则 block 第 which 份的值对第 which 个区域</summary>
        public int getExtraItemCount(int which)
        {
            if (which >= 0)
                return this.CountLines(this.GroupStart(which), this.GroupStart(which + 1)) - this._rects[which].getFillItems();
            int nRoom = 0;
            for (int k = 0; k < this._rects.length; k++) nRoom += this._rects[k].getFillItems();
            return this.CountLines(0, this._value.length) - nRoom;
        }

        /// <summary>把值写入各区域; 没有值且不 defaultempty 时不动</summary>
        public void fillCell(Filler fillobj, int s, bool defaultempty)
        {
            if (this._value.length == 0 && !defaultempty) return;
            foreach (int[] slot in this.GetSlots())
            {
                string v = "";
                if (slot[2] >= 0)
                {
                    JsObject<String> item = this._value.At(slot[2]);
                    v = !item.IsArray() ? item.Value : slot[3] < item.length ? item[slot[3]] : "";
                }
                if (string.IsNullOrEmpty(v)) v = this._formatNULL;
                if (!fillobj.fillCell(this, slot[0], slot[1], s, ref v)) fillobj.setCellString(slot[0], slot[1], s, v);
            }
        }

        /// <summary>不自动换行的字段, 一项占了同一列的多格(同组字段换了行)时合并这些格</summary>
        public void mergeCell(Filler fillobj, int s, Template template)
        {
            if (this.isAutoCr() || this._value == null) return;
            List<int[]> slots = this.GetSlots();
            for (int i = 0; i < slots.Count; i++)
            {
                int j = i;
                while (slots[i][2] >= 0 && j + 1 < slots.Count && slots[j + 1][2] == slots[i][2]
                       && slots[j + 1][4] == slots[i][4] && slots[j + 1][0] == slots[i][0]) j++;
                Rect rect = this._rects[slots[i][4]];
                if (j > i) fillobj.mergeCells(slots[i][0], slots[i][1], slots[j][0] + rect.cm - 1, slots[j][1] + rect.rm - 1, s);
                i = j;
            }
        }

        // 各区域的每一格: {列, 行, 值的序号(没有时 -1), 值中的行, 区域序号}. block 的每一份只放自己那一组值
        private List<int[]> GetSlots()
        {
            List<int[]> slots = new List<int[]>();
            bool bByGroup = this._block != "" && this._rrs.length > 0;
            int v = 0, nLine = 0, nEnd = this._value.length;
            for (int k = 0; k < this._rects.length; k++)
            {
                if (bByGroup)
                {
                    v = this.GroupStart(k);
                    nEnd = Math.Min(this._value.length, this.GroupStart(k + 1));
                    nLine = 0;
                }
                Rect rect = this._rects[k];
                for (int r = rect.r0; r <= rect.r1; r += rect.rm)
                {
                    for (int c = rect.c0; c <= rect.c1; c += rect.cm)
                    {
                        slots.Add(new int[] { c, r, v < nEnd ? v : -1, nLine, k });
                        if (v < nEnd && ++nLine >= this._value.At(v).length) { v++; nLine = 0; }
                    }
                }
            }
            return slots;
        }

        // block 第 k 份的第一个值的序号
        private int GroupStart(int k)
        {
            int n = 0;
            for (int i = 0; i < k && i < this._rrs.length; i++) n += this._rrs[i];
            return n;
        }

        private int CountLines(int first, int end)
        {
            int n = 0;
            for (int i = first; i < end && i < this._value.length; i++) n += this._value.At(i).length;
            return n;
        }
    }
}
