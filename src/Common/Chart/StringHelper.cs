using System.Collections.Generic;

namespace GudUsing
{
    /// <summary>
    /// 字符串的常用处理
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// 用分隔符把各项连成一个字符串
        /// </summary>
        /// <param name="lstItem">各项</param>
        /// <param name="strSeparator">分隔符</param>
        public static string LinkArray(IList<string> lstItem, string strSeparator)
        {
            return string.Join(strSeparator, lstItem);
        }
    }
}
