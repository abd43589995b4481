/*
 * Appends timestamped error lines to Error.log in the application's base directory.
 */
using System;
using System.IO;

namespace QQ.Common
{
    /// <summary>
    /// 日志
    /// </summary>
    public class Log
    {
        /// <summary>
        /// 在程序目录的Error.log中追加一行带时间的错误
        /// </summary>
        public static void LogError(string message)
        {
            // AppendAllText creates the file if it is absent, and the stamp uses local time.
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
