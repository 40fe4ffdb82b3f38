using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MivaZa
{
    partial class FileList
    {

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileList));
            this.toolStrip_fileTool = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_download = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_upload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_delete = new System.Windows.Forms.ToolStripButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip_file = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.播放PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.续传ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.冗余清理CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制URLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_fileTool.SuspendLayout();
            this.contextMenuStrip_file.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_fileTool
            // 
            this.toolStrip_fileTool.BackColor = System.Drawing.Color.Gray;
            this.toolStrip_fileTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_fileTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_refresh,
            this.toolStripSeparator2,
            this.toolStripButton_download,
            this.toolStripButton_upload,
            this.toolStripSeparator1,
            this.toolStripButton_delete});
            this.toolStrip_fileTool.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_fileTool.Name = "toolStrip_fileTool";
            this.toolStrip_fileTool.Size = new System.Drawing.Size(600, 25);
            this.toolStrip_fileTool.TabIndex = 0;
            // 
            // toolStripButton_refresh
            // 
            this.toolStripButton_refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_refresh.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_refresh.Image")));
            this.toolStripButton_refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_refresh.Name = "toolStripButton_refresh";
            this.toolStripButton_refresh.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_refresh.Text = "刷新";
            this.toolStripButton_refresh.Click += new System.EventHandler(this.toolStripButton_refresh_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_download
            // 
            this.toolStripButton_download.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_download.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_download.Image")));
            this.toolStripButton_download.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_download.Name = "toolStripButton_download";
            this.toolStripButton_download.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_download.Text = "下载文件";
            this.toolStripButton_download.Click += new System.EventHandler(this.toolStripButton_download_Click);
            // 
            // toolStripButton_upload
            // 
            this.toolStripButton_upload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_upload.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_upload.Image")));
            this.toolStripButton_upload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_upload.Name = "toolStripButton_upload";
            this.toolStripButton_upload.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_upload.Text = "上传文件";
            this.toolStripButton_upload.Click += new System.EventHandler(this.toolStripButton_upload_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_delete
            // 
            this.toolStripButton_delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_delete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_delete.Image")));
            this.toolStripButton_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_delete.Name = "toolStripButton_delete";
            this.toolStripButton_delete.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_delete.Text = "删除文件";
            this.toolStripButton_delete.Click += new System.EventHandler(this.toolStripButton_delete_Click);
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Location = new System.Drawing.Point(0, 25);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(600, 575);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "文件名";
            this.columnHeader1.Width = 191;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "大小";
            this.columnHeader2.Width = 65;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "完整度";
            this.columnHeader3.Width = 83;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "上传时间";
            this.columnHeader4.Width = 160;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Picture-JPEG-16x16.png");
            // 
            // contextMenuStrip_file
            // 
            this.contextMenuStrip_file.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.播放PToolStripMenuItem,
            this.续传ToolStripMenuItem,
            this.冗余清理CToolStripMenuItem,
            this.复制URLToolStripMenuItem,
            this.uploadFileToolStripMenuItem,
            this.downloadFileToolStripMenuItem,
            this.deleteFileToolStripMenuItem,
            this.refreshFilesToolStripMenuItem});
            this.contextMenuStrip_file.Name = "contextMenuStrip_file";
            this.contextMenuStrip_file.Size = new System.Drawing.Size(142, 180);
            // 
            // 播放PToolStripMenuItem
            // 
            this.播放PToolStripMenuItem.Name = "播放PToolStripMenuItem";
            this.播放PToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.播放PToolStripMenuItem.Tag = "1";
            this.播放PToolStripMenuItem.Text = "打开(&P)";
            this.播放PToolStripMenuItem.Click += new System.EventHandler(this.播放PToolStripMenuItem_Click);
            // 
            // 续传ToolStripMenuItem
            // 
            this.续传ToolStripMenuItem.Name = "续传ToolStripMenuItem";
            this.续传ToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.续传ToolStripMenuItem.Tag = "@1";
            this.续传ToolStripMenuItem.Text = "续传(&X)";
            this.续传ToolStripMenuItem.Click += new System.EventHandler(this.续传ToolStripMenuItem_Click);
            // 
            // 冗余清理CToolStripMenuItem
            // 
            this.冗余清理CToolStripMenuItem.Name = "冗余清理CToolStripMenuItem";
            this.冗余清理CToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.冗余清理CToolStripMenuItem.Tag = "@1";
            this.冗余清理CToolStripMenuItem.Text = "冗余清理(&C)";
            this.冗余清理CToolStripMenuItem.Click += new System.EventHandler(this.冗余清理CToolStripMenuItem_Click);
            // 
            // 复制URLToolStripMenuItem
            // 
            this.复制URLToolStripMenuItem.Name = "复制URLToolStripMenuItem";
            this.复制URLToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.复制URLToolStripMenuItem.Tag = "1";
            this.复制URLToolStripMenuItem.Text = "我要分享(&S)";
            this.复制URLToolStripMenuItem.Click += new System.EventHandler(this.复制URLToolStripMenuItem_Click);
            // 
            // uploadFileToolStripMenuItem
            // 
            this.uploadFileToolStripMenuItem.Name = "uploadFileToolStripMenuItem";
            this.uploadFileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.uploadFileToolStripMenuItem.Tag = "@0";
            this.uploadFileToolStripMenuItem.Text = "上传文件(&U)";
            this.uploadFileToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton_upload_Click);
            // 
            // downloadFileToolStripMenuItem
            // 
            this.downloadFileToolStripMenuItem.Name = "downloadFileToolStripMenuItem";
            this.downloadFileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.downloadFileToolStripMenuItem.Tag = "1";
            this.downloadFileToolStripMenuItem.Text = "下载文件(&X)";
            this.downloadFileToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton_download_Click);
            // 
            // deleteFileToolStripMenuItem
            // 
            this.deleteFileToolStripMenuItem.Name = "deleteFileToolStripMenuItem";
            this.deleteFileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.deleteFileToolStripMenuItem.Tag = "@1";
            this.deleteFileToolStripMenuItem.Text = "删除文件(&D)";
            this.deleteFileToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton_delete_Click);
            // 
            // refreshFilesToolStripMenuItem
            // 
            this.refreshFilesToolStripMenuItem.Name = "refreshFilesToolStripMenuItem";
            this.refreshFilesToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.refreshFilesToolStripMenuItem.Tag = "01";
            this.refreshFilesToolStripMenuItem.Text = "刷新(&R)";
            this.refreshFilesToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton_refresh_Click);
            // 
            // FileList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.toolStrip_fileTool);
            this.Name = "FileList";
            this.Size = new System.Drawing.Size(600, 600);
            this.toolStrip_fileTool.ResumeLayout(false);
            this.toolStrip_fileTool.PerformLayout();
            this.contextMenuStrip_file.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
