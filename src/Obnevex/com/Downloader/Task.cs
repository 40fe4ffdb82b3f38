/*
 * Runs one file download on a System.Net.WebClient and reports its progress and state changes to
 * subscribers. Wait marks the task as waiting. Execute clears the last error, sets the downloading
 * state, applies the cookie and begins an asynchronous download, and Pause can stop it. The
 * completion handler chooses the next state: a cancellation becomes paused, an error restarts
 * Execute until the shared retry limit is reached, and success writes the bytes to a file name
 * that does not overwrite an existing file. TaskStatusChanged is raised on each state change,
 * including each retry.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Obnevex.com.Downloader
{
    /// <summary>
    /// 范는尻
    /// </summary>
    public class Task
    {
        /// <summary>
        /// 흔벎렀鍋榴檄긴뺏륜눔췄甘즈덜빈
        /// </summary>
        public event EventHandler TaskStatusChanged;

        /// <summary>
        /// 흔벎賈痰쏵넥狼륜눔씩뜩즈덜빈
        /// </summary>
        public event EventHandler<DownloadProgressChangedEventArgs> DownloadProgressChanged;

        private string id;
        /// <summary>
        /// 번목ID
        /// </summary>
        public string ID
        {
            get { return id; }
        }
        private string url;
        /// <summary>
        /// 번목URL
        /// </summary>
        public string URL
        {
            get { return url; }
        }
        private string filename;
        /// <summary>
        /// 흔벎츰냔
        /// </summary>
        public string FileName
        {
            get { return filename; }
        }
        private string name;
        /// <summary>
        /// 눔왯츰냔
        /// </summary>
        public string Name
        {
            get { return name; }
        }
        private string errorDescription;
        /// <summary>
        /// 渠뤠췄甘辜岬토零淚忱변鑒
        /// </summary>
        public string ErrorDescription
        {
            get { return errorDescription; }
        }

        private static int maxRetryCount =3;
        /// <summary>
        /// 離댕路桿늴鑒
        /// </summary>
        public static int MaxRetryCount
        {
            get { return maxRetryCount; }
            // The limit is static, so every task shares it. The setter clamps it to 0–10, so 15
            // stores 10 and -2 stores 0.
            set {
                if (value < 0)
                    value = 0;
                if (value > 10)
                    value = 10;
                maxRetryCount = value;
            }
        }
        private int retryCount;
        /// <summary>
        /// 綠路桿늴鑒
        /// </summary>
        public int RetryCount
        {
            get { return retryCount; }
        }

        private string cookie;
        private System.Net.WebClient client = new System.Net.WebClient();
        /// <summary>
        /// 눔왯뭐芚변鑒
        /// </summary>
        /// <param name="url">넥젬iRL</param>
        /// <param name="filename">攣끽잏렸깎돨흔벎츰냔</param>
        /// <param name="cookie">Cookies</param>
        public Task(string url, string filename,string cookie)
        {
            this.cookie = cookie;
            this.url = url;
            this.filename = filename;
            // The URL doubles as the task ID. Name joins the parent folder with the file name, so
            // a filename ending in Album1\a.jpg gives Album1/a.jpg.
            this.id = url;
            this.name = string.Format("{0}/{1}", Path.GetFileName(Path.GetDirectoryName(filename)), Path.GetFileName(filename));

            client.DownloadDataCompleted += new System.Net.DownloadDataCompletedEventHandler(client_DownloadDataCompleted);
            client.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
        }
        private DownloadStatus _status;
        /// <summary>
        /// 눔왯榴檄
        /// </summary>
        public DownloadStatus Status
        {
            get { return _status; }
        }
        /// <summary>
        /// 역茄
        /// </summary>
        internal void Execute()
        {
            errorDescription = "";
            _status = DownloadStatus.下载中;
            if (TaskStatusChanged != null)
                TaskStatusChanged(this, new EventArgs());
            //렷뫘Cookies怜뺏
            client.Headers.Clear();
            // The headers were cleared just before, so a retry starts from an empty collection and
            // sends a single Cookie header rather than one added per attempt.
            if (!string.IsNullOrEmpty(cookie))
                client.Headers.Add("Cookie", cookie);
            // Each attempt gets a new stopwatch, so the elapsed time in progress reports covers
            // only the current attempt.
            timer = new Stopwatch();
            timer.Start();
            client.DownloadDataAsync(new Uri(url));
        }
        Stopwatch timer = null;
        /// <summary>
        /// 경굶안狼愷뺏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void client_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgressChanged != null)
            {
                try
                {
                    // One second is added to the elapsed time, so a report 2.5 s into an attempt
                    // carries 3.5 s. Exceptions from building the arguments or from subscribers
                    // are caught and discarded so they do not leave the WebClient callback.
                    TimeSpan ts = TimeSpan.FromMilliseconds(timer.ElapsedMilliseconds + 1000);
                    DownloadProgressChangedEventArgs de = new DownloadProgressChangedEventArgs(e.ProgressPercentage,
                            e.TotalBytesToReceive, e.BytesReceived, ts);
                    DownloadProgressChanged(this, de);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 눔왯供냥컁맨잚謹눼쉔꼬뺏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void client_DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            timer.Stop();
            if (e.Cancelled)
            {
                _status = DownloadStatus.已暂停;
            }
            else if (e.Error != null)//눔왯渠뤠
            {
                // retryCount is kept across attempts and is reset only after the final failure.
                // With the limit at 3, a failing download is tried four times before the status
                // becomes DownloadStatus.出错 and the error message is kept.
                if (RetryCount < MaxRetryCount)
                {
                    this.retryCount++;
                    this.Execute();//路桿
                    // Returning here skips the status event below, because the restarted Execute
                    // raises its own.
                    return;
                }
                else
                {
                    this.retryCount = 0;
                    _status = DownloadStatus.出错;
                    errorDescription = e.Error.Message;
                }
            }
            else//눔왯供냥
            {
                _status = DownloadStatus.已完成;
                // The status is set to completed before saving, so a write failure in SaveToDisk
                // replaces it with the error status before the event fires.
                this.SaveToDisk(e.Result);
            }
            try
            {
                if (TaskStatusChanged != null)
                    TaskStatusChanged(this, new EventArgs());
            }
            catch
            {
            }
        }
        /// <summary>
        /// 괏닸路릿寧땍
        /// </summary>
        /// <param name="data">匡숭鑒앴</param>
        private void SaveToDisk(byte[] data)
        {
            FileStream fs = null;
            try
            {
                // The target name is resolved inside the try, so a failure to create the directory
                // or to open the file also becomes an error status carrying the exception message.
                fs = new FileStream(GetNotExistsFilename(filename), FileMode.Create);
                fs.Write(data, 0, data.Length);
                fs.Close();
            }
            catch (Exception ex)
            {
                _status = DownloadStatus.出错;
                errorDescription = ex.Message;
            }
            finally
            {
                // The finally block closes the stream when Write throws after the file was opened.
                if (fs != null)
                    fs.Close();
            }
        }
        /// <summary>
        /// 삿혤匡숭唐路릿돨匡숭츰냔
        /// </summary>
        /// <param name="filename">匡숭츰</param>
        private string GetNotExistsFilename(string filename)
        {
            string directory = Path.GetDirectoryName(filename);
            string file = Path.GetFileNameWithoutExtension(filename);
            string ext = Path.GetExtension(filename);
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            int z = 0;
            string fname = filename;
            // A number is added until the name is free. If a.jpg exists, it tries a(1).jpg, then
            // a(2).jpg and so on, joining the parts with a backslash.
            while (File.Exists(fname))
            {
                z++;
                fname = string.Format(@"{0}\{1}({2})" + ext, directory, file, z);
            }
            return fname;
        }
        /// <summary>
        /// 岱뻐눔왯
        /// </summary>
        internal void Pause()
        {
            // A waiting task has no download running, so it is switched to paused directly. A
            // running task is cancelled and becomes paused only when the completion handler sees
            // the cancellation.
            if (_status == DownloadStatus.等待中)//흼눔왯훙꼇角櫓굳눔왯
            {
                _status = DownloadStatus.已暂停;
                if (TaskStatusChanged != null)
                {
                    TaskStatusChanged(this, new EventArgs());
                }
            }
            else if (_status == DownloadStatus.下载中)
            {
                client.CancelAsync();
            }
        }
        /// <summary>
        /// 뺏땍눔왯
        /// </summary>
        internal void Wait()
        {
            _status = DownloadStatus.等待中;
            if (TaskStatusChanged != null)
            {
                TaskStatusChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 삿혤供법獗츰냔
        /// </summary>
        /// <param name="filename">畇獄뎠츰</param>
        /// <returns></returns>
        public static string GetValidFileName(string filename)
        {
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (Char c in invalidChars)
            {
                // Each character the platform forbids in file names is replaced with an
                // underscore, so a:b?.jpg becomes a_b_.jpg on Windows.
                filename = filename.Replace(c, '_');
            }
            return filename;
        }
    }
}
