/*
 * Starts the application, runs the main window, and on a separate thread replaces the program's
 * own file with a newer build downloaded from an update server. Main records the process path,
 * assembly path and temp path before starting the Update thread, which reads them. Because the
 * thread is not a background thread, the process stays alive until it finishes, even after the
 * window closes. Update renames the running file to the temp path and writes the new bytes under
 * the old name; the temp file is deleted at the next start.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using MivaZa;
using WebProxy = MivaZa.WebProxy;

namespace NetStore2
{
    static class Program
    {
        static string processFile = string.Empty;  //进程路径
        static string currentFile=string.Empty;    //文件路径
        static bool isVirtual=false;               //是否是正常软件
        static string tempFile = string.Empty;

        /// <summary>
        /// 公开的日期，每次修改的变量，代表发布的日期
        /// </summary>
        public static long Date = 20090420L;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //判断是否需要更新
            processFile = Process.GetCurrentProcess().MainModule.FileName;
            // When this path differs from the process path, isVirtual is true and is sent to the
            // update server.
            currentFile=System.Reflection.Assembly.GetExecutingAssembly().Location;
            //进程路径与程序集路径不同(调试和加载嵌入资源时)
            isVirtual = processFile != currentFile;
            // The temp path is the program's path with its extension changed to ".temp"; the
            // replaced file waits there until the next start.
            tempFile = Path.ChangeExtension(currentFile, ".temp");
            Thread t = new Thread(Update);
            // Leaving this as a foreground thread keeps the process running until the update ends,
            // so closing the window cannot cut off a file swap halfway.
            t.IsBackground = false;
            t.Start();
            string hostname = WebProxy.Instance.HostName;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_Main());
            //保存设置
            try
            {
                // Errors while saving settings or the log are swallowed so that closing the
                // program never raises an error.
                Settings.Default.Save();
                PublicMethods.SaveLog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 只允许单一实例，升级
        /// </summary>
        private static void Update(object e)
        {
            // Any failure, such as a download error or bytes that do not load as an assembly, is
            // swallowed and leaves the current file in place.
            try
            {
                DeleteFile(tempFile);
                //等待运行中的实例结束
                Thread.Sleep(3000);
                // If more than one process has this name, another copy is running and the update
                // is skipped.
                string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                //判断是否有正在运行的实例
                if (Process.GetProcessesByName(processName).Length > 1)
                {
                    //有其他实例，不更新
                    return;
                }
                //从自己服务器下载dll替换
                string urlpath = string.Format("http://update.example/app/update.aspx?date={0}&isVirtual={1}",Date,isVirtual);
                // An empty or null response means there is no update to install.
                byte[] fileinfo;
                using (WebClient client = new WebClient())
                    fileinfo = client.DownloadData(urlpath);
                if (fileinfo == null || fileinfo.Length == 0) return;
                //加载文件到内存，检查是否为有效程序集
                System.Reflection.Assembly.Load(fileinfo);
                //要求删除temp文件成功
                if (DeleteFile(tempFile))
                {
                    //将当前执行文件重命名
                    File.Move(currentFile, tempFile);
                    // The renamed old file is marked hidden and temporary; the marks are cleared
                    // again if it has to be moved back.
                    FileInfo fi = new FileInfo(tempFile);
                    fi.Attributes = FileAttributes.Hidden | FileAttributes.Temporary;//临时，隐藏
                    //将新文件取出原文件名写入
                    if (!SaveFile(fileinfo, currentFile))
                    {
                        //如果写入失败，则删除写了一半的文件，改回原来文件
                        DeleteFile(currentFile);
                        fi.Attributes = FileAttributes.Normal;
                        File.Move(tempFile, currentFile);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static bool DeleteFile(string filename)
        {
            // Returns true when the file is absent or was deleted, and false only when deleting
            // threw, which the update uses to decide whether the rename target is free.
            try
            {
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 将源字节数据保存到文件中
        /// </summary>
        /// <param name="data"></param>
        /// <param name="savefilename"></param>
        /// <returns></returns>
        private static bool SaveFile(byte[] data, string savefilename)
        {
            // FileMode.Create truncates an existing file, so the result is exactly the given
            // bytes; true is returned only after the write and close succeed.
            FileStream fs=null;
            try
            {
                fs = new FileStream(savefilename, FileMode.Create);
                fs.Write(data, 0, data.Length);
                fs.Close();
                return true;
            }
            catch
            {
            }
            finally
            {
               // Closes the stream on the failure path; after a successful write the stream is
               // already closed.
               if(fs!=null) fs.Close();
            }
            return false;
        }
    }
}
