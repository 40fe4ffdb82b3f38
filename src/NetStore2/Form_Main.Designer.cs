namespace NetStore2
{
    partial class Form_Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            this.contextMenuStrip_pic = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.uploadToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.transferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movePicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyUrlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.大图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.小图URLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.外链URLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshPicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LargeImageList = new System.Windows.Forms.ImageList(this.components);
            this.imageList_pic = new System.Windows.Forms.ImageList(this.components);
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip_user = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAlbumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userPropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delAlbumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.albumPropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.用户UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.登录LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_addUser = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_deleteUser = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_userProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.相册AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.属性RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.图片DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上传UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.下载XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除DToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.属性RToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.在线帮助OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_showOrHideUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_login = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_addUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_upload = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_download = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_addFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_address = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_listMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_thumbnailMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_slideMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_fileMode = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel_userContainer = new System.Windows.Forms.Panel();
            this.panel_userSearch = new System.Windows.Forms.Panel();
            this.button_add = new System.Windows.Forms.Button();
            this.textBox_username = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader_name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_size = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.fileList1 = new MivaZa.FileList();
            this.pictureViewBox1 = new PictureViewBox();
            this.contextMenuStrip_pic.SuspendLayout();
            this.contextMenuStrip_user.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel_userContainer.SuspendLayout();
            this.panel_userSearch.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip_pic
            // 
            this.contextMenuStrip_pic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadToolStripMenuItem1,
            this.downloadToolStripMenuItem1,
            this.transferToolStripMenuItem,
            this.movePicToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.copyUrlsToolStripMenuItem,
            this.propertyToolStripMenuItem,
            this.refreshPicToolStripMenuItem});
            this.contextMenuStrip_pic.Name = "contextMenuStrip_pic";
            this.contextMenuStrip_pic.Size = new System.Drawing.Size(140, 180);
            // 
            // uploadToolStripMenuItem1
            // 
            this.uploadToolStripMenuItem1.Name = "uploadToolStripMenuItem1";
            this.uploadToolStripMenuItem1.Size = new System.Drawing.Size(139, 22);
            this.uploadToolStripMenuItem1.Tag = "@0";
            this.uploadToolStripMenuItem1.Text = "上传(&U)";
            this.uploadToolStripMenuItem1.Click += new System.EventHandler(this.uploadToolStripMenuItem1_Click);
            // 
            // downloadToolStripMenuItem1
            // 
            this.downloadToolStripMenuItem1.Name = "downloadToolStripMenuItem1";
            this.downloadToolStripMenuItem1.Size = new System.Drawing.Size(139, 22);
            this.downloadToolStripMenuItem1.Tag = "1";
            this.downloadToolStripMenuItem1.Text = "下载(&X)";
            this.downloadToolStripMenuItem1.Click += new System.EventHandler(this.downloadToolStripMenuItem1_Click);
            // 
            // transferToolStripMenuItem
            // 
            this.transferToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.transferToolStripMenuItem.Name = "transferToolStripMenuItem";
            this.transferToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.transferToolStripMenuItem.Tag = "1";
            this.transferToolStripMenuItem.Text = "复制到(&T)";
            // 
            // movePicToolStripMenuItem
            // 
            this.movePicToolStripMenuItem.Name = "movePicToolStripMenuItem";
            this.movePicToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.movePicToolStripMenuItem.Tag = "@1";
            this.movePicToolStripMenuItem.Text = "剪切到(&M)";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.deleteToolStripMenuItem.Tag = "@1";
            this.deleteToolStripMenuItem.Text = "删除(&D)";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // copyUrlsToolStripMenuItem
            // 
            this.copyUrlsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.大图ToolStripMenuItem,
            this.小图URLToolStripMenuItem,
            this.外链URLToolStripMenuItem});
            this.copyUrlsToolStripMenuItem.Name = "copyUrlsToolStripMenuItem";
            this.copyUrlsToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.copyUrlsToolStripMenuItem.Tag = "1";
            this.copyUrlsToolStripMenuItem.Text = "复制URL(&C)";
            // 
            // 大图ToolStripMenuItem
            // 
            this.大图ToolStripMenuItem.Name = "大图ToolStripMenuItem";
            this.大图ToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.大图ToolStripMenuItem.Text = "大图URL";
            this.大图ToolStripMenuItem.Click += new System.EventHandler(this.大图ToolStripMenuItem_Click);
            // 
            // 小图URLToolStripMenuItem
            // 
            this.小图URLToolStripMenuItem.Name = "小图URLToolStripMenuItem";
            this.小图URLToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.小图URLToolStripMenuItem.Text = "小图URL";
            this.小图URLToolStripMenuItem.Click += new System.EventHandler(this.小图URLToolStripMenuItem_Click);
            // 
            // 外链URLToolStripMenuItem
            // 
            this.外链URLToolStripMenuItem.Name = "外链URLToolStripMenuItem";
            this.外链URLToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.外链URLToolStripMenuItem.Text = "外链URL";
            this.外链URLToolStripMenuItem.Click += new System.EventHandler(this.外链URLToolStripMenuItem_Click);
            // 
            // propertyToolStripMenuItem
            // 
            this.propertyToolStripMenuItem.Name = "propertyToolStripMenuItem";
            this.propertyToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.propertyToolStripMenuItem.Tag = "1";
            this.propertyToolStripMenuItem.Text = "属性(&R)";
            this.propertyToolStripMenuItem.Click += new System.EventHandler(this.propertyToolStripMenuItem_Click);
            // 
            // refreshPicToolStripMenuItem
            // 
            this.refreshPicToolStripMenuItem.Name = "refreshPicToolStripMenuItem";
            this.refreshPicToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.refreshPicToolStripMenuItem.Tag = "0";
            this.refreshPicToolStripMenuItem.Text = "刷新(&F)";
            this.refreshPicToolStripMenuItem.Click += new System.EventHandler(this.refreshPicToolStripMenuItem_Click);
            // 
            // LargeImageList
            // 
            this.LargeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LargeImageList.ImageStream")));
            this.LargeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.LargeImageList.Images.SetKeyName(0, "pic");
            this.LargeImageList.Images.SetKeyName(1, "loading");
            // 
            // imageList_pic
            // 
            this.imageList_pic.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_pic.ImageStream")));
            this.imageList_pic.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_pic.Images.SetKeyName(0, "True");
            this.imageList_pic.Images.SetKeyName(1, "album");
            this.imageList_pic.Images.SetKeyName(2, "album_open");
            this.imageList_pic.Images.SetKeyName(3, "False");
            this.imageList_pic.Images.SetKeyName(4, "pic");
            // 
            // treeView1
            // 
            this.treeView1.ContextMenuStrip = this.contextMenuStrip_user;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList_pic;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(291, 583);
            this.treeView1.TabIndex = 2;
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            // 
            // contextMenuStrip_user
            // 
            this.contextMenuStrip_user.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addUserToolStripMenuItem,
            this.loginToolStripMenuItem,
            this.loginOutToolStripMenuItem,
            this.addAlbumToolStripMenuItem,
            this.delUserToolStripMenuItem,
            this.userPropertyToolStripMenuItem,
            this.uploadToolStripMenuItem,
            this.downloadToolStripMenuItem,
            this.delAlbumToolStripMenuItem,
            this.albumPropertyToolStripMenuItem});
            this.contextMenuStrip_user.Name = "contextMenuStrip_user";
            this.contextMenuStrip_user.Size = new System.Drawing.Size(142, 224);
            // 
            // addUserToolStripMenuItem
            // 
            this.addUserToolStripMenuItem.Name = "addUserToolStripMenuItem";
            this.addUserToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.addUserToolStripMenuItem.Tag = "01";
            this.addUserToolStripMenuItem.Text = "添加用户(&U)";
            this.addUserToolStripMenuItem.Click += new System.EventHandler(this.addUserToolStripMenuItem_Click);
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.loginToolStripMenuItem.Tag = "1";
            this.loginToolStripMenuItem.Text = "登录(&L)";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // loginOutToolStripMenuItem
            // 
            this.loginOutToolStripMenuItem.Name = "loginOutToolStripMenuItem";
            this.loginOutToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.loginOutToolStripMenuItem.Tag = "@1";
            this.loginOutToolStripMenuItem.Text = "注销(&L)";
            this.loginOutToolStripMenuItem.Click += new System.EventHandler(this.loginOutToolStripMenuItem_Click);
            // 
            // addAlbumToolStripMenuItem
            // 
            this.addAlbumToolStripMenuItem.Name = "addAlbumToolStripMenuItem";
            this.addAlbumToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.addAlbumToolStripMenuItem.Tag = "@12";
            this.addAlbumToolStripMenuItem.Text = "添加相册(&A)";
            this.addAlbumToolStripMenuItem.Click += new System.EventHandler(this.addAlbumToolStripMenuItem_Click);
            // 
            // delUserToolStripMenuItem
            // 
            this.delUserToolStripMenuItem.Name = "delUserToolStripMenuItem";
            this.delUserToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.delUserToolStripMenuItem.Tag = "1";
            this.delUserToolStripMenuItem.Text = "删除(&D)";
            this.delUserToolStripMenuItem.Click += new System.EventHandler(this.delUserToolStripMenuItem_Click);
            // 
            // userPropertyToolStripMenuItem
            // 
            this.userPropertyToolStripMenuItem.Name = "userPropertyToolStripMenuItem";
            this.userPropertyToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.userPropertyToolStripMenuItem.Tag = "1";
            this.userPropertyToolStripMenuItem.Text = "属性(&R)";
            this.userPropertyToolStripMenuItem.Click += new System.EventHandler(this.userPropertyToolStripMenuItem_Click);
            // 
            // uploadToolStripMenuItem
            // 
            this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
            this.uploadToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.uploadToolStripMenuItem.Tag = "@2";
            this.uploadToolStripMenuItem.Text = "上传(&U)";
            this.uploadToolStripMenuItem.Click += new System.EventHandler(this.uploadToolStripMenuItem_Click);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.downloadToolStripMenuItem.Tag = "2";
            this.downloadToolStripMenuItem.Text = "下载(&X)";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // delAlbumToolStripMenuItem
            // 
            this.delAlbumToolStripMenuItem.Name = "delAlbumToolStripMenuItem";
            this.delAlbumToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.delAlbumToolStripMenuItem.Tag = "@2";
            this.delAlbumToolStripMenuItem.Text = "删除(&D)";
            this.delAlbumToolStripMenuItem.Click += new System.EventHandler(this.delAlbumToolStripMenuItem_Click);
            // 
            // albumPropertyToolStripMenuItem
            // 
            this.albumPropertyToolStripMenuItem.Name = "albumPropertyToolStripMenuItem";
            this.albumPropertyToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.albumPropertyToolStripMenuItem.Tag = "2";
            this.albumPropertyToolStripMenuItem.Text = "属性(&R)";
            this.albumPropertyToolStripMenuItem.Click += new System.EventHandler(this.albumPropertyToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.用户UToolStripMenuItem,
            this.相册AToolStripMenuItem,
            this.图片DToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1016, 25);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 用户UToolStripMenuItem
            // 
            this.用户UToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.登录LToolStripMenuItem,
            this.ToolStripMenuItem_addUser,
            this.ToolStripMenuItem_deleteUser,
            this.ToolStripMenuItem_userProperty});
            this.用户UToolStripMenuItem.Name = "用户UToolStripMenuItem";
            this.用户UToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
            this.用户UToolStripMenuItem.Text = "用户(&U)";
            // 
            // 登录LToolStripMenuItem
            // 
            this.登录LToolStripMenuItem.Name = "登录LToolStripMenuItem";
            this.登录LToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.登录LToolStripMenuItem.Text = "登录(&L)";
            this.登录LToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_addUser
            // 
            this.ToolStripMenuItem_addUser.Name = "ToolStripMenuItem_addUser";
            this.ToolStripMenuItem_addUser.Size = new System.Drawing.Size(117, 22);
            this.ToolStripMenuItem_addUser.Text = "添加(&A)";
            this.ToolStripMenuItem_addUser.Click += new System.EventHandler(this.addUserToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_deleteUser
            // 
            this.ToolStripMenuItem_deleteUser.Name = "ToolStripMenuItem_deleteUser";
            this.ToolStripMenuItem_deleteUser.Size = new System.Drawing.Size(117, 22);
            this.ToolStripMenuItem_deleteUser.Text = "删除(&D)";
            this.ToolStripMenuItem_deleteUser.Click += new System.EventHandler(this.delUserToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_userProperty
            // 
            this.ToolStripMenuItem_userProperty.Name = "ToolStripMenuItem_userProperty";
            this.ToolStripMenuItem_userProperty.Size = new System.Drawing.Size(117, 22);
            this.ToolStripMenuItem_userProperty.Text = "属性(&R)";
            this.ToolStripMenuItem_userProperty.Click += new System.EventHandler(this.userPropertyToolStripMenuItem_Click);
            // 
            // 相册AToolStripMenuItem
            // 
            this.相册AToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加AToolStripMenuItem,
            this.删除DToolStripMenuItem,
            this.属性RToolStripMenuItem});
            this.相册AToolStripMenuItem.Name = "相册AToolStripMenuItem";
            this.相册AToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.相册AToolStripMenuItem.Text = "相册(&A)";
            // 
            // 添加AToolStripMenuItem
            // 
            this.添加AToolStripMenuItem.Name = "添加AToolStripMenuItem";
            this.添加AToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.添加AToolStripMenuItem.Text = "添加(&A)";
            this.添加AToolStripMenuItem.Click += new System.EventHandler(this.addAlbumToolStripMenuItem_Click);
            // 
            // 删除DToolStripMenuItem
            // 
            this.删除DToolStripMenuItem.Name = "删除DToolStripMenuItem";
            this.删除DToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.删除DToolStripMenuItem.Text = "删除(&D)";
            this.删除DToolStripMenuItem.Click += new System.EventHandler(this.delAlbumToolStripMenuItem_Click);
            // 
            // 属性RToolStripMenuItem
            // 
            this.属性RToolStripMenuItem.Name = "属性RToolStripMenuItem";
            this.属性RToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.属性RToolStripMenuItem.Text = "属性(&R)";
            this.属性RToolStripMenuItem.Click += new System.EventHandler(this.albumPropertyToolStripMenuItem_Click);
            // 
            // 图片DToolStripMenuItem
            // 
            this.图片DToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.上传UToolStripMenuItem,
            this.下载XToolStripMenuItem,
            this.删除DToolStripMenuItem1,
            this.属性RToolStripMenuItem1});
            this.图片DToolStripMenuItem.Name = "图片DToolStripMenuItem";
            this.图片DToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
            this.图片DToolStripMenuItem.Text = "图片(&P)";
            // 
            // 上传UToolStripMenuItem
            // 
            this.上传UToolStripMenuItem.Name = "上传UToolStripMenuItem";
            this.上传UToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.上传UToolStripMenuItem.Text = "上传(&U)";
            this.上传UToolStripMenuItem.Click += new System.EventHandler(this.uploadToolStripMenuItem_Click);
            // 
            // 下载XToolStripMenuItem
            // 
            this.下载XToolStripMenuItem.Name = "下载XToolStripMenuItem";
            this.下载XToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.下载XToolStripMenuItem.Text = "下载(&X)";
            this.下载XToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem1_Click);
            // 
            // 删除DToolStripMenuItem1
            // 
            this.删除DToolStripMenuItem1.Name = "删除DToolStripMenuItem1";
            this.删除DToolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
            this.删除DToolStripMenuItem1.Text = "删除(&D)";
            this.删除DToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // 属性RToolStripMenuItem1
            // 
            this.属性RToolStripMenuItem1.Name = "属性RToolStripMenuItem1";
            this.属性RToolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
            this.属性RToolStripMenuItem1.Text = "属性(&R)";
            this.属性RToolStripMenuItem1.Click += new System.EventHandler(this.propertyToolStripMenuItem_Click);
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.在线帮助OToolStripMenuItem,
            this.关于AToolStripMenuItem});
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // 在线帮助OToolStripMenuItem
            // 
            this.在线帮助OToolStripMenuItem.Name = "在线帮助OToolStripMenuItem";
            this.在线帮助OToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.在线帮助OToolStripMenuItem.Text = "在线帮助(&O)";
            this.在线帮助OToolStripMenuItem.Click += new System.EventHandler(this.在线帮助OToolStripMenuItem_Click);
            // 
            // 关于AToolStripMenuItem
            // 
            this.关于AToolStripMenuItem.Name = "关于AToolStripMenuItem";
            this.关于AToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.关于AToolStripMenuItem.Text = "关于(&A)";
            this.关于AToolStripMenuItem.Click += new System.EventHandler(this.关于AToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_showOrHideUser,
            this.toolStripButton_login,
            this.toolStripButton_addUser,
            this.toolStripSeparator2,
            this.toolStripButton_upload,
            this.toolStripButton_download,
            this.toolStripSeparator3,
            this.toolStripButton_addFolder,
            this.toolStripButton_delete,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.toolStripTextBox_address,
            this.toolStripSeparator5,
            this.toolStripButton_listMode,
            this.toolStripButton_thumbnailMode,
            this.toolStripButton_slideMode,
            this.toolStripButton_fileMode});
            this.toolStrip1.Location = new System.Drawing.Point(0, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1016, 31);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_showOrHideUser
            // 
            this.toolStripButton_showOrHideUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_showOrHideUser.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_showOrHideUser.Image")));
            this.toolStripButton_showOrHideUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_showOrHideUser.Name = "toolStripButton_showOrHideUser";
            this.toolStripButton_showOrHideUser.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_showOrHideUser.Text = "隐藏用户栏";
            this.toolStripButton_showOrHideUser.Click += new System.EventHandler(this.toolStripButton_showOrHideUser_Click);
            // 
            // toolStripButton_login
            // 
            this.toolStripButton_login.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_login.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_login.Image")));
            this.toolStripButton_login.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_login.Name = "toolStripButton_login";
            this.toolStripButton_login.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_login.Text = "登录";
            this.toolStripButton_login.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // toolStripButton_addUser
            // 
            this.toolStripButton_addUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_addUser.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_addUser.Image")));
            this.toolStripButton_addUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_addUser.Name = "toolStripButton_addUser";
            this.toolStripButton_addUser.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_addUser.Text = "添加用户";
            this.toolStripButton_addUser.Click += new System.EventHandler(this.addUserToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripButton_upload
            // 
            this.toolStripButton_upload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_upload.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_upload.Image")));
            this.toolStripButton_upload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_upload.Name = "toolStripButton_upload";
            this.toolStripButton_upload.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_upload.Text = "上传图片";
            this.toolStripButton_upload.Click += new System.EventHandler(this.uploadToolStripMenuItem_Click);
            // 
            // toolStripButton_download
            // 
            this.toolStripButton_download.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_download.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_download.Image")));
            this.toolStripButton_download.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_download.Name = "toolStripButton_download";
            this.toolStripButton_download.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_download.Text = "下载图片";
            this.toolStripButton_download.Click += new System.EventHandler(this.downloadToolStripMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripButton_addFolder
            // 
            this.toolStripButton_addFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_addFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_addFolder.Image")));
            this.toolStripButton_addFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_addFolder.Name = "toolStripButton_addFolder";
            this.toolStripButton_addFolder.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_addFolder.Text = "创建相册";
            this.toolStripButton_addFolder.Click += new System.EventHandler(this.addAlbumToolStripMenuItem_Click);
            // 
            // toolStripButton_delete
            // 
            this.toolStripButton_delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_delete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_delete.Image")));
            this.toolStripButton_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_delete.Name = "toolStripButton_delete";
            this.toolStripButton_delete.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_delete.Text = "删除";
            this.toolStripButton_delete.Click += new System.EventHandler(this.toolStripButton_delete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(49, 28);
            this.toolStripLabel1.Text = "地址(&D)";
            // 
            // toolStripTextBox_address
            // 
            this.toolStripTextBox_address.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox_address.Name = "toolStripTextBox_address";
            this.toolStripTextBox_address.ReadOnly = true;
            this.toolStripTextBox_address.Size = new System.Drawing.Size(300, 31);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripButton_listMode
            // 
            this.toolStripButton_listMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_listMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_listMode.Image")));
            this.toolStripButton_listMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_listMode.Name = "toolStripButton_listMode";
            this.toolStripButton_listMode.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_listMode.Tag = "0";
            this.toolStripButton_listMode.Text = "列表模式";
            this.toolStripButton_listMode.Click += new System.EventHandler(this.ViewModeChanged);
            // 
            // toolStripButton_thumbnailMode
            // 
            this.toolStripButton_thumbnailMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_thumbnailMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_thumbnailMode.Image")));
            this.toolStripButton_thumbnailMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_thumbnailMode.Name = "toolStripButton_thumbnailMode";
            this.toolStripButton_thumbnailMode.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_thumbnailMode.Tag = "1";
            this.toolStripButton_thumbnailMode.Text = "缩略图模式";
            this.toolStripButton_thumbnailMode.Click += new System.EventHandler(this.ViewModeChanged);
            // 
            // toolStripButton_slideMode
            // 
            this.toolStripButton_slideMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_slideMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_slideMode.Image")));
            this.toolStripButton_slideMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_slideMode.Name = "toolStripButton_slideMode";
            this.toolStripButton_slideMode.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_slideMode.Tag = "2";
            this.toolStripButton_slideMode.Text = "幻灯片模式";
            this.toolStripButton_slideMode.Click += new System.EventHandler(this.ViewModeChanged);
            // 
            // toolStripButton_fileMode
            // 
            this.toolStripButton_fileMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_fileMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_fileMode.Image")));
            this.toolStripButton_fileMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_fileMode.Name = "toolStripButton_fileMode";
            this.toolStripButton_fileMode.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_fileMode.Tag = "3";
            this.toolStripButton_fileMode.Text = "相册U盘模式";
            this.toolStripButton_fileMode.Click += new System.EventHandler(this.ViewModeChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel_userContainer);
            this.splitContainer1.Panel1.Controls.Add(this.panel_userSearch);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.webBrowser1);
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            this.splitContainer1.Panel2.Controls.Add(this.fileList1);
            this.splitContainer1.Panel2.Controls.Add(this.pictureViewBox1);
            this.splitContainer1.Size = new System.Drawing.Size(1016, 626);
            this.splitContainer1.SplitterDistance = 291;
            this.splitContainer1.TabIndex = 5;
            // 
            // panel_userContainer
            // 
            this.panel_userContainer.Controls.Add(this.treeView1);
            this.panel_userContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_userContainer.Location = new System.Drawing.Point(0, 43);
            this.panel_userContainer.Name = "panel_userContainer";
            this.panel_userContainer.Size = new System.Drawing.Size(291, 583);
            this.panel_userContainer.TabIndex = 4;
            // 
            // panel_userSearch
            // 
            this.panel_userSearch.Controls.Add(this.button_add);
            this.panel_userSearch.Controls.Add(this.textBox_username);
            this.panel_userSearch.Controls.Add(this.label1);
            this.panel_userSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_userSearch.Location = new System.Drawing.Point(0, 0);
            this.panel_userSearch.Name = "panel_userSearch";
            this.panel_userSearch.Size = new System.Drawing.Size(291, 43);
            this.panel_userSearch.TabIndex = 3;
            // 
            // button_add
            // 
            this.button_add.Location = new System.Drawing.Point(229, 10);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(49, 23);
            this.button_add.TabIndex = 2;
            this.button_add.Text = "查看";
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // textBox_username
            // 
            this.textBox_username.Location = new System.Drawing.Point(60, 12);
            this.textBox_username.Name = "textBox_username";
            this.textBox_username.Size = new System.Drawing.Size(163, 21);
            this.textBox_username.TabIndex = 1;
            this.textBox_username.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_username_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "百度ID";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(721, 626);
            this.webBrowser1.TabIndex = 5;
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_name,
            this.columnHeader_size});
            this.listView1.ContextMenuStrip = this.contextMenuStrip_pic;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.LargeImageList = this.LargeImageList;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(721, 626);
            this.listView1.SmallImageList = this.imageList_pic;
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // columnHeader_name
            // 
            this.columnHeader_name.Text = "图片名";
            this.columnHeader_name.Width = 218;
            // 
            // columnHeader_size
            // 
            this.columnHeader_size.Text = "大小";
            this.columnHeader_size.Width = 118;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 682);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(36, 17);
            this.statusLabel.Text = " 就绪";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1016, 626);
            this.panel1.TabIndex = 7;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // fileList1
            // 
            this.fileList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileList1.Location = new System.Drawing.Point(0, 0);
            this.fileList1.Name = "fileList1";
            this.fileList1.Size = new System.Drawing.Size(721, 626);
            this.fileList1.TabIndex = 3;
            // 
            // pictureViewBox1
            // 
            this.pictureViewBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureViewBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureViewBox1.Name = "pictureViewBox1";
            this.pictureViewBox1.Size = new System.Drawing.Size(721, 626);
            this.pictureViewBox1.TabIndex = 4;
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 704);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "百度相册助手3.0 ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Main_Load);
            this.contextMenuStrip_pic.ResumeLayout(false);
            this.contextMenuStrip_user.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel_userContainer.ResumeLayout(false);
            this.panel_userSearch.ResumeLayout(false);
            this.panel_userSearch.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_user;
        private System.Windows.Forms.ToolStripMenuItem addUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userPropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addAlbumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delAlbumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem albumPropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList_pic;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_pic;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertyToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_login;
        private System.Windows.Forms.ToolStripButton toolStripButton_addUser;
        private System.Windows.Forms.ToolStripButton toolStripButton_download;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_address;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripButton toolStripButton_delete;
        private System.Windows.Forms.ToolStripButton toolStripButton_addFolder;
        private System.Windows.Forms.ToolStripButton toolStripButton_upload;
        private System.Windows.Forms.ToolStripMenuItem 用户UToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 登录LToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_addUser;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_deleteUser;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_userProperty;
        private System.Windows.Forms.ToolStripMenuItem 相册AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 属性RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 图片DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上传UToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 下载XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除DToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 属性RToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 在线帮助OToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于AToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripMenuItem movePicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transferToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyUrlsToolStripMenuItem;
        private System.Windows.Forms.ImageList LargeImageList;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem loginOutToolStripMenuItem;
        private System.Windows.Forms.Panel panel_userContainer;
        private System.Windows.Forms.Panel panel_userSearch;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.TextBox textBox_username;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader_name;
        private System.Windows.Forms.ColumnHeader columnHeader_size;
        private MivaZa.FileList fileList1;
        private PictureViewBox pictureViewBox1;
        private System.Windows.Forms.ToolStripMenuItem refreshPicToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton_showOrHideUser;
        private System.Windows.Forms.ToolStripButton toolStripButton_listMode;
        private System.Windows.Forms.ToolStripButton toolStripButton_thumbnailMode;
        private System.Windows.Forms.ToolStripButton toolStripButton_slideMode;
        private System.Windows.Forms.ToolStripButton toolStripButton_fileMode;
        private System.Windows.Forms.ToolStripMenuItem 大图ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 小图URLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 外链URLToolStripMenuItem;
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
