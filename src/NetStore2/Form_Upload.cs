/*
 * Uploads local image files to one album in a dialog. AddPics fills the list, and showing the
 * dialog starts a background worker on a copy of that list. The worker uploads the files one at a
 * time while the UI thread updates the progress bar and status text. When the worker ends, whether
 * normally, with an error or after a cancel, the dialog closes. Closing the dialog early asks the
 * worker to stop after the current file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MivaZa;

namespace NetStore2
{
    /// <summary>
    /// 上传图片：AddPics 收集图片文件，ShowDialog 上传，全部上传完毕后关闭
    /// </summary>
    public class Form_Upload : Form
    {
        private ListBox listBox_files;
        private ProgressBar progressBar1;
        private Label label_status;
        private Button button_cancel;
        private BackgroundWorker backgroundWorker1;

        private Album album;

        public Form_Upload(Album album)
        {
            this.album = album;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listBox_files = new ListBox();
            this.progressBar1 = new ProgressBar();
            this.label_status = new Label();
            this.button_cancel = new Button();
            this.backgroundWorker1 = new BackgroundWorker();
            this.SuspendLayout();
            // 
            // listBox_files
            // 
            this.listBox_files.HorizontalScrollbar = true;
            this.listBox_files.Location = new Point(12, 12);
            this.listBox_files.Name = "listBox_files";
            this.listBox_files.Size = new Size(388, 160);
            this.listBox_files.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 200);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(388, 16);
            // 
            // label_status
            // 
            this.label_status.Location = new Point(12, 180);
            this.label_status.Name = "label_status";
            this.label_status.Size = new Size(388, 16);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new Point(325, 226);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 1;
            this.button_cancel.Text = "取消";
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Form_Upload
            // 
            this.ClientSize = new Size(412, 261);
            this.Controls.Add(this.listBox_files);
            this.Controls.Add(this.label_status);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form_Upload";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "上传图片";
            this.Shown += new EventHandler(this.Form_Upload_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Form_Upload_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 选择要上传的图片；取消时返回空数组
        /// </summary>
        public string[] OpenFiles()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Multiselect = true;
                dlg.Filter = "图片文件|*.jpg;*.jpeg;*.gif;*.png;*.bmp";
                // Cancelling yields an empty array rather than null, so the result can go straight
                // to AddPics, which then adds nothing.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileNames : new string[0];
            }
        }

        /// <summary>
        /// 加入图片文件；其他文件不上传
        /// </summary>
        public void AddPics(string[] files)
        {
            foreach (string file in files)
            {
                // The extension is lowercased, so "A.JPG" is kept; a file with any other
                // extension, or none, is skipped without a message.
                switch (Path.GetExtension(file).ToLower())
                {
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".png":
                    case ".bmp":
                        listBox_files.Items.Add(file);
                        break;
                }
            }
        }

        public bool CanUpload
        {
            get { return listBox_files.Items.Count > 0; }
        }

        private void Form_Upload_Shown(object sender, EventArgs e)
        {
            // The worker gets a plain array copied here instead of reading the ListBox, since
            // controls belong to the UI thread.
            string[] files = new string[listBox_files.Items.Count];
            listBox_files.Items.CopyTo(files, 0);
            backgroundWorker1.RunWorkerAsync(files);
        }

        /// <summary>
        /// 依次上传，名称为文件名
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] files = (string[])e.Argument;
            for (int i = 0; i < files.Length && !backgroundWorker1.CancellationPending; i++)
            {
                // Progress is reported before each file, so with 4 files the bar shows 0, 25, 50
                // and 75 and never reaches 100 before the dialog closes.
                backgroundWorker1.ReportProgress(i * 100 / files.Length, string.Format("正在上传“{0}”({1}/{2})...", Path.GetFileName(files[i]), i + 1, files.Length));
                // Cancellation is checked only between files, so a started upload runs to its end;
                // each picture is named after its file name, without folders.
                album.UploadPicture(Path.GetFileName(files[i]), File.ReadAllBytes(files[i]));
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            label_status.Text = e.UserState.ToString();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 上传中关闭时，当前图片传完后停止
        /// </summary>
        private void Form_Upload_FormClosing(object sender, FormClosingEventArgs e)
        {
            backgroundWorker1.CancelAsync();
        }
    }
}
