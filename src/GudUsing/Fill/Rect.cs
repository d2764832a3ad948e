using System;

namespace GudUsing.Fill
{
    /// <summary>
    /// 字段在工作表上占的区域(行列从 1 开始, 含两端). 每一项占 rm 行 cm 列.
    /// </summary>
    public class Rect
    {
        public int r0, r1, c0, c1;
        public int rm = 1, cm = 1;

        /// <summary>区域能放下的项数</summary>
        public int getFillItems()
        {
            return ((this.r1 - this.r0) / this.rm + 1) * ((this.c1 - this.c0) / this.cm + 1);
        }
    }
}
