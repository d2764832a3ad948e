using System;
using System.Text;

namespace MrraJ0V3w4e
{
    public static class NativeLoader
    {
        /// <summary>
        /// 还原以base64保存的UTF-16LE字符串
        /// </summary>
        public static string DecodeBase64Unicode(string text)
        {
            return Encoding.Unicode.GetString(Convert.FromBase64String(text));
        }
    }
}
