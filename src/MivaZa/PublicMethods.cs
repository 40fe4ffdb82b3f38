/*
 * Shared helpers: a recursive file listing, a text log kept in memory that SaveLog appends to a
 * .log file beside the executable, and byte-count formatting.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MivaZa
{
    public static class PublicMethods
    {
        /// <summary>
        /// Shared by all threads; both WriteLog and SaveLog lock it, so a save never cuts a message
        /// in half.
        /// </summary>
        private static StringBuilder log = new StringBuilder();

        /// <summary>
        /// 文件夹及其子文件夹中的所有文件
        /// </summary>
        public static string[] GetFiles(string folder)
        {
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
        }

        public static void WriteLog(string message)
        {
            lock (log)
            {
                log.AppendLine(string.Format("{0} {1}", DateTime.Now, message));
            }
        }

        /// <summary>
        /// 将日志追加到程序旁边的.log文件
        /// </summary>
        public static void SaveLog()
        {
            lock (log)
            {
                File.AppendAllText(Path.ChangeExtension(Application.ExecutablePath, ".log"), log.ToString());
                // Emptied after writing, so the next save appends only the lines added since.
                log.Length = 0;
            }
        }

        /// <summary>
        /// 文件大小的显示文字，例如1536显示为1.5KB
        /// </summary>
        public static string GetDisplayFileSize(double size)
        {
            string[] units = { "B", "KB", "MB", "GB" };
            int i = 0;
            // For example, 5242880 is divided twice and gives "5MB"; the loop stops at GB, so 2 TB
            // gives "2048GB".
            while (size >= 1024 && i < units.Length - 1)
            {
                size /= 1024;
                i++;
            }
            // "0.##" keeps at most two decimals and drops trailing zeros, so 1.5 stays "1.5", not
            // "1.50".
            return string.Format("{0:0.##}{1}", size, units[i]);
        }
    }
}
