/*
 * Entry point that stores a yyyyMMdd number derived from the assembly version. If another process
 * with the same name is running, it opens the main form directly; otherwise the update dialog's
 * result decides whether the main form runs. Settings and the log are saved on every exit path.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

namespace MivaZa
{
    static class Program
    {
        public static string macAddr;
        public static long Date;
        public static bool isVirtual = false;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
				Version v = Assembly.GetExecutingAssembly().GetName().Version;
				// Build counts days from 1 Jan 2000 and Revision counts two-second steps, so Build
				// 0 with Revision 0 gives 20000101.
				DateTime d = new DateTime(2000, 1, 1).AddDays(v.Build).AddSeconds(v.Revision * 2);
				Date = int.Parse(d.ToString("yyyyMMdd"));

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                string name = Process.GetCurrentProcess().ProcessName;
                if (Process.GetProcessesByName(name).Length > 1)
                {
                    Application.Run(new Form_Main());
                    return;
                }

                Form_Update form = new Form_Update();
                DialogResult result = form.ShowDialog();
                // OK waits five seconds and exits without the main form, Abort opens the main
                // form, and any other result just exits.
                if (result == DialogResult.OK)
                {
                    Thread.Sleep(5000);
                }
                else if (result == DialogResult.Abort)
                {
                    Application.Run(new Form_Main());
                }
            }
            catch (Exception ex)
            {
                PublicMethods.WriteLog(ex.ToString());
            }
            finally
            {
                // Errors while saving are ignored so shutdown still completes.
                try
                {
                    Settings.Default.Save();
                    PublicMethods.SaveLog();
                }
                catch { }
            }
        }
    }
}
