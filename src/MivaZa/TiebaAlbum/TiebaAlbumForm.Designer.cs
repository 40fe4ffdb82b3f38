using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
namespace MivaZa.TiebaAlbum
{
    partial class TiebaAlbumForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TiebaAlbumForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_tiebaName = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton_goto = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton_user = new System.Windows.Forms.ToolStripDropDownButton();
            this.登录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.我加入的贴吧ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.我加入的俱乐部ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList_albums = new System.Windows.Forms.ImageList(this.components);
            this.imageList_pics = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip_albums = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.打开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.下载ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上传ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.新建相册ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重命名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_pics = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.下载ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.上传ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.设为封面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.移动到ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重命名ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.复制URLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.刷新FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.doubleBufferListView_albums = new Obnevex.com.Downloader.DoubleBufferListView();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.doubleBufferListView_pics = new Obnevex.com.Downloader.DoubleBufferListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.pictrueInfo1 = new MivaZa.TiebaAlbum.PictrueInfo();
            this.albumInfo1 = new MivaZa.TiebaAlbum.AlbumInfo();
            this.tiebaInfo1 = new MivaZa.TiebaAlbum.TiebaInfo();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_download = new System.Windows.Forms.TabPage();
            this.downloader1 = new Obnevex.com.Downloader.Downloader();
            this.tabPage_upload = new System.Windows.Forms.TabPage();
            this.uploader1 = new Obnevex.com.Uploader.Uploader();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_download = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_upload = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip_albums.SuspendLayout();
            this.contextMenuStrip_pics.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_download.SuspendLayout();
            this.tabPage_upload.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripComboBox_tiebaName,
            this.toolStripButton_goto,
            this.toolStripSeparator6,
            this.toolStripDropDownButton_user});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(784, 32);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripLabel1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(42, 29);
            this.toolStripLabel1.Text = "贴吧";
            // 
            // toolStripComboBox_tiebaName
            // 
            this.toolStripComboBox_tiebaName.AutoSize = false;
            this.toolStripComboBox_tiebaName.Name = "toolStripComboBox_tiebaName";
            this.toolStripComboBox_tiebaName.Size = new System.Drawing.Size(500, 25);
            this.toolStripComboBox_tiebaName.ToolTipText = "输入贴吧名称";
            this.toolStripComboBox_tiebaName.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_tiebaName_SelectedIndexChanged);
            this.toolStripComboBox_tiebaName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBox_tiebaName_KeyUp);
            // 
            // toolStripButton_goto
            // 
            this.toolStripButton_goto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_goto.Image = global::MivaZa.Properties.Resources.go_ico;
            this.toolStripButton_goto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_goto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_goto.Name = "toolStripButton_goto";
            this.toolStripButton_goto.Size = new System.Drawing.Size(48, 29);
            this.toolStripButton_goto.Text = "查看相册";
            this.toolStripButton_goto.Click += new System.EventHandler(this.toolStripButton_goto_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 32);
            // 
            // toolStripDropDownButton_user
            // 
            this.toolStripDropDownButton_user.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.登录ToolStripMenuItem,
            this.我加入的贴吧ToolStripMenuItem,
            this.我加入的俱乐部ToolStripMenuItem});
            this.toolStripDropDownButton_user.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton_user.Name = "toolStripDropDownButton_user";
            this.toolStripDropDownButton_user.Size = new System.Drawing.Size(52, 29);
            this.toolStripDropDownButton_user.Text = "sampleuser";
            // 
            // 登录ToolStripMenuItem
            // 
            this.登录ToolStripMenuItem.Name = "登录ToolStripMenuItem";
            this.登录ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.登录ToolStripMenuItem.Text = "登录";
            this.登录ToolStripMenuItem.Click += new System.EventHandler(this.登录ToolStripMenuItem_Click);
            // 
            // 我加入的贴吧ToolStripMenuItem
            // 
            this.我加入的贴吧ToolStripMenuItem.Name = "我加入的贴吧ToolStripMenuItem";
            this.我加入的贴吧ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.我加入的贴吧ToolStripMenuItem.Text = "我加入的贴吧(加载中...)";
            // 
            // 我加入的俱乐部ToolStripMenuItem
            // 
            this.我加入的俱乐部ToolStripMenuItem.Name = "我加入的俱乐部ToolStripMenuItem";
            this.我加入的俱乐部ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.我加入的俱乐部ToolStripMenuItem.Text = "我加入的俱乐部(加载中...)";
            // 
            // imageList_albums
            // 
            this.imageList_albums.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_albums.ImageStream")));
            this.imageList_albums.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_albums.Images.SetKeyName(0, "Folder-32x32.png");
            // 
            // imageList_pics
            // 
            this.imageList_pics.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_pics.ImageStream")));
            this.imageList_pics.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_pics.Images.SetKeyName(0, "pic.png");
            // 
            // contextMenuStrip_albums
            // 
            this.contextMenuStrip_albums.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开ToolStripMenuItem,
            this.toolStripSeparator1,
            this.下载ToolStripMenuItem,
            this.上传ToolStripMenuItem,
            this.toolStripSeparator2,
            this.新建相册ToolStripMenuItem,
            this.重命名ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.toolStripSeparator3,
            this.刷新ToolStripMenuItem});
            this.contextMenuStrip_albums.Name = "contextMenuStrip_albums";
            this.contextMenuStrip_albums.Size = new System.Drawing.Size(143, 176);
            this.contextMenuStrip_albums.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_albums_Opening);
            // 
            // 打开ToolStripMenuItem
            // 
            this.打开ToolStripMenuItem.Name = "打开ToolStripMenuItem";
            this.打开ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.打开ToolStripMenuItem.Text = "打开(&O)";
            this.打开ToolStripMenuItem.Click += new System.EventHandler(this.打开ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
            // 
            // 下载ToolStripMenuItem
            // 
            this.下载ToolStripMenuItem.Name = "下载ToolStripMenuItem";
            this.下载ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.下载ToolStripMenuItem.Text = "下载(&X)";
            this.下载ToolStripMenuItem.Click += new System.EventHandler(this.下载ToolStripMenuItem_Click);
            // 
            // 上传ToolStripMenuItem
            // 
            this.上传ToolStripMenuItem.Name = "上传ToolStripMenuItem";
            this.上传ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.上传ToolStripMenuItem.Text = "上传(&U)";
            this.上传ToolStripMenuItem.Click += new System.EventHandler(this.上传ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(139, 6);
            // 
            // 新建相册ToolStripMenuItem
            // 
            this.新建相册ToolStripMenuItem.Name = "新建相册ToolStripMenuItem";
            this.新建相册ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新建相册ToolStripMenuItem.Text = "新建相册(&N)";
            this.新建相册ToolStripMenuItem.Click += new System.EventHandler(this.新建相册ToolStripMenuItem_Click);
            // 
            // 重命名ToolStripMenuItem
            // 
            this.重命名ToolStripMenuItem.Name = "重命名ToolStripMenuItem";
            this.重命名ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.重命名ToolStripMenuItem.Text = "重命名(&R)";
            this.重命名ToolStripMenuItem.Click += new System.EventHandler(this.重命名ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除ToolStripMenuItem.Text = "删除(&D)";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(139, 6);
            // 
            // 刷新ToolStripMenuItem
            // 
            this.刷新ToolStripMenuItem.Name = "刷新ToolStripMenuItem";
            this.刷新ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.刷新ToolStripMenuItem.Text = "刷新(&F)";
            this.刷新ToolStripMenuItem.Click += new System.EventHandler(this.刷新ToolStripMenuItem_Click);
            // 
            // contextMenuStrip_pics
            // 
            this.contextMenuStrip_pics.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.下载ToolStripMenuItem1,
            this.上传ToolStripMenuItem1,
            this.toolStripSeparator5,
            this.设为封面ToolStripMenuItem,
            this.toolStripSeparator7,
            this.移动到ToolStripMenuItem,
            this.重命名ToolStripMenuItem1,
            this.删除ToolStripMenuItem1,
            this.toolStripSeparator8,
            this.复制URLToolStripMenuItem,
            this.toolStripSeparator4,
            this.刷新FToolStripMenuItem});
            this.contextMenuStrip_pics.Name = "contextMenuStrip_pics";
            this.contextMenuStrip_pics.Size = new System.Drawing.Size(141, 204);
            this.contextMenuStrip_pics.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_pics_Opening);
            // 
            // 下载ToolStripMenuItem1
            // 
            this.下载ToolStripMenuItem1.Name = "下载ToolStripMenuItem1";
            this.下载ToolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
            this.下载ToolStripMenuItem1.Text = "下载(&X)";
            this.下载ToolStripMenuItem1.Click += new System.EventHandler(this.下载ToolStripMenuItem1_Click);
            // 
            // 上传ToolStripMenuItem1
            // 
            this.上传ToolStripMenuItem1.Name = "上传ToolStripMenuItem1";
            this.上传ToolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
            this.上传ToolStripMenuItem1.Text = "上传(&U)";
            this.上传ToolStripMenuItem1.Click += new System.EventHandler(this.上传ToolStripMenuItem1_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(137, 6);
            // 
            // 设为封面ToolStripMenuItem
            // 
            this.设为封面ToolStripMenuItem.Name = "设为封面ToolStripMenuItem";
            this.设为封面ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.设为封面ToolStripMenuItem.Text = "设为封面(&C)";
            this.设为封面ToolStripMenuItem.Click += new System.EventHandler(this.设为封面ToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(137, 6);
            // 
            // 移动到ToolStripMenuItem
            // 
            this.移动到ToolStripMenuItem.Name = "移动到ToolStripMenuItem";
            this.移动到ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.移动到ToolStripMenuItem.Text = "移动到";
            // 
            // 重命名ToolStripMenuItem1
            // 
            this.重命名ToolStripMenuItem1.Name = "重命名ToolStripMenuItem1";
            this.重命名ToolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
            this.重命名ToolStripMenuItem1.Text = "重命名(&R)";
            this.重命名ToolStripMenuItem1.Click += new System.EventHandler(this.重命名ToolStripMenuItem1_Click);
            // 
            // 删除ToolStripMenuItem1
            // 
            this.删除ToolStripMenuItem1.Name = "删除ToolStripMenuItem1";
            this.删除ToolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
            this.删除ToolStripMenuItem1.Text = "删除(&D)";
            this.删除ToolStripMenuItem1.Click += new System.EventHandler(this.删除ToolStripMenuItem1_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(137, 6);
            // 
            // 复制URLToolStripMenuItem
            // 
            this.复制URLToolStripMenuItem.Name = "复制URLToolStripMenuItem";
            this.复制URLToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.复制URLToolStripMenuItem.Text = "复制URL";
            this.复制URLToolStripMenuItem.Click += new System.EventHandler(this.复制URLToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(137, 6);
            // 
            // 刷新FToolStripMenuItem
            // 
            this.刷新FToolStripMenuItem.Name = "刷新FToolStripMenuItem";
            this.刷新FToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.刷新FToolStripMenuItem.Text = "刷新(F)";
            this.刷新FToolStripMenuItem.Click += new System.EventHandler(this.刷新FToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 32);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(784, 532);
            this.splitContainer1.SplitterDistance = 334;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(784, 334);
            this.splitContainer2.SplitterDistance = 246;
            this.splitContainer2.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.doubleBufferListView_albums);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(246, 334);
            this.panel2.TabIndex = 1;
            // 
            // doubleBufferListView_albums
            // 
            this.doubleBufferListView_albums.ContextMenuStrip = this.contextMenuStrip_albums;
            this.doubleBufferListView_albums.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferListView_albums.HideSelection = false;
            this.doubleBufferListView_albums.LabelEdit = true;
            this.doubleBufferListView_albums.LargeImageList = this.imageList_albums;
            this.doubleBufferListView_albums.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferListView_albums.Name = "doubleBufferListView_albums";
            this.doubleBufferListView_albums.ShowItemToolTips = true;
            this.doubleBufferListView_albums.Size = new System.Drawing.Size(246, 334);
            this.doubleBufferListView_albums.TabIndex = 0;
            this.doubleBufferListView_albums.UseCompatibleStateImageBehavior = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.doubleBufferListView_pics);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.pictrueInfo1);
            this.splitContainer3.Panel2.Controls.Add(this.albumInfo1);
            this.splitContainer3.Panel2.Controls.Add(this.tiebaInfo1);
            this.splitContainer3.Size = new System.Drawing.Size(534, 334);
            this.splitContainer3.SplitterDistance = 321;
            this.splitContainer3.TabIndex = 0;
            // 
            // doubleBufferListView_pics
            // 
            this.doubleBufferListView_pics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.doubleBufferListView_pics.ContextMenuStrip = this.contextMenuStrip_pics;
            this.doubleBufferListView_pics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferListView_pics.HideSelection = false;
            this.doubleBufferListView_pics.LabelEdit = true;
            this.doubleBufferListView_pics.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferListView_pics.Name = "doubleBufferListView_pics";
            this.doubleBufferListView_pics.ShowItemToolTips = true;
            this.doubleBufferListView_pics.Size = new System.Drawing.Size(321, 334);
            this.doubleBufferListView_pics.SmallImageList = this.imageList_pics;
            this.doubleBufferListView_pics.TabIndex = 1;
            this.doubleBufferListView_pics.UseCompatibleStateImageBehavior = false;
            this.doubleBufferListView_pics.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 174;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "大小";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "所属相册";
            this.columnHeader3.Width = 120;
            // 
            // pictrueInfo1
            // 
            this.pictrueInfo1.AutoScroll = true;
            this.pictrueInfo1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictrueInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictrueInfo1.Location = new System.Drawing.Point(0, 0);
            this.pictrueInfo1.Name = "pictrueInfo1";
            this.pictrueInfo1.Size = new System.Drawing.Size(209, 334);
            this.pictrueInfo1.TabIndex = 2;
            // 
            // albumInfo1
            // 
            this.albumInfo1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.albumInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.albumInfo1.Location = new System.Drawing.Point(0, 0);
            this.albumInfo1.Name = "albumInfo1";
            this.albumInfo1.Size = new System.Drawing.Size(209, 334);
            this.albumInfo1.TabIndex = 1;
            // 
            // tiebaInfo1
            // 
            this.tiebaInfo1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tiebaInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tiebaInfo1.Location = new System.Drawing.Point(0, 0);
            this.tiebaInfo1.Name = "tiebaInfo1";
            this.tiebaInfo1.Size = new System.Drawing.Size(209, 334);
            this.tiebaInfo1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_download);
            this.tabControl1.Controls.Add(this.tabPage_upload);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(784, 172);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage_download
            // 
            this.tabPage_download.Controls.Add(this.downloader1);
            this.tabPage_download.Location = new System.Drawing.Point(4, 22);
            this.tabPage_download.Name = "tabPage_download";
            this.tabPage_download.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_download.Size = new System.Drawing.Size(776, 146);
            this.tabPage_download.TabIndex = 0;
            this.tabPage_download.Text = "下载";
            this.tabPage_download.UseVisualStyleBackColor = true;
            // 
            // downloader1
            // 
            this.downloader1.AutoDeleteFinishedTask = true;
            this.downloader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.downloader1.Location = new System.Drawing.Point(3, 3);
            this.downloader1.MaxRunningTaskCount = 2;
            this.downloader1.Name = "downloader1";
            this.downloader1.Size = new System.Drawing.Size(770, 140);
            this.downloader1.TabIndex = 0;
            this.downloader1.WorkDir = "D:\\Program Files\\Microsoft Visual Studio 9.0\\Common7\\IDE";
            // 
            // tabPage_upload
            // 
            this.tabPage_upload.Controls.Add(this.uploader1);
            this.tabPage_upload.Location = new System.Drawing.Point(4, 22);
            this.tabPage_upload.Name = "tabPage_upload";
            this.tabPage_upload.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_upload.Size = new System.Drawing.Size(776, 146);
            this.tabPage_upload.TabIndex = 1;
            this.tabPage_upload.Text = "上传";
            this.tabPage_upload.UseVisualStyleBackColor = true;
            // 
            // uploader1
            // 
            this.uploader1.AutoDeleteFinishedTask = true;
            this.uploader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uploader1.Location = new System.Drawing.Point(3, 3);
            this.uploader1.MaxRunningTaskCount = 1;
            this.uploader1.Name = "uploader1";
            this.uploader1.Size = new System.Drawing.Size(770, 140);
            this.uploader1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status_status,
            this.status_download,
            this.status_upload});
            this.statusStrip1.Location = new System.Drawing.Point(0, 172);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // status_status
            // 
            this.status_status.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.status_status.Name = "status_status";
            this.status_status.Size = new System.Drawing.Size(32, 17);
            this.status_status.Text = "就绪";
            // 
            // status_download
            // 
            this.status_download.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.status_download.Name = "status_download";
            this.status_download.Size = new System.Drawing.Size(51, 17);
            this.status_download.Text = "下载：0";
            // 
            // status_upload
            // 
            this.status_upload.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.status_upload.Name = "status_upload";
            this.status_upload.Size = new System.Drawing.Size(51, 17);
            this.status_upload.Text = "上传：0";
            // 
            // TiebaAlbumForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TiebaAlbumForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "贴吧(俱乐部)相册助手";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip_albums.ResumeLayout(false);
            this.contextMenuStrip_pics.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_download.ResumeLayout(false);
            this.tabPage_upload.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public string sid;

        void doubleBufferListView_pics_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F2)
            {
                重命名ToolStripMenuItem1_Click(null, null);
            }
            else if (e.KeyData == Keys.Delete)
            {
                删除ToolStripMenuItem1_Click(null, null);
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                foreach (ListViewItem item in this.doubleBufferListView_pics.Items)
                {
                    item.Selected = true;
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                RefreshAll();
            }
        }

        void doubleBufferListView_pics_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                doubleBufferListView_pics_MouseUp(null, null);
            }
        }

        private void 下载ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_pics.SelectedItems.Count == 0) return;

            this.tabControl1.SelectedIndex = 0;

            if (MivaZa.G.FolderDlg.ShowDialog() == DialogResult.OK)
            {
                MivaZa.Settings.Default.SaveDir = MivaZa.G.FolderDlg.SelectedPath;

                foreach (Picture item in doubleBufferListView_pics.SelectedItems)
                {
                    string localPath = string.Format("{0}\\{1}\\{2}.jpg", MivaZa.G.FolderDlg.SelectedPath, Obnevex.com.Downloader.Task.GetValidFileName(this.currentAlbum.AlbumName), Obnevex.com.Downloader.Task.GetValidFileName(item.PicName));
                    Obnevex.com.Downloader.Task task = new Obnevex.com.Downloader.Task(item.PicLURL, localPath, "");
                    this.downloader1.AddTask(task);
                }
                this.downloader1.ExecuteAllTasks();
            }
        }

        private void contextMenuStrip_pics_Opening(object sender, CancelEventArgs e)
        {
            if (this.currentAlbum == null)
            {
                e.Cancel = true;
                return;
            }

            this.移动到ToolStripMenuItem.DropDownItems.Clear();

            ToolStripItem item;
            foreach (Album a in doubleBufferListView_albums.Items)
            {
                if (a.AlbumName != this.currentAlbum.AlbumName)
                {
                    item = this.移动到ToolStripMenuItem.DropDownItems.Add(a.Text);
                    item.Click += new EventHandler(movePicToItem_Click);
                    item.Tag = a;
                }
            }

            foreach (ToolStripItem i in this.contextMenuStrip_pics.Items)
            {
                ToolStripMenuItem item2 = i as ToolStripMenuItem;
                if (item2 != null && item2.Name != "刷新FToolStripMenuItem" && item2.Name != "上传ToolStripMenuItem1")
                {
                    bool b = doubleBufferListView_pics.SelectedItems.Count != 0;
                    item2.Enabled = b;
                }
            }
        }

        private void 刷新FToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void 上传ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!mainForm.CheckLogin(user))
                return;

            MivaZa.G.FileDlg.Multiselect = true;
            this.tabControl1.SelectedIndex = 1;
            MivaZa.G.FileDlg.Title = "请选择上传的图片(可多选)";
            MivaZa.G.FileDlg.Filter = "图片文件|*.jpg;*.gif;*.jpeg;*.bmp;*.tiff;*.png";
            if (MivaZa.G.FileDlg.ShowDialog() == DialogResult.OK)
            {
                foreach (string str in MivaZa.G.FileDlg.FileNames)
                {
                    Obnevex.com.Uploader.Task task = TiebaAlbumAPI.CreateUploadTask(user, tiebaName, this.currentAlbum.AlbumName, str, sid);
                    this.uploader1.AddTask(task);
                }
            }
        }

        private void 重命名ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_pics.SelectedItems.Count == 0) return;

            if (!mainForm.CheckLogin(user))
                return;

            Picture item = this.doubleBufferListView_pics.SelectedItems[0] as Picture;
            item.BeginEdit();
        }

        private void doubleBufferListView_pics_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (!mainForm.CheckLogin(user))
            {
                e.CancelEdit = true;
                return;
            }
        }

        private void doubleBufferListView_pics_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
                return;
            }
            Picture pic = this.doubleBufferListView_pics.Items[e.Item] as Picture;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                TiebaAlbumAPI.ModifyPicture(user, tiebaName, currentAlbum.AlbumName, pic.PicID, e.Label, sid);
                pic.PicName = e.Label;
                pictrueInfo1.SetInfo(this, pic);
            }
            catch (Exception ex)
            {
                e.CancelEdit = true;
                MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        private void 删除ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_pics.SelectedItems.Count == 0) return;

            if (!mainForm.CheckLogin(user))
                return;

            if (MessageBox.Show("确认删除所选图片？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                return;

            List<DoWorkForm.Task> tasks = new List<DoWorkForm.Task>();
            foreach (Picture item in this.doubleBufferListView_pics.SelectedItems)
            {
                DoWorkForm.Task task = new DoWorkForm.Task(typeof(TiebaAlbumAPI), null, "DeletePicture", new object[] { user, tiebaName, currentAlbum.AlbumName, item.PicID, sid }, string.Format("删除图片“{0}”", item.PicName));
                tasks.Add(task);
            }

            DoWorkForm f = new DoWorkForm(tasks.ToArray());
            f.ShowDialog();
            if (f.LastError != null)
            {
                MessageBox.Show(f.LastError.Message);
            }

            foreach (DoWorkForm.Task task in tasks)
            {
                if (task.Success)
                {
                    RefreshAll();
                    break;
                }
            }
        }

        void movePicToItem_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_pics.SelectedItems.Count == 0) return;

            if (!mainForm.CheckLogin(user))
                return;

            ToolStripItem item = sender as ToolStripItem;
            Album album = item.Tag as Album;

            List<DoWorkForm.Task> tasks = new List<DoWorkForm.Task>();
            foreach (Picture pic in this.doubleBufferListView_pics.SelectedItems)
            {
                DoWorkForm.Task task = new DoWorkForm.Task(typeof(TiebaAlbumAPI), null, "MovePicture", new object[] { user, tiebaName, album.AlbumName, pic.PicID, pic.PicName, sid }, string.Format("移动图片“{0}”到相册“{1}”", pic.PicName, album.AlbumName));
                tasks.Add(task);
            }

            DoWorkForm f = new DoWorkForm(tasks.ToArray());
            f.ShowDialog();
            if (f.LastError != null)
            {
                MessageBox.Show(f.LastError.Message);
            }

            foreach (DoWorkForm.Task task in tasks)
            {
                if (task.Success)
                {
                    RefreshAll();
                    break;
                }
            }
        }

        private void doubleBufferListView_pics_Click(object sender, EventArgs e)
        {
            bool b = this.doubleBufferListView_pics.SelectedItems.Count > 0;
            if (b)
            {
                Picture im = this.doubleBufferListView_pics.SelectedItems[0] as Picture;
                pictrueInfo1.SetInfo(this, im);
                ShowPropertyWindow(pictrueInfo1);
            }
        }

        private void doubleBufferListView_pics_MouseUp(object sender, MouseEventArgs e)
        {
            bool b = this.doubleBufferListView_pics.SelectedItems.Count > 0;
            if (b)
            {
                Picture im = this.doubleBufferListView_pics.SelectedItems[0] as Picture;
                pictrueInfo1.SetInfo(this, im);
                ShowPropertyWindow(pictrueInfo1);
            }
            else
            {
                if (currentAlbum != null)
                {
                    albumInfo1.SetInfo(this, currentAlbum);
                    ShowPropertyWindow(albumInfo1);
                }
            }
        }

        private void doubleBufferListView_pics_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool b = this.doubleBufferListView_pics.SelectedItems.Count > 0;
            if (b)
            {
                this.status_status.Text = string.Format("选择了 {0} 张图片", this.doubleBufferListView_pics.SelectedItems.Count);
            }
            else
            {
                if (currentAlbum != null)
                {
                    this.status_status.Text = string.Format("当前相册：{0}   图片数：{1}", currentAlbum.AlbumName, currentAlbum.AlbumPicCount);
                }
            }
        }

        private void 设为封面ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_pics.SelectedItems.Count == 0) return;

            if (!mainForm.CheckLogin(user))
                return;

            Picture pic = this.doubleBufferListView_pics.SelectedItems[0] as Picture;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                TiebaAlbumAPI.SetAlbumCover(user, tiebaName, currentAlbum.AlbumName, pic.PicID, sid);
                currentAlbum.AlbumCover = pic.PicSURL;
                MessageBox.Show("设置封面成功");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;

        }

        private void 复制URLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_pics.SelectedItems.Count == 0)
                return;

            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            foreach (Picture pic in this.doubleBufferListView_pics.SelectedItems)
            {
                stringBuilder.AppendLine(pic.PicLURL);
            }

            try
            {
                Clipboard.SetText(stringBuilder.ToString());
                MessageBox.Show("复制URL成功");
            }
            catch (Exception)
            {
                MessageBox.Show("复制URL失败");
            }
        }

        public string tiebaName;
        public Album currentAlbum;
        public User user;
        public Form_Main mainForm;

        private System.ComponentModel.AsyncOperation asyncOper;

        public TiebaAlbumForm(User user, Form_Main mainForm)
        {
            this.user = user;
            this.mainForm = mainForm;

            InitializeComponent();

            asyncOper = System.ComponentModel.AsyncOperationManager.CreateOperation(null);

            this.doubleBufferListView_albums.ItemActivate += new EventHandler(doubleBufferListView_albums_ItemActivate);
            this.doubleBufferListView_albums.BeforeLabelEdit += new LabelEditEventHandler(doubleBufferListView_albums_BeforeLabelEdit);
            this.doubleBufferListView_albums.AfterLabelEdit += new LabelEditEventHandler(doubleBufferListView_albums_AfterLabelEdit);
            this.doubleBufferListView_albums.SelectedIndexChanged += new EventHandler(doubleBufferListView_albums_SelectedIndexChanged);
            this.doubleBufferListView_albums.MouseUp += new MouseEventHandler(doubleBufferListView_albums_MouseUp);
            this.doubleBufferListView_albums.KeyUp += new KeyEventHandler(doubleBufferListView_albums_KeyUp);
            this.doubleBufferListView_albums.KeyDown += new KeyEventHandler(doubleBufferListView_albums_KeyDown);

            this.doubleBufferListView_pics.SelectedIndexChanged += new EventHandler(doubleBufferListView_pics_SelectedIndexChanged);
            this.doubleBufferListView_pics.Enter += new EventHandler(doubleBufferListView_pics_SelectedIndexChanged);
            this.doubleBufferListView_pics.BeforeLabelEdit += new LabelEditEventHandler(doubleBufferListView_pics_BeforeLabelEdit);
            this.doubleBufferListView_pics.AfterLabelEdit += new LabelEditEventHandler(doubleBufferListView_pics_AfterLabelEdit);
            this.doubleBufferListView_pics.Click += new EventHandler(doubleBufferListView_pics_Click);
            this.doubleBufferListView_pics.MouseUp += new MouseEventHandler(doubleBufferListView_pics_MouseUp);
            this.doubleBufferListView_pics.KeyUp += new KeyEventHandler(doubleBufferListView_pics_KeyUp);
            this.doubleBufferListView_pics.KeyDown += new KeyEventHandler(doubleBufferListView_pics_KeyDown);

            this.uploader1.FinishedAll += new EventHandler(uploader1_FinishedAll);
            this.uploader1.TaskCountChanged += new EventHandler(uploader1_TaskCountChanged);
            this.downloader1.TaskCountChanged += new EventHandler(downloader1_TaskCountChanged);
            User.UserLoginStatusChanged += new EventHandler(User_UserLoginStatusChanged);
            User_UserLoginStatusChanged(user, null);

            ShowPropertyWindow(this.tiebaInfo1);
        }

        void downloader1_TaskCountChanged(object sender, EventArgs e)
        {
            status_download.Text = string.Format("下载：{0}", this.downloader1.TaskCount);
        }

        void uploader1_TaskCountChanged(object sender, EventArgs e)
        {
            status_upload.Text = string.Format("上传：{0}", this.uploader1.TaskCount);
        }

        void User_UserLoginStatusChanged(object sender, EventArgs e)
        {
            User u = sender as User;
            if (user.Equals(u))
            {
                this.登录ToolStripMenuItem.Visible= !u.IsLogin;
                this.toolStripDropDownButton_user.Text = u.Username;
                if (u.IsLogin)
                {
                    toolStripDropDownButton_user.Image = Properties.Resources.True;
                }
                else
                {
                    toolStripDropDownButton_user.Image = Properties.Resources.False;
                }
                this.toolStripDropDownButton_user.Text = u.Username;

                ThreadPool.QueueUserWorkItem(new WaitCallback(AddClubAndTiebaWhichUserJoined), u);

                RefreshAll();
            }
        }

        void AddClubAndTiebaWhichUserJoined(object e)
        {
            User user = e as User;
            try
            {
                Dictionary<string, string> clubNames = TiebaAlbumAPI.GetClubNames(user);
                string[] tiebaNames = TiebaAlbumAPI.GetTiebaNames(user);

                asyncOper.Post(new System.Threading.SendOrPostCallback(AddClubAndTiebaWhichUserJoinedCompleted), new object[] { clubNames, tiebaNames });
            }
            catch (Exception)
            {

            }
        }

        void AddClubAndTiebaWhichUserJoinedCompleted(object e)
        {
            try
            {
                object[] o = e as object[];
                Dictionary<string, string> clubNames = o[0] as Dictionary<string, string>;
                string[] tiebaNames = o[1] as string[];
                lock (this)
                {
                    this.我加入的贴吧ToolStripMenuItem.Text = string.Format("我加入的贴吧({0})", tiebaNames.Length);
                    this.我加入的俱乐部ToolStripMenuItem.Text = string.Format("我加入的俱乐部({0})", clubNames.Keys.Count);

                    this.我加入的贴吧ToolStripMenuItem.DropDownItems.Clear();
                    this.我加入的俱乐部ToolStripMenuItem.DropDownItems.Clear();

                    ToolStripItem item;

                    foreach (string item2 in tiebaNames)
                    {
                        item = this.我加入的贴吧ToolStripMenuItem.DropDownItems.Add(item2);
                        item.Tag = item2;
                        item.Click += new EventHandler(tiebaItem_Click);
                    }

                    foreach (string key in clubNames.Keys)
                    {
                        string userLevel = clubNames[key];
                        item = this.我加入的俱乐部ToolStripMenuItem.DropDownItems.Add(string.Format("{0}({1})", key, userLevel));
                        item.Tag = key;
                        item.Click += new EventHandler(tiebaItem_Click);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        void tiebaItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            this.toolStripComboBox_tiebaName.Text = item.Tag.ToString();
            this.toolStripButton_goto_Click(null, null);
        }

        private void toolStripComboBox_tiebaName_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        public void RefreshAll()
        {
            if (!string.IsNullOrEmpty(tiebaName))
            {
                LoadAlbums(tiebaName);
                if (currentAlbum != null)
                {
                    LoadPictures(tiebaName, currentAlbum);
                }
            }
        }

        private void toolStripButton_goto_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.toolStripComboBox_tiebaName.Text))
            {
                return;
            }
            if (this.toolStripComboBox_tiebaName.Text == "请输入贴吧名称")
            {
                return;
            }
            string[] arr = this.toolStripComboBox_tiebaName.Text.Replace("\\", "/").Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length > 0)
            {
                if (this.tiebaName != arr[0])
                {
                    currentAlbum = null;
                    doubleBufferListView_albums.Items.Clear();
                    doubleBufferListView_pics.Items.Clear();
                }
                tiebaName = arr[0];
                LoadAlbums(tiebaName);
                if (arr.Length > 1 && doubleBufferListView_albums.Items.ContainsKey(arr[1]))
                {
                    this.currentAlbum = this.doubleBufferListView_albums.Items[arr[1]] as Album;
                    LoadPictures(tiebaName, this.currentAlbum);
                }
                if (!this.toolStripComboBox_tiebaName.Items.Contains(this.toolStripComboBox_tiebaName.Text))
                {
                    this.toolStripComboBox_tiebaName.Items.Add(this.toolStripComboBox_tiebaName.Text);
                }
            }
        }

        private void LoadAlbums(string tiebaName)
        {
            if (string.IsNullOrEmpty(tiebaName))
                return;

            this.status_status.Text = string.Format("正在打开贴吧 {0}...", tiebaName);
            this.toolStripComboBox_tiebaName.Text = tiebaName;
            doubleBufferListView_albums.Items.Clear();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                int aum = 0;
                int can = 0;

                int albumCount = 0;
                int total = 0;
                foreach (Album album in TiebaAlbumAPI.GetAlbums(user, tiebaName, out sid))
                {
                    album.Text = string.Format("{0}({1})", album.AlbumName, album.AlbumPicCount);
                    album.ImageIndex = 0;
                    album.ToolTipText = album.Text;
                    doubleBufferListView_albums.Items.Add(album);
                    albumCount++;
                    total += album.AlbumPicCount;

                    if (currentAlbum != null && currentAlbum.AlbumName == album.AlbumName)
                    {
                        currentAlbum = album;
                    }
                }

                TiebaAlbumAPI.GetAlbumUsedStatus(user, tiebaName, out aum, out can);
                tiebaInfo1.SetInfo(tiebaName, aum, can, albumCount, total);
                ShowPropertyWindow(tiebaInfo1);

                this.status_status.Text = string.Format("贴吧：{0}   总空间：{1}M    已使用：{2}M    剩余：{3}M", tiebaName, aum, can, aum - can);
            }
            catch (Exception ex)
            {
                this.status_status.Text = ex.Message;
                MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        private void LoadPictures(string tiebaName, Album album)
        {
            if (album == null) return;

            this.status_status.Text = string.Format("正在打开相册 {0}...", album.AlbumName);
            this.toolStripComboBox_tiebaName.Text = tiebaName + "/" + album.AlbumName;
            this.doubleBufferListView_pics.Items.Clear();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                List<Picture> pictures = new List<Picture>();
                foreach (Picture pic in TiebaAlbumAPI.GetPictures(user, tiebaName, album))
                {
                    pic.Text = pic.PicName;
                    pic.ImageIndex = 0;
                    pic.ToolTipText = pic.Text;
                    pic.SubItems.Add(pic.PicSize);
                    pic.SubItems.Add(album.AlbumName);

                    pictures.Add(pic);
                }
                this.doubleBufferListView_pics.Items.AddRange(pictures.ToArray());

                this.status_status.Text = string.Format("当前相册：{0}   图片数：{1}", currentAlbum.AlbumName, currentAlbum.AlbumPicCount);
            }
            catch (Exception ex)
            {
                this.status_status.Text = ex.Message;
                MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        public Album[] Albums
        {
            get
            {
                List<Album> albums = new List<Album>();
                foreach (Album album in this.doubleBufferListView_albums.Items)
                {
                    albums.Add(album);
                }
                return albums.ToArray();
            }
        }

        void uploader1_FinishedAll(object sender, EventArgs e)
        {
            System.Media.SystemSounds.Exclamation.Play();
            RefreshAll();
        }

        void ShowPropertyWindow(UserControl control)
        {
            this.pictrueInfo1.Visible = this.pictrueInfo1.Equals(control);
            this.albumInfo1.Visible = this.albumInfo1.Equals(control);
            this.tiebaInfo1.Visible = this.tiebaInfo1.Equals(control);
        }

        private void 登录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainForm.CheckLogin(user);
        }

        private void toolStripComboBox_tiebaName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                toolStripButton_goto_Click(null, null);
            }
        }

        private void doubleBufferListView_albums_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F2)
            {
                重命名ToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyData == Keys.Delete)
            {
                删除ToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                foreach (ListViewItem item in this.doubleBufferListView_albums.Items)
                {
                    item.Selected = true;
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                RefreshAll();
            }
        }

        void doubleBufferListView_albums_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                doubleBufferListView_albums_MouseUp(null, null);
            }
        }

        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doubleBufferListView_albums_ItemActivate(null, null);
        }

        void doubleBufferListView_albums_ItemActivate(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_albums.SelectedItems.Count == 0) return;
            currentAlbum = this.doubleBufferListView_albums.SelectedItems[0] as Album;
            LoadPictures(tiebaName, currentAlbum);
            this.doubleBufferListView_pics.Focus();
        }

        private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void 下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedIndex = 0;

            if (MivaZa.G.FolderDlg.ShowDialog() == DialogResult.OK)
            {
                MivaZa.Settings.Default.SaveDir = MivaZa.G.FolderDlg.SelectedPath;

                List<DoWorkForm.Task> tasks = new List<DoWorkForm.Task>();
                foreach (Album a in doubleBufferListView_albums.SelectedItems)
                {
                    if (a.AlbumPicCount != 0)
                    {
                        DoWorkForm.Task task = new DoWorkForm.Task(typeof(TiebaAlbumAPI), null, "GetPictures", new object[] { user, tiebaName, a }, string.Format("获取相册“{0}”中的图片列表", a.AlbumName));
                        tasks.Add(task);
                    }

                }

                if (tasks.Count == 0)
                    return;

                DoWorkForm f = new DoWorkForm(tasks.ToArray());
                f.ShowDialog();
                if (f.LastError != null)
                {
                    MessageBox.Show(f.LastError.Message);
                    return;
                }

                if (!f.Success)
                    return;

                foreach (DoWorkForm.Task task in tasks)
                {
                    if (task.Success)
                    {
                        Picture[] pictures = task.Result as Picture[];
                        foreach (Picture pic in pictures)
                        {
                            string localPath = string.Format("{0}\\{1}\\{2}.jpg", MivaZa.G.FolderDlg.SelectedPath, Obnevex.com.Downloader.Task.GetValidFileName(pic.Album.AlbumName), Obnevex.com.Downloader.Task.GetValidFileName(pic.PicName));
                            Obnevex.com.Downloader.Task t = new Obnevex.com.Downloader.Task(pic.PicLURL, localPath, "");
                            this.downloader1.AddTask(t);
                        }
                    }
                }
                this.downloader1.ExecuteAllTasks();
            }
        }

        private void contextMenuStrip_albums_Opening(object sender, CancelEventArgs e)
        {
            if (tiebaName == null)
            {
                e.Cancel = true;
                return;
            }
            foreach (ToolStripItem i in this.contextMenuStrip_albums.Items)
            {
                ToolStripMenuItem item = i as ToolStripMenuItem;
                if (item != null && item.Name != "新建相册ToolStripMenuItem" && item.Name != "刷新ToolStripMenuItem")
                {
                    bool b = doubleBufferListView_albums.SelectedItems.Count != 0;
                    item.Enabled = b;
                }
            }
        }

        private void 新建相册ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!mainForm.CheckLogin(user))
                return;

            Random rnd = new Random();
            Album album = new Album();
            album.ImageIndex = 0;
            album.AlbumName = string.Format("新建相册{0}", rnd.Next(1000, 9999));
            album.Text = string.Format("{0}({1})", album.AlbumName, album.AlbumPicCount);
            this.Cursor = Cursors.WaitCursor;
            try
            {
                TiebaAlbumAPI.CreateAlbum(user, tiebaName, album.AlbumName, album.AlbumName, sid);
                this.doubleBufferListView_albums.Items.Insert(0, album);
                album.BeginEdit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        private void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_albums.SelectedItems.Count == 0) return;

            if (!mainForm.CheckLogin(user))
                return;

            Album album = this.doubleBufferListView_albums.SelectedItems[0] as Album;
            album.BeginEdit();
        }

        private void doubleBufferListView_albums_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (!mainForm.CheckLogin(user))
            {
                e.CancelEdit = true;
                return;
            }
        }

        private void doubleBufferListView_albums_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            Album album = this.doubleBufferListView_albums.Items[e.Item] as Album;
            e.CancelEdit = true;
            if (!string.IsNullOrEmpty(e.Label))
            {
                string albumName = e.Label;
                albumName = System.Text.RegularExpressions.Regex.Replace(albumName, @"\(\d+\)", "");

                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (string.IsNullOrEmpty(album.AlbumDescription))
                    {
                        album.AlbumDescription = TiebaAlbumAPI.GetAlbumDescription(user, tiebaName, album.AlbumName);
                    }
                    TiebaAlbumAPI.ModifyAlbum(user, tiebaName, albumName, album.AlbumDescription, album.AlbumName, sid);
                    album.AlbumName = albumName;

                    albumInfo1.SetInfo(this, album);
                    toolStripComboBox_tiebaName.Text = string.Format("{0}/{1}", tiebaName, album.AlbumName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                album.Text = string.Format("{0}({1})", album.AlbumName, album.AlbumPicCount);

                this.Cursor = Cursors.Default;
            }
        }

        private void 上传ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_albums.SelectedItems.Count == 0) return;

            if (!mainForm.CheckLogin(user))
                return;

            Album album = this.doubleBufferListView_albums.SelectedItems[0] as Album;

            G.FileDlg.Multiselect = true;
            this.tabControl1.SelectedIndex = 1;
            G.FileDlg.Title = "请选择上传的图片(可多选)";
            G.FileDlg.Filter = "图片文件|*.jpg;*.gif;*.jpeg;*.bmp;*.tiff;*.png";
            if (G.FileDlg.ShowDialog() == DialogResult.OK)
            {
                foreach (string str in G.FileDlg.FileNames)
                {
                    Obnevex.com.Uploader.Task task = TiebaAlbumAPI.CreateUploadTask(user, tiebaName, album.AlbumName, str, sid);
                    this.uploader1.AddTask(task);
                }
            }
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.doubleBufferListView_albums.SelectedItems.Count == 0) return;

            if (!mainForm.CheckLogin(user))
                return;

            if (MessageBox.Show("确认删除所选相册？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                return;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (Album album in this.doubleBufferListView_albums.SelectedItems)
                {
                    TiebaAlbumAPI.DeleteAlbum(user, tiebaName, album.AlbumName, sid);
                    album.Remove();
                    if (currentAlbum != null && album.AlbumName == currentAlbum.AlbumName)
                    {
                        currentAlbum = null;
                        this.doubleBufferListView_pics.Items.Clear();
                        toolStripComboBox_tiebaName.Text = tiebaName;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        private void doubleBufferListView_albums_MouseUp(object sender, MouseEventArgs e)
        {
            bool b = this.doubleBufferListView_albums.SelectedItems.Count > 0;
            if (b)
            {
                Album im = this.doubleBufferListView_albums.SelectedItems[0] as Album;
                albumInfo1.SetInfo(this, im);
                ShowPropertyWindow(albumInfo1);
            }
            else
            {
                ShowPropertyWindow(tiebaInfo1);
            }
        }

        private void doubleBufferListView_albums_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool b = this.doubleBufferListView_albums.SelectedItems.Count > 0;
            if (b)
            {
                this.status_status.Text = string.Format("选择了 {0} 个相册", this.doubleBufferListView_albums.SelectedItems.Count);
            }
            else
            {
                this.status_status.Text = string.Format("当前贴吧：{0}   相册数：{1}", tiebaName, this.doubleBufferListView_albums.Items.Count);
            }
        }

        private ImageList imageList_albums;
        private ImageList imageList_pics;
        private ContextMenuStrip contextMenuStrip_albums;
        private ToolStripMenuItem 打开ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 新建相册ToolStripMenuItem;
        private ToolStripMenuItem 重命名ToolStripMenuItem;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private ToolStripMenuItem 下载ToolStripMenuItem;
        private ToolStripMenuItem 上传ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem 刷新ToolStripMenuItem;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox toolStripComboBox_tiebaName;
        private ToolStripButton toolStripButton_goto;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private Panel panel2;
        private Obnevex.com.Downloader.DoubleBufferListView doubleBufferListView_albums;
        private Obnevex.com.Downloader.DoubleBufferListView doubleBufferListView_pics;
        private ContextMenuStrip contextMenuStrip_pics;
        private ToolStripMenuItem 下载ToolStripMenuItem1;
        private ToolStripMenuItem 上传ToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem 重命名ToolStripMenuItem1;
        private ToolStripMenuItem 删除ToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem 刷新FToolStripMenuItem;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripDropDownButton toolStripDropDownButton_user;
        private TiebaInfo tiebaInfo1;
        private AlbumInfo albumInfo1;
        private PictrueInfo pictrueInfo1;
        private ToolStripMenuItem 移动到ToolStripMenuItem;
        private ColumnHeader columnHeader3;
        private TabControl tabControl1;
        private TabPage tabPage_download;
        private Obnevex.com.Downloader.Downloader downloader1;
        private TabPage tabPage_upload;
        private Obnevex.com.Uploader.Uploader uploader1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel status_download;
        private ToolStripStatusLabel status_upload;
        private ToolStripMenuItem 我加入的贴吧ToolStripMenuItem;
        private ToolStripMenuItem 我加入的俱乐部ToolStripMenuItem;
        private ToolStripMenuItem 登录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel status_status;
        private ToolStripMenuItem 设为封面ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem 复制URLToolStripMenuItem;
    }
}
