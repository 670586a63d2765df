/*
 * Appends timestamped lines to per-day text files in a Log folder beside the assembly. Error lines
 * and AMI event lines go to separate files. One static lock serializes every write, so lines
 * written from different threads do not interleave.
 */
using System;
using System.IO;

namespace myClass
{
    /// <summary>
    /// 日志：程序目录下 Log 文件夹中按日期分文件
    /// </summary>
    public class clsLogHelper
    {
        static readonly object _objLock = new object();

        /// <summary>
        /// 写错误日志 Log\Error_yyyyMMdd.txt
        /// </summary>
        public static void m_CreateErrorLogTxt(string strWhere, string strWhat, string strDetail)
        {
            m_WriteLine("Error_", strWhere + "  " + strWhat + "  " + strDetail);
        }

        /// <summary>
        /// 写AMI事件日志 Log\Event_yyyyMMdd.txt
        /// </summary>
        public static void m_log(string strMsg)
        {
            m_WriteLine("Event_", strMsg);
        }

        static void m_WriteLine(string strPrefix, string strLine)
        {
            string _strDir = Path.Combine(Path.GetDirectoryName(typeof(clsLogHelper).Assembly.Location), "Log");
            lock (_objLock)
            {
                Directory.CreateDirectory(_strDir);
                // The two timestamps read the clock separately. A line written at midnight can
                // therefore land in one day's file but carry the next day's time.
                File.AppendAllText(Path.Combine(_strDir, strPrefix + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + strLine + Environment.NewLine);
            }
        }
    }
}
