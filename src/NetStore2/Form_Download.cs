/*
 * Gives the pictures to a Downloader control, one task per picture, saved in the chosen folder
 * under a valid file name made from the picture name and requested with the owning user's cookie.
 * Settings decide how many tasks run at once, whether finished tasks are removed and whether the
 * form closes when all are done.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MivaZa;
using Obnevex.com.Downloader;

namespace NetStore2
{
    /// <summary>
    /// 下载图片到文件夹，使用 Settings 中 *_Download 的下载设置
    /// </summary>
    public class Form_Download : Form
    {
        private Downloader downloader1;

        public Form_Download(Picture[] pics, string folder)
        {
            InitializeComponent();
            downloader1.AutoDeleteFinishedTask = Settings.Default.AutoDeleteFinishedTask_Download;
            downloader1.MaxRunningTaskCount = Settings.Default.MaxRunningTaskCount_Download;
            foreach (Picture pic in pics)
            {
                string filename = Path.Combine(folder, Task.GetValidFileName(pic.Name));
                downloader1.AddTask(new Task(pic.LUrl, filename, pic.BaseAlbum.BaseUser.Cookie));
            }
        }

        private void InitializeComponent()
        {
            this.downloader1 = new Downloader();
            this.SuspendLayout();
            // 
            // downloader1
            // 
            this.downloader1.Dock = DockStyle.Fill;
            this.downloader1.Name = "downloader1";
            this.downloader1.TabIndex = 0;
            this.downloader1.FinishedAll += new EventHandler(this.downloader1_FinishedAll);
            // 
            // Form_Download
            // 
            this.ClientSize = new Size(773, 223);
            this.Controls.Add(this.downloader1);
            this.Name = "Form_Download";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "下载图片";
            this.ResumeLayout(false);
        }

        private void downloader1_FinishedAll(object sender, EventArgs e)
        {
            if (Settings.Default.AutoCloseFormWhenFinishedAllTask_Download)
                this.Close();
        }
    }
}
