/*
 * Main window that lists accounts in a tree, shows each account's albums as child nodes, and shows
 * the open album's pictures in one of four views. The data moves through the controls themselves.
 * Account nodes are keyed by username and hold a User in Tag. Album nodes are keyed by album name
 * and hold an Album. listView1.Tag holds the open Album, and each list item's Tag holds a Picture.
 * Most actions first confirm the user is logged in through CheckLogin, then open a modal dialog
 * that does the remote work, then call user.LoadAlbums, LoadAlbums and LoadPictures in that order
 * to rebuild the tree and the list. Context-menu items are shown or hidden from their Tag strings.
 * Thumbnails are fetched on pool threads that a 3-second timer starts, and the results are
 * marshalled back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MivaZa;
using View = MivaZa.View;

namespace NetStore2
{
    /// <summary>
    /// 主窗体MDI容器
    /// </summary>
    public partial class Form_Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the account list. LoadUsers, the add and delete handlers and the transfer submenu
        /// all read or change it.
        /// </summary>
        private BaiduBlog baidu;
        /// <summary>
        /// One dialog instance is reused for every download, so its SelectedPath from the last
        /// download is still set the next time it opens.
        /// </summary>
        private FolderBrowserDialog folderDlg;

        /// <summary>
        /// Matches IsItemVisible so a thread-pool worker can pass that check to the UI thread
        /// through Control.Invoke.
        /// </summary>
        private delegate bool IsItemVisibleDelegate(ListViewItem item);

        /// <summary>
        /// InitializeComponent must run first, because every line after it uses the
        /// designer-created controls.
        /// </summary>
        public Form_Main()
        {
            InitializeComponent();

            // The picture viewer raises this event when it enters or leaves full screen. The
            // window chrome is adjusted in pictureViewBox1_FullScreen.
            pictureViewBox1.FullScreen += new PictureViewBox.FullScreenEventHandler(pictureViewBox1_FullScreen);

            baidu = new BaiduBlog();
            folderDlg = new FolderBrowserDialog();
            folderDlg.Description = "请选择保存目录：";
            // This is a static event, so it fires for any User instance. The handler finds the
            // matching tree node by username and ignores users that have no node.
            User.UserLoginStatusChanged += new EventHandler(User_UserLoginStatusChanged);

            // Applies the saved view mode at construction. The list is still empty, so this only
            // sets button states and which control is visible.
            ChangeView(Settings.Default.CurView);
        }

        #region 全屏图片浏览
        /// <summary>
        /// When entering full screen, a maximized window is first restored to Normal so that the
        /// later Maximize is applied to the borderless window.
        /// </summary>
        private void pictureViewBox1_FullScreen(bool IsFullScreen)
        {
            if (!IsFullScreen)
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                // When leaving full screen, the account panel goes back to the state chosen with
                // the show/hide toolbar button, not to whatever it was before.
                this.splitContainer1.Panel1Collapsed = this.toolStripButton_showOrHideUser.Checked;
            }
            else
            {
                if (this.WindowState == FormWindowState.Maximized)
                    this.WindowState = FormWindowState.Normal;

                this.splitContainer1.Panel1Collapsed = true;
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
            }

            // The menu, toolbar and status bar are hidden together in full screen and shown
            // together otherwise.
            this.menuStrip1.Visible = this.toolStrip1.Visible = this.statusStrip1.Visible = !IsFullScreen;
            // The window stays above other windows only while in full screen.
            this.TopMost = IsFullScreen;
        }
        #endregion

        #region 用户登录状态改变时，刷新图标
        /// <summary>
        /// sender is expected to be a User. bool.ToString gives "True" or "False", and these are
        /// the key names of the two account icons in imageList_pic.
        /// </summary>
        private void User_UserLoginStatusChanged(object sender, EventArgs e)
        {
            User user = sender as User;
            TreeNode node = this.treeView1.Nodes[user.Username];
            if (node != null)
            {
                node.ImageKey = node.SelectedImageKey = user.IsLogin.ToString();
            }
        }
        #endregion

        #region 右键菜单响应
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            // 选中当前节点
            TreeNode node = this.treeView1.GetNodeAt(e.Location);
            // The login entry is hidden up front and only shown below for an account node that is
            // not logged in. The loop skips it.
            this.loginToolStripMenuItem.Visible = false;

            string state = "0";// 没有节点
            bool islogin = false;
            if (node != null)
            {
                this.treeView1.SelectedNode = node;
                // The node's Tag type decides the kind: a User Tag means an account node, and
                // anything else is treated as an album node.
                if (node.Tag.GetType() == typeof(User))//用户节点
                {
                    User u = node.Tag as User;
                    this.loginToolStripMenuItem.Visible = !u.IsLogin;
                    islogin = u.IsLogin;
                    state = "1";
                }
                else//相册节点
                {
                    Album a = node.Tag as Album;
                    // For an album node, the login requirement ("@" items) is taken from the
                    // owning account.
                    islogin = a.BaseUser.IsLogin;
                    state = "2";
                }
            }

            foreach (ToolStripItem item in this.contextMenuStrip_user.Items)
            {
                // The login item's visibility was already decided above. Its plain "1" Tag would
                // otherwise show it on every account node.
                if (item.Equals(this.loginToolStripMenuItem)) continue;
                string tag = item.Tag.ToString();
                if (tag.IndexOf("@") > -1)
                {
                    // An "@" item needs both a matching state digit and a logged-in account.
                    item.Visible = tag.IndexOf(state) > -1 ? islogin : false;
                }
                else
                {
                    item.Visible = tag.IndexOf(state) > -1;
                }
            }
        }

        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            // With no album open, the menu is removed so a right click shows nothing. It is
            // reattached on the next right click once an album is open.
            if (this.listView1.Tag == null)
            {
                this.listView1.ContextMenuStrip = null;
                return;
            }
            else
            {
                string state = "0";// 没有选中图片
                Album curAlbum = this.listView1.Tag as Album;
                // The "@" rule uses the login state of the open album's owner.
                bool islogin = curAlbum.BaseUser.IsLogin;

                this.listView1.ContextMenuStrip = this.contextMenuStrip_pic;
                ListViewItem item = this.listView1.GetItemAt(e.Location.X, e.Location.Y);
                if (item != null) state = "1";// 有选中图片

                foreach (ToolStripItem it in this.contextMenuStrip_pic.Items)
                {
                    string tag = it.Tag.ToString();
                    bool visible = false;
                    if (tag.IndexOf("@") > -1)
                    {
                        visible = tag.IndexOf(state) > -1 ? islogin : false;
                        it.Visible = visible;
                        if (visible && it.Equals(this.movePicToolStripMenuItem))
                        {
                            // The move-to submenu is rebuilt every time it becomes visible, so it
                            // reflects the current albums and picture counts.
                            AddMoveToSubItems(this.movePicToolStripMenuItem, curAlbum);
                        }
                    }
                    else
                    {
                        visible = tag.IndexOf(state) > -1;
                        it.Visible = visible;
                    }

                    // The copy-to item's Tag has no "@", so it shows over any picture. Its
                    // per-account submenu is built only when a picture was hit.
                    if (visible && it.Equals(this.transferToolStripMenuItem) && state == "1")
                        AddTransferSubItems(this.transferToolStripMenuItem, curAlbum);
                }
            }
        }
        /// <summary>
        /// Replaces the submenu with one entry per other album of the same owner, labelled like
        /// "Name(12)" and carrying the target Album in Tag. If the owner has only one album, the
        /// submenu ends up empty.
        /// </summary>
        private void AddMoveToSubItems(ToolStripMenuItem item, Album curAlbum)
        {
            item.DropDownItems.Clear();

            Album[] albums = curAlbum.BaseUser.Albums;
            for (int i = 0; i < albums.Length; i++)
            {
                Album a = albums[i];
                // Album.Equals leaves out the open album, so pictures cannot be moved onto
                // themselves.
                if (!a.Equals(curAlbum))
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(string.Format("{0}({1})", a.Name, a.PicCount));
                    // moveToAlbumMenuItem_Click reads the target album back from this item's Tag.
                    menuItem.Click += new EventHandler(moveToAlbumMenuItem_Click);
                    menuItem.Tag = a;
                    item.DropDownItems.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Builds a two-level submenu: each logged-in account in baidu.Users, and under it that
        /// account's albums except the open one. Accounts that are not logged in are left out.
        /// </summary>
        private void AddTransferSubItems(ToolStripMenuItem item, Album curAlbum)
        {
            item.DropDownItems.Clear();

            // 添加子项
            foreach (User u in this.baidu.Users)
            {
                // 用户未登录则不显示
                if (!u.IsLogin) continue;
                ToolStripMenuItem itemUser = new ToolStripMenuItem(u.Username);
                // The account entry is added before its albums are read. If reading Albums throws,
                // the empty catch below leaves the entry with no children.
                item.DropDownItems.Add(itemUser);

                // 加载用户下的相册
                try
                {
                    foreach (Album a in u.Albums)
                    {
                        if (!a.Equals(curAlbum))
                        {
                            ToolStripMenuItem menuItem = new ToolStripMenuItem(string.Format("{0}({1})", a.Name, a.PicCount));
                            menuItem.Click += new EventHandler(transferMenuItem_Click);
                            menuItem.Tag = a;
                            // transferMenuItem_Click reads the target album from Tag, and the
                            // target may belong to a different account.
                            itemUser.DropDownItems.Add(menuItem);
                        }
                    }
                }
                catch
                {
                }
            }

            // The item is disabled only when no logged-in account was found. An account entry with
            // no albums under it still counts.
            if (item.DropDownItems.Count == 0)
                item.Enabled = false;
            else
                item.Enabled = true;
        }
        #endregion

        #region 状态栏显示选中图片数量
        /// <summary>
        /// 状态栏显示选中图片数量
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the number of selected pictures in the status bar, or the ready text when
            // nothing is selected.
            if (this.listView1.SelectedItems.Count == 0)
            {
                statusLabel.Text = " 就绪";
            }
            else
            {
                statusLabel.Text = string.Format(" 选择了 {0} 张图片", this.listView1.SelectedItems.Count);
            }
        }
        #endregion

        #region 图片列表快捷键

        /// <summary>
        /// F2 and Delete are compared with KeyData, so they only match with no modifier held.
        /// Ctrl+A is tested through KeyCode and e.Control, so it also matches with Shift or Alt
        /// held.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F2)//重命名
            {
                // The properties dialog is where a picture is renamed. A null sender is fine
                // because that handler ignores its arguments.
                this.propertyToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyData == Keys.Delete)//删除
            {
                this.deleteToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyCode == Keys.A && e.Control)//选中全部
            {
                // Selecting items one at a time raises SelectedIndexChanged for each one, so the
                // status text updates as it goes.
                foreach (ListViewItem item in this.listView1.Items)
                {
                    item.Selected = true;
                }
            }
        }
        #endregion

        #region 工具栏删除按钮
        /// <summary>
        /// A picture selection takes priority. Only when no picture is selected does the button
        /// delete the selected account or album node.
        /// </summary>
        private void toolStripButton_delete_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                this.deleteToolStripMenuItem_Click(null, null);
            }
            else if (this.treeView1.SelectedNode != null)
            {
                if (this.treeView1.SelectedNode.Tag.GetType() == typeof(User))
                {
                    this.delUserToolStripMenuItem_Click(null, null);
                }
                else if (this.treeView1.SelectedNode.Tag.GetType() == typeof(Album))
                {
                    this.delAlbumToolStripMenuItem_Click(null, null);
                }
            }
        }
        #endregion

        #region 加载主界面数据
        /// <summary>
        /// Fills the tree from the stored accounts. If there are none, it offers to add one.
        /// </summary>
        private void Form_Main_Load(object sender, EventArgs e)
        {
            LoadUsers();
            if (this.treeView1.Nodes.Count == 0)
            {
                DialogResult dr = MessageBox.Show("你还没有添加用户，是否现在添加？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    this.addUserToolStripMenuItem_Click(null, null);
                }
                else
                    return;
            }
            // The embedded page gets Program.Date as a query value. The browser stays visible only
            // until an album is opened.
            webBrowser1.Navigate(string.Format("http://soft.mirror.example/baidu?date={0}", Program.Date));
        }
        #endregion

        #region 树型控件事件

        // 折叠相册节点
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Collapsing only changes album icons. Account nodes keep their login-state icon.
            if (e.Node.Tag.GetType() == typeof(Album))
            {
                e.Node.ImageKey = e.Node.SelectedImageKey = "album";
            }
        }

        // 展开相册节点
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Expanding an account node rebuilds its children from user.Albums, which replaces the
            // placeholder child that LoadUsers or the add handlers put there.
            if (e.Node.Tag.GetType() == typeof(Album))
            {
                e.Node.ImageKey = e.Node.SelectedImageKey = "album_open";
            }
            else if (e.Node.Tag.GetType() == typeof(User))
            {
                LoadAlbums(e.Node.Tag as User);
            }
             
        }

        /// <summary>
        /// 双击显示相册图片列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking opens an album in the right pane. Double-clicking an account node
            // does nothing here.
            if (e.Node.Tag.GetType() == typeof(Album))
            {
                LoadPictures(e.Node.Tag as Album);
            }
        }
        #endregion

        /// <summary>
        /// 载入用户
        /// </summary>
        private void LoadUsers()
        {
            //显示用户列表
            this.treeView1.Nodes.Clear();
            // Each account node uses the username as both key and text, so Nodes[username] lookups
            // elsewhere find it.
            foreach (User user in this.baidu.Users)
            {
                TreeNode node = this.treeView1.Nodes.Add(user.Username, user.Username);
                node.Tag = user;
                node.ImageKey = node.SelectedImageKey = user.IsLogin.ToString();
                // The placeholder child gives a collapsed account an expand arrow before its
                // albums are fetched. It has no Tag.
                node.Nodes.Add("默认相册(0)");
            }
        }

        /// <summary>
        /// 载入用户下的相册
        /// </summary>
        /// <param name="user"></param>
        public void LoadAlbums(User user)
        {
            // Looks the node up by username and does nothing if the account has no node.
            TreeNode node = this.treeView1.Nodes[user.Username];
            if (node == null) return;
            try
            {
                // Children are cleared before Albums is read. If that read throws, the node is
                // left with no album children and only a message is shown.
                node.Nodes.Clear();
                foreach (Album album in user.Albums)
                {
                    string text = string.Format("{0}({1})", album.Name, album.PicCount);
                    // Album nodes are keyed by album name. LoadPictures, addAlbum and the deletion
                    // paths find them with Nodes[album.Name].
                    TreeNode n = node.Nodes.Add(album.Name, text);
                    n.Tag = album;
                    n.ToolTipText = text;
                    n.SelectedImageKey = n.ImageKey = "album";
                }
                // The address box shows "username/" for an account.
                this.toolStripTextBox_address.Text = string.Format("{0}/", user.Username);
            }
            catch (Exception)
            {
                MessageBox.Show("获取相册失败！");
            }
            // Runs whether or not loading succeeded, so the account node ends up selected either
            // way.
            this.treeView1.SelectedNode = node;
        }

        /// <summary>
        /// 加载相册图片
        /// </summary>
        /// <param name="album"></param>
        public void LoadPictures(Album album)
        {
            // The album is found again through the tree, and the instance stored in the album node
            // is used from here on. This matters after LoadAlbums has rebuilt the nodes with fresh
            // Album objects. If the account or album node is missing, the method returns without
            // any message.
            TreeNode node = this.treeView1.Nodes[album.BaseUser.Username];
            if (node == null) return;

            TreeNode albumNode = node.Nodes[album.Name];
            if (albumNode == null) return;
            album = albumNode.Tag as Album;

            Picture[] pics = null;
            try
            {
                // Reading Pictures may fetch from the server. On failure, the previous album stays
                // in the list unchanged.
                pics = album.Pictures;
            }
            catch (Exception)
            {
                MessageBox.Show("获取图片失败！");
                return;
            }

            // Sets the previously open album's node back to the closed-album icon before the new
            // album replaces it in the list.
            if (this.listView1.Tag != null)
            {
                Album curAlbum = this.listView1.Tag as Album;
                TreeNode goodNode = this.treeView1.Nodes[curAlbum.BaseUser.Username].Nodes[curAlbum.Name];
                goodNode.SelectedImageKey = goodNode.ImageKey = "album";
            }

            this.listView1.Items.Clear();
            // From here on, listView1.Tag marks the open album. The move, copy, delete, upload and
            // refresh handlers all read it.
            this.listView1.Tag = album;
            foreach (Picture pic in pics)
            {
                ListViewItem item = new ListViewItem(pic.Name);
                item.SubItems.Add(pic.Size);
                item.Tag = pic;
                // "pic" is the placeholder icon. The thumbnail loader only picks up items that
                // still have this key.
                item.ImageKey = "pic";
                item.ToolTipText = pic.Name;
                this.listView1.Items.Add(item);
            }

            albumNode.ToolTipText = album.Description;
            this.toolStripTextBox_address.Text = string.Format("{0}/{1}/", album.BaseUser.Username, album.Name);
            albumNode.SelectedImageKey = albumNode.ImageKey = "album_open";
            this.treeView1.SelectedNode = albumNode;
            this.listView1.Focus();

            // The file view and the slide view get the same album and picture array as the list.
            this.fileList1.Folder = album;
            this.pictureViewBox1.Pictures = pics;

            // Reapplies the current mode so the new pictures appear in it. For example, Slide
            // reloads the viewer and File reloads the file list.
            ChangeView(Settings.Default.CurView);
            // The start page is hidden once any album has been opened. Nothing in this class shows
            // it again.
            this.webBrowser1.Visible = false;
        }

        #region 用户操作

        /// <summary>
        /// 检查用户是否已经登录
        /// </summary>
        /// <param name="user">要检查的用户</param>
        /// <returns>已登录返回true， 未登录返回false</returns>
        public bool CheckLogin(User user)
        {
            // 用户未登录
            if (!user.IsLogin)
            {
                // If the user is not logged in, shows the login dialog modally. After a successful
                // login, it reloads the account's albums and rebuilds its tree node. Callers use
                // the return value as a guard before any remote change.
                Form_Login dlg_login = new Form_Login(user);
                dlg_login.ShowDialog();

                // 判断是否登录
                if (user.IsLogin)
                {
                    try
                    {
                        // user.LoadAlbums refreshes the data, and LoadAlbums(user) then rebuilds
                        // the nodes from it. A failure here is shown, but the login result is
                        // still returned.
                        user.LoadAlbums();
                        LoadAlbums(user);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            return user.IsLogin;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The account comes from the selected node, or from its parent when an album node is
            // selected.
            if (this.treeView1.SelectedNode == null) //未选中节点
            {
                MessageBox.Show("请选择用户节点！");
                return;
            }

            User user = null;
            if (this.treeView1.SelectedNode.Tag.GetType() == typeof(User))//选中用户节点
            {
                user = this.treeView1.SelectedNode.Tag as User;
            }
            else//选中相册节点
            {
                user = this.treeView1.SelectedNode.Parent.Tag as User;
            }

            // The return value is not needed here, because the login dialog already reflects the
            // result.
            CheckLogin(user);
        }

        /// <summary>
        /// 注销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loginOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resolves the account the same way as login, asks for confirmation, then logs out and
            // rebuilds that account's album nodes.
            if (this.treeView1.SelectedNode == null)//未选中节点
            {
                MessageBox.Show("请选择用户节点！");
                return;
            }

            User user = null;
            if (this.treeView1.SelectedNode.Tag.GetType() == typeof(User))//选中用户节点
            {
                user = this.treeView1.SelectedNode.Tag as User;
            }
            else//选中相册节点
            {
                user = this.treeView1.SelectedNode.Parent.Tag as User;
            }

            DialogResult dr = MessageBox.Show(string.Format("确认注销“{0}”？", user.Username), "注销登录", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            // Cancel exits before anything changes.
            if (dr == DialogResult.Cancel) return;
            try
            {
                // Albums are reloaded right after logout, so the tree shows whatever the account
                // lists in its logged-out state.
                user.LoginOut();
                user.LoadAlbums();
                LoadAlbums(user);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Asks for a username. A null or empty answer adds nothing.
            User user = new User();
            string username = Form_Input.ShowDialog("请输入登录用户名：", "");
            if (!string.IsNullOrEmpty(username))
            {
                try
                {
                    user.Username = username;
                    // If AddUser throws, the exception message is shown and no node is created,
                    // because the node is only added after this call succeeds.
                    baidu.AddUser(user);
                    TreeNode node = this.treeView1.Nodes.Add(user.Username, user.Username);
                    node.Tag = user;
                    node.ImageKey = node.SelectedImageKey = user.IsLogin.ToString();
                    // Placeholder child so the new account can be expanded. On expansion,
                    // AfterExpand replaces it with the real albums.
                    node.Nodes.Add("默认相册");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike most other handlers, this guard also rejects a node whose Tag is null.
            if (this.treeView1.SelectedNode == null || this.treeView1.SelectedNode.Tag == null || this.treeView1.SelectedNode.Tag.GetType() != typeof(User))
            {
                MessageBox.Show("请选择用户节点！");
                return;
            }

            User user = this.treeView1.SelectedNode.Tag as User;
            DialogResult dr = MessageBox.Show(string.Format("确认删除“{0}”？", user.Username), "删除用户", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.Cancel) return;

            // The account is removed from the store before its node is removed from the tree.
            baidu.DeleteUser(user);
            this.treeView1.SelectedNode.Remove();

            if (this.listView1.Tag != null)
            {
                Album album = this.listView1.Tag as Album;
                // Accounts are matched by username. If the open album belonged to the deleted
                // account, the list and address box are cleared.
                if (album.BaseUser.Username == user.Username)
                {
                    this.listView1.Tag = null;
                    this.listView1.Items.Clear();
                    this.toolStripTextBox_address.Text = "";
                }
            }
        }

        /// <summary>
        /// 显示用户属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void userPropertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an account node is accepted.
            if (this.treeView1.SelectedNode == null || this.treeView1.SelectedNode.Tag.GetType() != typeof(User))
            {
                MessageBox.Show("请选择用户节点！");
                return;
            }

            TreeNode node = this.treeView1.SelectedNode;
            User user = node.Tag as User;
            Form_User frmUser = new Form_User(user);
            frmUser.ShowDialog();

            // The properties dialog can change the login state, so the icon is refreshed
            // afterwards.
            node.ImageKey = node.SelectedImageKey = user.IsLogin.ToString();
        }
        #endregion

        #region 相册操作
        //添加相册
        private void addAlbumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Works from an account node, or from an album node through its parent. Requires
            // login. On OK, it sends the new album to the server and selects the new node.
            TreeNode node = this.treeView1.SelectedNode;
            if (node == null)
            {
                MessageBox.Show("请选择用户节点！");
                return;
            }

            User user;
            if (node.Tag.GetType() == typeof(User))
                user = node.Tag as User;
            else
            {
                // The new album is looked up under the user's node.
                node = node.Parent;
                user = node.Tag as User;
            }


            // If login is refused, the method stops before the dialog opens.
            if (!CheckLogin(user)) return;
            Album album = new Album();
            // The dialog fills in the new Album object directly. The owner is only set after OK.
            Form_Album frm = new Form_Album(album);
            frm.Text = "添加相册";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    album.BaseUser = user;
                    user.AddAlbum(album);
                    // Expanding may itself trigger AfterExpand and a reload. The explicit
                    // LoadAlbums after it rebuilds the children either way, so the new album's
                    // node exists before the lookup below.
                    node.Expand();
                    LoadAlbums(user);
                    TreeNode albumNode = node.Nodes[album.Name];
                    // If the name lookup misses, the account node stays selected.
                    if (albumNode != null) this.treeView1.SelectedNode = albumNode;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        // 删除相册
        private void delAlbumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Requires an album node and a login. The album named "默认相册" is never deleted: it can
            // only be emptied. Any other album is removed on the server and from the tree.
            TreeNode node = this.treeView1.SelectedNode;
            if (node == null || node.Tag.GetType() == typeof(User))
            {
                MessageBox.Show("请选择相册节点！");
                return;
            }

            Album album = node.Tag as Album;
            if (!CheckLogin(album.BaseUser)) return;

            // For the default album, all of its pictures go to Form_DelPic. Afterwards the list is
            // reloaded to show that album.
            if (album.Name == "默认相册")
            {
                // If the default album is already empty, the handler stops with a message and no
                // confirmation is asked.
                if (album.PicCount == 0)
                {
                    MessageBox.Show("默认相册已为空！");
                    return;
                }
                else
                {
                    DialogResult dr = MessageBox.Show("确认清空默认相册？", "删除相册", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dr == DialogResult.Cancel) return;
                    try
                    {
                        Form_DelPic fr = new Form_DelPic(album.Pictures);
                        fr.ShowDialog();
                        LoadPictures(album);
                    }
                    catch
                    {
                        MessageBox.Show("获取图片失败！");
                    }
                    return;
                }
            }
            else
            {
                DialogResult dr = MessageBox.Show(string.Format("确认删除“{0}”？", album.Name), "删除相册", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Cancel) return;
                try
                {
                    // The server delete runs first. The tree is only changed if it succeeds.
                    album.BaseUser.DeleteAlbum(album);

                    // Moves the selection to the sibling above before the node is removed.
                    if (node.PrevNode != null)
                        this.treeView1.SelectedNode = node.PrevNode;

                    node.Remove();

                    if (this.listView1.Tag != null)
                    {
                        Album curAlbum = this.listView1.Tag as Album;
                        // The open album is cleared only if it is the deleted album of the same
                        // user (Album.Equals).
                        if (curAlbum.Equals(album))
                        {
                            this.listView1.Tag = null;
                            this.listView1.Items.Clear();
                            // The address box falls back to the owning account's path.
                            this.toolStripTextBox_address.Text = album.BaseUser.Username + "/";
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

        }

        // 相册属性
        private void albumPropertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Edits the selected album in place through Form_Album. On OK, it saves the change on
            // the server and rebuilds the owner's album nodes.
            TreeNode node = this.treeView1.SelectedNode;
            if (node == null || node.Tag.GetType() == typeof(User))
            {
                MessageBox.Show("请选择相册节点！");
                return;
            }

            Album album = node.Tag as Album;
            // The name is captured before the dialog edits the album, so UpdateAlbum can still
            // find the album by its old name after a rename.
            string oldName = album.Name;
            Form_Album frm = new Form_Album(album);
            frm.Text = "相册属性";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    album.BaseUser.UpdateAlbum(oldName, album);
                    // Rebuilding re-keys the album's node under its new name.
                    LoadAlbums(album.BaseUser);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion

        #region 图片相关

        #region 查看图片
        /// <summary>
        /// 双击显示图片属性
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0) return;
            this.propertyToolStripMenuItem_Click(sender, e);
        }

        // 图片属性
        private void propertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first selected picture is edited, even when several are selected.
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择图片！");
                return;
            }

            ListViewItem item = this.listView1.SelectedItems[0];
            Picture pic = item.Tag as Picture;
            Form_Pic frmPic = new Form_Pic(pic);
            if (frmPic.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // On OK the edited picture is saved on the server, and only the item text is
                    // updated to the new name.
                    pic.BaseAlbum.UpdatePicture(pic);
                    item.Text = pic.Name;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion

        #region 删除图片

        /// <summary>
        /// Deletes every selected picture after a login check and a confirmation. Form_DelPic does
        /// the work modally, then the owner's albums and the list are rebuilt to show the new
        /// counts.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择图片！");
                return;
            }

            Album curAlbum = this.listView1.Tag as Album;
            // The open album is read from listView1.Tag. Its owner must be logged in before
            // anything is collected.
            if (!CheckLogin(curAlbum.BaseUser)) return;

            List<Picture> delPics = new List<Picture>();
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                delPics.Add(item.Tag as Picture);
            }

            // One picture gets a confirmation naming it. Several pictures get a confirmation with
            // the count, for example "这3张图片" for three.
            if (delPics.Count == 1)
            {
                DialogResult dr = MessageBox.Show(string.Format("确认删除“{0}”？", delPics[0].Name), "删除图片", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Cancel) return;
            }
            else if (delPics.Count > 1)
            {
                DialogResult dr = MessageBox.Show(string.Format("确认删除这{0}张图片？", delPics.Count), "删除图片", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Cancel) return;
            }

            Form_DelPic fr = new Form_DelPic(delPics.ToArray());
            fr.ShowDialog();

            try
            {
                // Errors during the reload are ignored, so the list can keep showing the old
                // pictures if the refresh fails.
                curAlbum.BaseUser.LoadAlbums();
                LoadAlbums(curAlbum.BaseUser);
                LoadPictures(curAlbum);
            }
            catch
            {

            }
        }

        #endregion

        #region 上传图片

        /// <summary>
        /// Uploads into the album selected in the tree. The account must be logged in, and files
        /// are chosen through Form_Upload's own file picker.
        /// </summary>
        private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            if (node == null || node.Tag.GetType() == typeof(User))
            {
                MessageBox.Show("请选择相册节点！");
                return;
            }

            Album album = node.Tag as Album;
            if (!CheckLogin(album.BaseUser)) return;
            if (album != null)
            {
                Form_Upload frm = new Form_Upload(album);
                string[] files = frm.OpenFiles();
                // AddPics receives whatever OpenFiles returned. CanUpload then decides whether
                // there is anything to send.
                frm.AddPics(files);
                if (frm.CanUpload)
                {
                    try
                    {
                        // The modal upload dialog returns once it is closed. The three reloads
                        // then refresh counts, the tree and the list, and any error in them is
                        // ignored.
                        frm.ShowDialog();
                        album.BaseUser.LoadAlbums();
                        LoadAlbums(album.BaseUser);
                        // LoadPictures switches the right pane to the album just uploaded to, even
                        // if a different album was open before.
                        LoadPictures(album);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same as the tree upload, but the target is the open album from listView1.Tag. With no
        /// album open, it does nothing.
        /// </summary>
        private void uploadToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Album album = this.listView1.Tag as Album;
            if (album != null)
            {
                if (!CheckLogin(album.BaseUser)) return;
                Form_Upload frm = new Form_Upload(album);
                string[] files = frm.OpenFiles();
                frm.AddPics(files);
                if (frm.CanUpload)
                {
                    frm.ShowDialog();
                    try
                    {
                        album.BaseUser.LoadAlbums();
                        LoadAlbums(album.BaseUser);
                        LoadPictures(album);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #region 图片列表拖拽 上传
        /// <summary>
        /// Only file drops are offered the Link effect. Any other data keeps the default effect, so
        /// the drop is refused.
        /// </summary>
        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            object data = e.Data.GetData(DataFormats.FileDrop);
            if (data != null) e.Effect = DragDropEffects.Link;
        }

        // 图片拖拽上传
        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            // A drop needs an open album and a logged-in owner.
            Album baseAlbum = this.listView1.Tag as Album;
            if (baseAlbum == null) return;
            if (!CheckLogin(baseAlbum.BaseUser)) return;
            Form_Upload frm = new Form_Upload(baseAlbum);
            List<string> fileList = new List<string>();
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            foreach (string file in files)
            {
                // Paths that are not existing files are treated as folders. PublicMethods.GetFiles
                // expands them into file paths.
                if (File.Exists(file))
                {
                    fileList.Add(file);
                }
                else
                {
                    fileList.AddRange(PublicMethods.GetFiles(file));
                }
            }
            // If nothing usable was dropped, no dialog appears.
            if (fileList.Count > 0)
            {
                frm.AddPics(fileList.ToArray());

                if (frm.CanUpload)
                {
                    frm.ShowDialog();
                    try
                    {
                        baseAlbum.BaseUser.LoadAlbums();
                        LoadAlbums(baseAlbum.BaseUser);
                        LoadPictures(baseAlbum);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        #endregion

        #region 下载图片

        /// <summary>
        /// Downloads the selected pictures into a chosen folder. Form_Download is shown without
        /// blocking, so the main window stays usable and nothing is reloaded afterwards.
        /// </summary>
        private void downloadToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择图片！");
                return;
            }

            Album album = this.listView1.Tag as Album;
            List<Picture> pics = new List<Picture>();
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                pics.Add(item.Tag as Picture);
            }

            try
            {
                if (this.folderDlg.ShowDialog() == DialogResult.OK)
                {
                    Form_Download frm = new Form_Download(pics.ToArray(), this.folderDlg.SelectedPath);
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown, not just its message.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Downloads a whole album chosen in the tree. PicCount is checked first, so an empty album
        /// is reported without fetching its picture list.
        /// </summary>
        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            if (node == null || node.Tag.GetType() == typeof(User))
            {
                MessageBox.Show("请选择相册节点！");
                return;
            }

            Album album = node.Tag as Album;
            if (album != null)
            {
                if (album.PicCount == 0) 
                {
                    MessageBox.Show("此相册没有图片！");
                    return;
                }

                if (this.folderDlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Reading Pictures may fetch from the server. A failure there shows a
                        // message and opens no download window.
                        Form_Download frm = new Form_Download(album.Pictures, this.folderDlg.SelectedPath);
                        frm.Show();
                    }
                    catch
                    {
                        MessageBox.Show("获取图片失败！");
                    }
                }
            }
        }
        #endregion

        #region 移动图片

        /// <summary>
        /// 子菜单项被点击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moveToAlbumMenuItem_Click(object sender, EventArgs e)
        {
            // The target album comes from the Tag that AddMoveToSubItems set on the clicked
            // submenu item. Form_MovePic moves the pictures modally, and then the source account
            // and the list are reloaded.
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择图片！");
                return;
            }

            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Album album = item.Tag as Album;
            List<Picture> pics = new List<Picture>();
            foreach (ListViewItem i in this.listView1.SelectedItems)
            {
                pics.Add(i.Tag as Picture);
            }

            Form_MovePic frmMove = new Form_MovePic(pics.ToArray(), album);
            frmMove.ShowDialog();

            // The open album is read again after the dialog closes. Its account's counts change
            // because pictures left it.
            Album curAlbum = this.listView1.Tag as Album;
            try
            {
                curAlbum.BaseUser.LoadAlbums();
                LoadAlbums(curAlbum.BaseUser);
                LoadPictures(curAlbum);
            }
            catch
            {

            }
        }
        #endregion

        #region 转存图片
        /// <summary>
        /// Copies the selected pictures into an album that may belong to another account, using
        /// Form_TransferPic modally.
        /// </summary>
        private void transferMenuItem_Click(object sender, EventArgs ex)
        {
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择图片！");
                return;
            }

            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Album album = item.Tag as Album;
            List<Picture> pics = new List<Picture>();
            foreach (ListViewItem i in this.listView1.SelectedItems)
            {
                pics.Add(i.Tag as Picture);
            }

            Form_TransferPic frmTransfer = new Form_TransferPic(pics.ToArray(), album);
            frmTransfer.ShowDialog();

            //目标用户节点已展开则刷新
            TreeNode userNode = this.treeView1.Nodes[album.BaseUser.Username];
            if (userNode != null && userNode.IsExpanded)
            {
                try
                {
                    album.BaseUser.LoadAlbums();
                    // LoadAlbums selects the target account's node. The LoadPictures call below
                    // moves the selection back to the open album.
                    LoadAlbums(album.BaseUser);
                }
                catch
                {

                }
            }
            // The open album's list is reloaded whether or not the target account was refreshed.
            this.LoadPictures(this.listView1.Tag as Album);
        }

        #endregion

        #region 复制图片URL

        /// <summary>
        /// 大图URL
        /// </summary>
        private void 大图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Puts the large-image URL of each selected picture on the clipboard. AppendLine puts
            // each URL on its own line, and the text ends with a line break.
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择图片！");
                return;
            }

            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                Picture pic = item.Tag as Picture;
                sb.AppendLine(pic.LUrl);
            }

            // Clipboard.SetText retries a few times while another process holds the clipboard; if
            // the clipboard stays busy, the error is shown.
            try
            {
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 小图（预览）URL
        /// </summary>
        private void 小图URLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the large-image copy, but it uses each picture's SUrl.
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择图片！");
                return;
            }

            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                Picture pic = item.Tag as Picture;
                sb.AppendLine(pic.SUrl);
            }

            try
            {
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 外链URL
        /// </summary>
        private void 外链URLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the large-image copy, except that each LUrl is rewritten first.
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择图片！");
                return;
            }

            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                Picture pic = item.Tag as Picture;
                // String.Replace swaps every occurrence of the first domain text in the URL for
                // the second.
                string url = pic.LUrl.Replace("baidu.com", "mirror.example");
                sb.AppendLine(url);
            }

            try
            {
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 刷新图片
        /// <summary>
        /// 刷新图片列表
        /// </summary>
        private void refreshPicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refreshes the open album from the server: the owner's album list, the tree, the
            // album's pictures, and finally the list. With no album open, it does nothing.
            Album album = this.listView1.Tag as Album;
            if (album == null) return;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                album.BaseUser.LoadAlbums();
                LoadAlbums(album.BaseUser);
                // GetPictures refetches the list before LoadPictures reads Pictures.
                album.GetPictures();
                LoadPictures(album);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // The catch does not rethrow, so the wait cursor is always restored.
            this.Cursor = Cursors.Default;
        }

        #endregion

        #endregion

        #region 缩略图浏览
        /// <summary>
        /// Queues thumbnail loads only for items currently on screen. It probes a grid of points
        /// over the list with GetItemAt. Example: for a 721×626 list, x takes 0 to 700 in steps of
        /// 100 (8 values) and y takes 0 to 640 in steps of 20 (33 values), which makes 264 probes.
        /// The extra cellHeight in the y bound adds one probe row past the bottom edge.
        /// </summary>
        private void LoadThumbnailImages()
        {
            // This only does work in thumbnail mode. The timer calls it every tick regardless of
            // mode.
            if (Settings.Default.CurView != View.ThumbnailImage) return;
            // is there something to work on
            if (listView1.Items.Count == 0)
                return;

            // the width and height of a "cell" containing the thumbnail and text
            int cellWidth = 100;
            // Items smaller than these steps can fall between probe points and be missed on a
            // given pass.
            int cellHeight = 20;

            // loops through the items of the listview
            for (int y = 0; y < listView1.Height + cellHeight; y += cellHeight)
            {
                for (int x = 0; x < listView1.Width; x += cellWidth)
                {
                    ListViewItem item = listView1.GetItemAt(x, y);

                    if (item != null)
                    {
                        // The item is checked and marked under a lock on itself.
                        lock (item)
                        {

                            // the thumbnail is only loaded when it hasn't been loaded before
                            if (item.ImageKey == "pic")
                            {
                                // creates a thumbnail based on the image location
                                item.ImageKey = "loading";

                                // Runs on a thread-pool thread. GetThumbnailImage returns its
                                // result to the UI thread itself.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(GetThumbnailImage), item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called from pool threads. When Invoke is needed, it runs the same check on the UI thread
        /// and converts the boxed result.
        /// </summary>
        private bool IsItemVisible(ListViewItem item)
        {
            if (this.InvokeRequired)
            {
                object result = this.Invoke(new IsItemVisibleDelegate(this.IsItemVisible), item);
                return Convert.ToBoolean(result);
            }

            // Steps from the item's top edge to its bottom edge in 5-pixel increments. It returns
            // true as soon as any step is above the list's bottom edge. Example: Bounds.Y=600 with
            // a list height of 626 gives true right away. Bounds.Y=700 gives false. An item
            // scrolled above the top has a negative Y and also counts as visible.
            int y = item.Bounds.Y;
            while (y <= item.Bounds.Y + item.Bounds.Height)
            {
                if (y < listView1.Height) return true;
                y += 5;
            }

            return false;
        }

        /// <summary>
        /// Runs twice for each item. The pool-thread pass checks that thumbnail mode is still on
        /// and the item is still listed and visible, and only then fetches the thumbnail. It then
        /// re-invokes itself on the UI thread with the same item. That pass runs the same check and
        /// fetch again and is the only one that touches LargeImageList and the item.
        /// </summary>
        private void GetThumbnailImage(object e)
        {
            Image image = null;
            ListViewItem item = e as ListViewItem;
            Picture pic = item.Tag as Picture;

            if (Settings.Default.CurView == View.ThumbnailImage && listView1.Items.Contains(item) && IsItemVisible(item))
            {
                image = pic.GetThumbnailImage();
            }

            if (this.InvokeRequired)
            {
                try
                {
                    // Exceptions from Invoke are discarded, for example when the form can no
                    // longer accept the call.
                    this.Invoke(new WaitCallback(GetThumbnailImage), e);
                }
                catch(Exception) { }
            }
            else
            {
                if (Settings.Default.CurView == View.ThumbnailImage)
                {
                    if (image != null)
                    {
                        // Thumbnails are cached in LargeImageList under the picture's SUrl, so a
                        // picture fetched before is not added twice.
                        if (!this.LargeImageList.Images.ContainsKey(pic.SUrl))
                        {
                            this.LargeImageList.Images.Add(pic.SUrl, image);
                        }
                        item.ImageKey = pic.SUrl;
                    }
                    else item.ImageKey = "pic";
                }
                else 
                {
                    // If the view changed while the fetch was running, the placeholder icon is
                    // restored.
                    item.ImageKey = "pic";
                }
            }
        }

        #endregion

        #region 视图切换

        /// <summary>
        /// The timer ticks every 3000 ms, which covers items that scrolled into view and retries.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.LoadThumbnailImages();
        }

        /// <summary>
        /// 切换显示方式
        /// </summary>
        /// <param name="view">显示模式</param>
        private void ChangeView(View view)
        {
            // Stores the mode in Settings.Default.CurView, which the thumbnail loader and
            // LoadPictures read. It then sets the checked toolbar button and shows exactly one of
            // the list, the slide viewer or the file list.
            Settings.Default.CurView = view; 

            switch (view)
            {
                case View.List:
                    this.toolStripButton_listMode.Checked = true;
                    this.toolStripButton_thumbnailMode.Checked = false;
                    this.toolStripButton_slideMode.Checked = false;
                    this.toolStripButton_fileMode.Checked = false;

                    this.pictureViewBox1.Visible = false;
                    this.fileList1.Visible = false;
                    this.listView1.Visible = true;

                    this.listView1.View = System.Windows.Forms.View.Details;
                    // Details view uses the small image list, so every item goes back to the "pic"
                    // key instead of a cached thumbnail key.
                    foreach (ListViewItem item in this.listView1.Items)
                    {
                        item.ImageKey = "pic";
                    }
                    break;
                case View.ThumbnailImage:
                    this.toolStripButton_listMode.Checked = false;
                    this.toolStripButton_thumbnailMode.Checked = true;
                    this.toolStripButton_slideMode.Checked = false;
                    this.toolStripButton_fileMode.Checked = false;

                    this.pictureViewBox1.Visible = false;
                    this.fileList1.Visible = false;
                    this.listView1.Visible = true;

                    this.listView1.View = System.Windows.Forms.View.LargeIcon;
                    // Starts loading right away instead of waiting for the next timer tick.
                    LoadThumbnailImages();
                    break;
                case View.Slide:
                    this.toolStripButton_listMode.Checked = false;
                    this.toolStripButton_thumbnailMode.Checked = false;
                    this.toolStripButton_slideMode.Checked = true;
                    this.toolStripButton_fileMode.Checked = false;

                    this.pictureViewBox1.Visible = true;
                    this.fileList1.Visible = false;
                    this.listView1.Visible = false;

                    // The slide viewer starts at the first selected picture's index, or at 0 when
                    // nothing is selected.
                    this.pictureViewBox1.LoadPictures();
                    if (this.listView1.SelectedItems.Count > 0)
                    {
                        this.pictureViewBox1.SetSelectedIndex(this.listView1.SelectedItems[0].Index);
                    }
                    else
                    {
                        this.pictureViewBox1.SetSelectedIndex(0);
                    }
                    break;
                case View.File:
                    this.toolStripButton_listMode.Checked = false;
                    this.toolStripButton_thumbnailMode.Checked = false;
                    this.toolStripButton_slideMode.Checked = false;
                    this.toolStripButton_fileMode.Checked = true;

                    this.pictureViewBox1.Visible = false;
                    this.fileList1.Visible = true;
                    this.listView1.Visible = false;

                    // The hidden list is set back to Details so a later switch to list mode starts
                    // from that state.
                    this.listView1.View = System.Windows.Forms.View.Details;
                    this.fileList1.LoadFiles();
                    break;
            }
        }
        #endregion

        private void ViewModeChanged(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            // The button Tags "0" to "3" are converted to int and cast to MivaZa.View. This relies
            // on the enum's numeric values matching that order.
            View view = (View)Convert.ToInt32(item.Tag);
            this.ChangeView(view);
        }

        /// <summary>
        /// 添加百度ID
        /// </summary>
        private void button_add_Click(object sender, EventArgs e)
        {
            //添加用户
            try
            {
                // Adds an account from the side-panel textbox. Blank input is ignored. Other
                // errors, including any from AddUser, are shown.
                if (textBox_username.Text == "") return;

                User user = new User();
                user.Username = textBox_username.Text;
                baidu.AddUser(user);
                TreeNode node = this.treeView1.Nodes.Add(user.Username, user.Username);
                node.Tag = user;
                node.ImageKey = node.SelectedImageKey = user.IsLogin.ToString();
                // Collapses every node and then expands the new account. AfterExpand then replaces
                // the placeholder with the account's real albums.
                this.treeView1.CollapseAll();
                node.Nodes.Add("默认相册");
                node.Expand();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 显示或隐藏用户栏
        /// </summary>
        private void toolStripButton_showOrHideUser_Click(object sender, EventArgs e)
        {
            // The button's Checked state is the stored state for "panel hidden". Full-screen exit
            // reads it to restore the panel.
            this.toolStripButton_showOrHideUser.Checked = !this.toolStripButton_showOrHideUser.Checked;
            this.splitContainer1.Panel1Collapsed = this.toolStripButton_showOrHideUser.Checked;
            if (this.toolStripButton_showOrHideUser.Checked)
            {
                this.toolStripButton_showOrHideUser.ToolTipText = "显示用户栏";
            }
            else
            {
                this.toolStripButton_showOrHideUser.ToolTipText = "隐藏用户栏";
            }
        }

        /// <summary>
        /// Activating a picture opens the slide view at the first selected item.
        /// </summary>
        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0) return;
            this.ChangeView(View.Slide);
        }

        private void 在线帮助OToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the help page with the system's default handler. Failures are ignored.
                System.Diagnostics.Process.Start(@"http://soft.mirror.example/baidu");
            }
            catch (Exception)
            {
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void textBox_username_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the username box acts like clicking the add button.
            if (e.KeyCode == Keys.Return)
            {
                this.button_add_Click(null, null);
            }
        }

        private void 关于AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the about box modally.
            AboutBox1 about = new AboutBox1();
            about.ShowDialog();
        }
    }
}
