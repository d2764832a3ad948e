using System;
using System.Globalization;

namespace Linger.Common
{
    public class Timer
    {
        /// <summary>
        /// 标准的时间格式 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string getStandardDT(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
