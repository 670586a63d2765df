using System;

namespace myClass
{
    /// <summary>
    /// 日期帮助类
    /// </summary>
    public class clsDateHelper
    {
        /// <summary>
        /// 两个时间之差，格式为 “N天 hh:mm:ss”
        /// </summary>
        public static string m_DateDiff(DateTime dtNow, DateTime dtStart)
        {
            TimeSpan _ts = dtNow - dtStart;
            return _ts.Days + "天 " + _ts.ToString(@"hh\:mm\:ss");
        }
    }
}
