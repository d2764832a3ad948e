using System;

namespace GudUsing.Fill
{
    /// <summary>
    /// 一组区域的上下边界行: Lower 是最小的行号, Upper 是最大的行号.
    /// </summary>
    public class C_Border
    {
        public int Upper = 0;
        public int Lower = int.MaxValue;

        /// <summary>把另一组区域的边界并入</summary>
        public void mergeBorder(int upper, int lower)
        {
            this.Upper = Math.Max(this.Upper, upper);
            this.Lower = Math.Min(this.Lower, lower);
        }
    }
}
