/*
 * Shows the files stored in an album folder as a list, rebuilding each file from the album's
 * pictures whose names decode as file parts, and runs download, upload, delete, refresh and play
 * actions on the selected entry. LoadFiles groups parts into NetFile objects and stores each in
 * its list item's Tag, and the action handlers read it back from the first selected item. The
 * upload and delete handlers end by calling the refresh handler, which asks the parent Form_Main
 * to reload albums and pictures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MivaZa;

namespace NetStore2
{
    public partial class FileList : UserControl
    {
        /// <summary>
        /// Both dialogs are kept for the control's lifetime and reused by every download and
        /// upload.
        /// </summary>
        private SaveFileDialog saveFileDialog = new SaveFileDialog();
        private OpenFileDialog openFileDialog = new OpenFileDialog();

        /// <summary>
        /// Album whose pictures hold the file parts; while it is null, LoadFiles and every handler
        /// below return without doing anything.
        /// </summary>
        public Album Folder = null;
        /// <summary>
        /// The upload and refresh handlers call into this form directly, so they require the
        /// control to sit on a Form_Main.
        /// </summary>
        private Form_Main mainForm = null;//父窗口
        public FileList()
        {
            InitializeComponent();
            this.Load += new EventHandler(FileList_Load);
        }

        private void FileList_Load(object sender, EventArgs e)
        {
            mainForm = this.ParentForm as Form_Main;
        }

        /// <summary>
        /// Checks the owner's file rights, then rebuilds the list from scratch: it decodes every
        /// picture name, merges parts into NetFile objects, and adds one item per file.
        /// </summary>
        public void LoadFiles()
        {
            if (Folder == null)
            {
                return;
            }
            // Read again here so a call made before the Load event still finds the parent form.
            mainForm = this.ParentForm as Form_Main;
            //更新U盘
            try
            {
                // A user without file rights gets a disabled control and a message, and no list is
                // built; an exception while reading the user also disables the control.
                if (Folder.BaseUser.HasFilePower == false)
                {
                    this.Enabled = false;
                    MessageBox.Show(string.Format("“{0}”还没有开通相册U盘的功能，请联系QQ12345678以获得帮助。", Folder.BaseUser.Username));
                    return;
                }
                else
                {
                    this.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                this.Enabled = false;
                MessageBox.Show(ex.Message);
                return;
            }

            // Parts are grouped by their creation time, so every part of one upload lands in the
            // same NetFile and two files with the same creation time would merge into one.
            Dictionary<DateTime, NetFile> files = new Dictionary<DateTime, NetFile>();
            Picture[] pics = Folder.Pictures;
            foreach (Picture p1 in pics)
            {
                // Pictures whose names do not decode to a part come back null and are ignored, so
                // ordinary photos in the album never show up as files.
                PartFileInfo p = PartFileInfo.Decode(p1.Name);
                if (p != null)
                {
                    p.Pic = p1;
                    NetFile n = null;
                    if (files.ContainsKey(p.CreateDateTime))
                    {
                        n = files[p.CreateDateTime];
                    }
                    else
                    {
                        n = new NetFile(p.Filename, p.Filesize, p.CreateDateTime);
                        files.Add(p.CreateDateTime, n);
                    }
                    // Only the first part with a given number fills its slot and counts; with
                    // parts 0, 1, 1 the file gets PartsCount 2 and one entry in
                    // SuperFluousPartFiles.
                    if (n.PartFiles[p.PartNo] == null)
                    {
                        n.PartFiles[p.PartNo] = p;
                        n.PartsCount++;
                    }
                    else
                    {
                        n.SuperFluousPartFiles.Add(p);
                    }
                }
            }
            //显示列表
            listView1.Items.Clear();
            // Each item is keyed by the file name, which is what the upload handler's ContainsKey
            // check and its lookup after upload rely on.
            foreach (NetFile n in files.Values)
            {
                string iconkey = "icon" + n.Extension;
                ListViewItem item = listView1.Items.Add(n.Filename, n.Filename, iconkey);
                item.SubItems.Add(PublicMethods.GetDisplayFileSize(n.Filesize));
                // FullPercent is a fraction, so 0.5 shows as "50.0%".
                item.SubItems.Add(string.Format("{0:0.0}%", n.FullPercent * 100));
                item.SubItems.Add(n.CreateDateTime.ToString());
                item.Tag = n;
                item.ToolTipText = n.Filename;
                // Icons are shared by extension: the first file with a given extension adds its
                // icon under "icon" plus the extension, and later files reuse that key.
                if (!imageList1.Images.ContainsKey(iconkey))
                {
                    imageList1.Images.Add(iconkey, n.Icon);
                }
                item.ImageKey = iconkey;
            }
        }

        private void toolStripButton_download_Click(object sender, EventArgs e)
        {
            if (Folder == null)
            {
                return;
            }
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            NetFile f = listView1.SelectedItems[0].Tag as NetFile;
            saveFileDialog.FileName = f.Filename;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The download window is shown without blocking, so the list stays usable; only
                // errors thrown while creating or showing it are caught here.
                Form_DownloadFile fdf = new Form_DownloadFile(f, saveFileDialog.FileName);
                fdf.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStripButton_upload_Click(object sender, EventArgs e)
        {
            if (Folder == null)
            {
                return;
            }
            // Uploading needs a logged-in owner; CheckLogin on the main form decides, and a false
            // result ends the handler.
            if (!mainForm.CheckLogin(Folder.BaseUser))
            {
                return;
            }
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            long len = G.FileLen(openFileDialog.FileName);
            // The limit is 1024 * 1024 * 1000 = 1,048,576,000 bytes; a file one byte larger is
            // refused.
            if (len > 1024 * 1024 * 1000)
            {
                MessageBox.Show("最大只支持单个文件" + PublicMethods.GetDisplayFileSize(1024.0 * 1024 * 1000));
                return;
            }
            string filename = System.IO.Path.GetFileName(openFileDialog.FileName);
            // Duplicates are judged only by the bare file name against the list keys, so a
            // same-named file from another local folder is also refused.
            if (listView1.Items.ContainsKey(filename))
            {
                MessageBox.Show("不要重复上传同一文件！");
                return;
            }
            NetFile netFile = new NetFile(openFileDialog.FileName, len, DateTime.Now);
            try
            {
                Form_UploadFile frm = new Form_UploadFile(this.Folder, netFile);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // The list is refreshed whether the upload finished or threw; the lookup by name then
            // returns null when no item has that key, and nothing gets selected.
            toolStripButton_refresh_Click(null, null);
            listView1.Focus();
            ListViewItem t = listView1.Items[netFile.Filename];
            if (t != null)
            {
                t.Selected = true;
            }
        }

        private void toolStripButton_refresh_Click(object sender, EventArgs e)
        {
            if (Folder == null)
            {
                return;
            }
            try
            {
                // The user's albums are fetched again first, so the main form's reloads work on
                // fresh data.
                Folder.BaseUser.LoadAlbums();
                mainForm.LoadAlbums(Folder.BaseUser);
                mainForm.LoadPictures(Folder);
                listView1.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStripButton_delete_Click(object sender, EventArgs e)
        {
            if (Folder == null)
            {
                return;
            }
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            NetFile f = listView1.SelectedItems[0].Tag as NetFile;
            if (MessageBox.Show(string.Format("确认删除文件：“{0}”？", f.Filename), "删除文件", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
            {
                return;
            }
            List<Picture> pics = new List<Picture>();
            // Only parts in numbered slots are passed on for deletion; pictures kept in
            // SuperFluousPartFiles are not included.
            foreach (PartFileInfo i in f.PartFiles)
            {
                if (i != null)
                {
                    pics.Add(i.Pic);
                }
            }
            // When the file has no parts, neither the delete window nor the refresh runs.
            if (pics.Count > 0)
            {
                Form_DelPic dp = new Form_DelPic(pics.ToArray());
                dp.ShowDialog();
                toolStripButton_refresh_Click(null, null);
            }
        }

        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }
            if (Folder == null)
            {
                listView1.ContextMenuStrip = null;
                return;
            }
            // Each menu item's Tag lists the click kinds it appears for, and an "@" in it also
            // requires a login.
            string tag = "0";//0空白 1点击文件
            bool isLogin = Folder.BaseUser.IsLogin;
            listView1.ContextMenuStrip = contextMenuStrip_file;
            ListViewItem li = listView1.GetItemAt(e.Location.X, e.Location.Y);
            if (li != null)
            {
                tag = "1";
            }
            // Example: a right-click on a file while logged out gives tag "1", which shows "1" and
            // "01", hides "@1" for lack of login, and hides "@0" because it lacks "1".
            foreach (ToolStripItem item in contextMenuStrip_file.Items)
            {
                string temp = item.Tag.ToString();
                bool show = false;
                if (temp.IndexOf("@") > -1)
                {
                    show = temp.IndexOf(tag) > -1 && isLogin;
                }
                else
                {
                    show = temp.IndexOf(tag) > -1;
                }
                item.Visible = show;
            }
        }

        private void 播放PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Folder == null)
            {
                return;
            }
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            NetFile f;
            string url;
            // Only registering the file and building its URL hold the lock that the local file
            // server reads the table under; the file name is escaped so the URL stays one argument.
            lock (G.PlayFiles)
            {
                f = listView1.SelectedItems[0].Tag as NetFile;
                // The file is keyed by its creation ticks, the same number placed in the URL path;
                // playing it again leaves the existing entry in place.
                if (!G.PlayFiles.ContainsKey(f.CreateDateTime.Ticks))
                {
                    G.PlayFiles.Add(f.CreateDateTime.Ticks, f);
                }
                url = string.Format("http://{0}/{1}/{2}", WebProxy.Instance.HostName, f.CreateDateTime.Ticks, Uri.EscapeDataString(f.Filename));
            }
            // SetText retries a busy clipboard a few times itself; if it stays busy, the file is
            // played without the copy.
            try
            {
                Clipboard.SetText(url);
            }
            catch
            {
            }
            // An empty result means no program is known for this file's type, so nothing is
            // started.
            string openfile = G.GetOpenFileApplicationPath(f.Filename);
            if (string.IsNullOrEmpty(openfile))
            {
                MessageBox.Show("无法播放此文件！");
                return;
            }
            try
            {
                // The URL is passed as the player's argument, so the player reads the file over
                // HTTP rather than from disk.
                System.Diagnostics.Process.Start(openfile, url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
