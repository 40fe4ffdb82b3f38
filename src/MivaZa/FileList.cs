/*
 * A user control that lists one album's stored pictures as files made of parts, and lets the user
 * download, open, share, upload, resume, clean up and delete them. LoadFiles decodes each picture
 * name into a part descriptor, groups parts into NetFile objects and fills the list view, tagging
 * each item with its NetFile. Every menu and toolbar handler reads that tag from the one selected
 * item. Handlers that change stored data end by calling the refresh handler, which goes through
 * the main form; login checks also go through the main form reference taken at load and again in
 * LoadFiles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Obnevex.com;
using NetStore2;

namespace MivaZa
{
    public partial class FileList : UserControl
    {

        /// <summary>
        /// Holds imageList1 and contextMenuStrip_file, which are created with it, and is disposed
        /// in Dispose.
        /// </summary>
        private IContainer components;
        private ToolStrip toolStrip_fileTool;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ImageList imageList1;
        private ToolStripButton toolStripButton_download;
        private ToolStripButton toolStripButton_upload;
        private ToolStripButton toolStripButton_delete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton_refresh;
        private ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip contextMenuStrip_file;
        private ToolStripMenuItem uploadFileToolStripMenuItem;
        private ToolStripMenuItem downloadFileToolStripMenuItem;
        private ToolStripMenuItem deleteFileToolStripMenuItem;
        private ToolStripMenuItem refreshFilesToolStripMenuItem;
        private ToolStripMenuItem 播放PToolStripMenuItem;
        private ToolStripMenuItem 复制URLToolStripMenuItem;
        private ToolStripMenuItem 续传ToolStripMenuItem;
        private ToolStripMenuItem 冗余清理CToolStripMenuItem;
        /// <summary>
        /// One save dialog and one open dialog are reused by every call, so the open dialog keeps
        /// its last selection between uploads and resumes.
        /// </summary>
        private SaveFileDialog saveFileDialog = new SaveFileDialog();
        private OpenFileDialog openFileDialog = new OpenFileDialog();
        /// <summary>
        /// The album whose pictures are listed; every handler returns early while it is null, and
        /// only LoadFiles fills the list from it.
        /// </summary>
        public Album Folder;
        /// <summary>
        /// Set from ParentForm as Form_Main, so it stays null when the control sits on any other
        /// form; CheckLogin and the refresh calls depend on it.
        /// </summary>
        private Form_Main mainForm;

        public FileList()
        {
            this.InitializeComponent();
            // ParentForm is only known once the control is on a form, so the main form reference
            // is taken in Load rather than in the constructor.
            this.Load += new EventHandler(this.FileList_Load);
        }

        private void FileList_Load(object sender, EventArgs e)
        {
            mainForm = this.ParentForm as Form_Main;
        }



        /// <summary>
        /// 刷新文件列表
        /// </summary>
        public void LoadFiles()
        {
            if (Folder == null) return;
            // Taken again so the reference is present even when LoadFiles runs before Load.
            this.mainForm = this.ParentForm as Form_Main;

            try
            {
                // The whole control is disabled when the user lacks file power; an exception from
                // the check also disables it and stops before any listing.
                Enabled=Folder.BaseUser.HasFilePower;
            }
            catch(Exception ex)
            {
                Enabled = false;
                MessageBox.Show(ex.Message);
                return;
            }

            // Keyed by PartFileInfo.ToString(), so all parts whose descriptors give the same
            // string join one NetFile.
            Dictionary<string, NetFile> ds = new Dictionary<string, NetFile>();

            Picture[] pics;

            try
            {
                // Any failure here returns before the list is cleared, so the old items stay
                // shown.
                pics = this.Folder.GetPictures(true);
            }
            catch (System.Exception)
            {
                MessageBox.Show("获取文件列表失败。");
                return;
            }

            foreach (Picture pic in pics)
            {
                PartFileInfo pfi = PartFileInfo.Decode(pic.Name);

                // Pictures whose names do not decode are skipped and never appear in the list.
                if (pfi == null) continue;

                pfi.Pic = pic;

                NetFile nf;

                if (ds.ContainsKey(pfi.ToString()))
                {
                    nf = ds[pfi.ToString()];
                }
                else
                {
                    // The NetFile takes its name, size and creation time from the first part seen
                    // for that key.
                    nf = new NetFile(pfi.Filename, pfi.Filesize, pfi.CreateDateTime);
                    ds.Add(pfi.ToString(), nf);
                }

                // Each part number's slot is filled once and counted in PartsCount; a later
                // picture with the same key and part number goes to SuperFluousPartFiles. For
                // example parts 0, 1 and another 1 give PartsCount 2 and one redundant entry.
                if (nf.PartFiles[pfi.PartNo] == null)
                {
                    nf.PartFiles[pfi.PartNo] = pfi;
                    nf.PartsCount++;
                }
                else
                {
                    nf.SuperFluousPartFiles.Add(pfi);
                }

            }

            this.listView1.Items.Clear();

            foreach (NetFile nf in ds.Values)
            {
                // One image key per extension, shared by all files that have it.
                string extension = "icon" + nf.Extension;


                // The item key is the file name, which upload uses to detect an existing file and
                // to reselect the new one after refresh.
                ListViewItem item = this.listView1.Items.Add(nf.Filename, nf.Filename, extension);

                item.SubItems.Add(PublicMethods.GetDisplayFileSize(nf.Filesize));
                // FullPercent is a fraction; 0.5 is shown as 50.0%.
                item.SubItems.Add(string.Format("{0:0.0}%", nf.FullPercent * 100));
                item.SubItems.Add(nf.CreateDateTime.ToString());

                // Every handler gets the NetFile back from this Tag.
                item.Tag = nf;

                item.ToolTipText = nf.Filename;



                // The icon is added only for a new key, so later files with that extension reuse
                // it.
                if (!this.imageList1.Images.ContainsKey(extension))
                {
                    this.imageList1.Images.Add(extension, nf.Icon);
                }

                item.ImageKey = extension;
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public void toolStripButton_download_Click(object sender, EventArgs e)
        {
            if (Folder == null) return;

            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(" 请选择要下载的文件。");
                return;
            }


            // MultiSelect is off in the list view, so the first selected item is the only one.
            NetFile fi = this.listView1.SelectedItems[0].Tag as NetFile;

            string fileName = Uri.EscapeDataString(fi.Filename.Replace(" ", "_"));

            // The proxy URL is built from the upload time's Ticks and the name with spaces turned
            // into underscores and the rest escaped, for example ticks 635000000000000000 and
            // "my file.txt" give host/635000000000000000/my_file.txt.
            string url = string.Format("http://{0}/{1}/{2}", WebProxy.Instance.HostName, fi.CreateDateTime.Ticks, fileName);

            // The file is registered in G.PlayFiles under the same Ticks used in the URL; an
            // existing entry with that key is replaced by this file. The table is locked as the
            // local proxy reads it.
            lock (G.PlayFiles)
            {
                if (!G.PlayFiles.ContainsKey(fi.CreateDateTime.Ticks))
                {
                    G.PlayFiles.Add(fi.CreateDateTime.Ticks, fi);
                }
                else
                {
                    G.PlayFiles[fi.CreateDateTime.Ticks] = fi;
                }
            }



            try
            {
                // The proxy URL is copied before the save dialog opens; clipboard errors are
                // swallowed so the download still goes on.
                Clipboard.SetText(url); //复制下载地址到剪贴板

            }
            catch { }



            saveFileDialog.FileName = fi.Filename;
            // With OverwritePrompt off, the dialog accepts an existing path without asking.
            saveFileDialog.OverwritePrompt = false;

            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // Show is modeless, so this handler returns at once and the download form stays
                // open on its own.
                Form_DownloadFile frm = new Form_DownloadFile(fi, this.saveFileDialog.FileName);
                frm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// 上传文件
        /// </summary>
        public void toolStripButton_upload_Click(object sender, EventArgs e)
        {

            if (Folder == null) return;

            // The main form decides whether the user may go on; mainForm must already have been
            // set by Load or LoadFiles.
            if (!mainForm.CheckLogin(Folder.BaseUser))
            {
                return;
            }

            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            long fileLen = G.FileLen(this.openFileDialog.FileName);

            //文件大小不能超过 1000MB
            if (fileLen > 1048576000)
            {
                // 1048576 * 1000.00 is the same 1048576000-byte limit, passed as a double for
                // display.
                MessageBox.Show("最大只支持单个文件" + PublicMethods.GetDisplayFileSize(1048576 * 1000.00));
                return;
            }

            string fileName = Path.GetFileName(this.openFileDialog.FileName);

            //列表中已经存在此文件名的项
            if (this.listView1.Items.ContainsKey(fileName))
            {
                // The name matches a listed file: an incomplete one sends the user to the resume
                // menu item, a complete one is refused, and no upload starts in either case.
                ListViewItem item = this.listView1.Items[fileName];
                NetFile f = item.Tag as NetFile;



                if (f.FullPercent < 1)//文件并没有传完整
                {
                    MessageBox.Show("此文件已经存在，请选择该文件点右键‘续传’即可。");
                    return;
                }
                else
                {
                    MessageBox.Show("不要重复上传同一文件。");
                    return;
                }
            }

            // A new NetFile stamped with the current time; after refresh the item is found again
            // by Path.GetFileName of its Filename.
            NetFile fi = new NetFile(this.openFileDialog.FileName, fileLen, DateTime.Now);

            try
            {

                // The upload dialog is modal and disposed by using; its errors are shown, and the
                // list is refreshed whether or not it succeeded.
                using (Form_UploadFile frm = new Form_UploadFile(this.Folder, fi))
                    frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            this.toolStripButton_refresh_Click(null, null);
            this.listView1.Focus();
            // The string indexer yields null when no item has that key, so nothing is selected
            // then.
            ListViewItem itm = listView1.Items[Path.GetFileName(fi.Filename)];
            if (itm != null)
            {
                itm.Selected = true;
            }

        }

        /// <summary>
        /// 刷新文件列表
        /// </summary>
        private void toolStripButton_refresh_Click(object sender, EventArgs e)
        {

            if (Folder == null) return;

            try
            {
                // The user's albums are reloaded first, then the main form reloads its album list
                // and this folder's pictures; this method does not touch listView1's items itself.
                this.Folder.BaseUser.LoadAlbums();
                this.mainForm.LoadAlbums(this.Folder.BaseUser);
                this.mainForm.LoadPictures(this.Folder);
                this.listView1.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public void toolStripButton_delete_Click(object sender, EventArgs e)
        {
            if (Folder == null) return;

            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(" 请选择要删除的文件。");
                return;
            }

            NetFile fi = this.listView1.SelectedItems[0].Tag as NetFile;

            if (MessageBox.Show(string.Format("确认删除文件：“{0}”？", fi.Filename), "删除文件", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
            {
                return;
            }

            // Redundant parts and every filled part slot are both collected, so each picture that
            // LoadFiles grouped into this file is passed for deletion.
            List<Picture> dpics = new List<Picture>();

            foreach (PartFileInfo pfi in fi.SuperFluousPartFiles)
            {
                dpics.Add(pfi.Pic);
            }

            foreach (PartFileInfo pfi in fi.PartFiles)
            {
                if (pfi != null)
                {
                    dpics.Add(pfi.Pic);
                }
            }

            Picture[] pdelList = dpics.ToArray();

            // With no pictures collected, no dialog is shown and no refresh happens.
            if (pdelList.Length > 0)
            {
                Form_DelPic frm = new Form_DelPic(pdelList);
                frm.ShowDialog();
                this.toolStripButton_refresh_Click(null, null);
            }
        }

        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right button press rebuilds the menu; the menu is attached to the list view
            // here, not in the designer.
            if (e.Button != MouseButtons.Right) return;

            if (this.Folder == null)
            {
                this.listView1.ContextMenuStrip = null;
                return;
            }

            // fileOff is "0" over empty space and "1" over an item, and each menu item's Tag is
            // searched for it.
            string fileOff = "0";

            bool isLogin = this.Folder.BaseUser.IsLogin;

            this.listView1.ContextMenuStrip = this.contextMenuStrip_file;


            ListViewItem itm = this.listView1.GetItemAt(e.Location.X, e.Location.Y);

            if (itm != null)
            {
                fileOff = "1";
            }

            // A Tag containing @ also needs a login. Traced: "01" (refresh) shows in both cases;
            // "@0" (upload) shows only over empty space when logged in; "@1" items show over a
            // file when logged in; "1" items show over a file whether or not logged in.
            foreach (ToolStripItem mnu in this.contextMenuStrip_file.Items)
            {
                string tag = mnu.Tag.ToString();

                bool filter=false;

                if (tag.IndexOf("@") > -1)
                {
                    if (tag.IndexOf(fileOff) > -1 && isLogin)
                    {
                        filter = true;
                    }

                }
                else
                {
                    filter = tag.IndexOf(fileOff) > -1;
                }

                mnu.Visible = filter;
            }

            // Over a file and logged in, resume and cleanup are narrowed further: resume only for
            // incomplete files, cleanup only when redundant parts exist.
            if (itm != null)
            {
                if (isLogin==true)
                {
                    NetFile fi = itm.Tag as NetFile;

                    this.续传ToolStripMenuItem.Visible = fi.FullPercent < 1;
                    this.冗余清理CToolStripMenuItem.Visible = fi.SuperFluousPartFiles.Count > 0;
                }
            }
        }

        private void 播放PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Folder == null) return;

            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(" 请选择要打开的文件。");
                return;
            }

            NetFile fi;
            string fileName, url;

             // Registration and URL building happen under a lock on G.PlayFiles, matching how the
             // local proxy reads the table; the message and the program start come after it.
             lock(G.PlayFiles)
            {
                 fi = this.listView1.SelectedItems[0].Tag as NetFile;
                 if (!G.PlayFiles.ContainsKey(fi.CreateDateTime.Ticks))
                {
                    G.PlayFiles.Add(fi.CreateDateTime.Ticks, fi);
                }
                else
                {
                    G.PlayFiles[fi.CreateDateTime.Ticks] = fi;
                }

                fileName = Uri.EscapeDataString(fi.Filename.Replace(" ", "_"));

                url = string.Format("http://{0}/{1}/{2}", WebProxy.Instance.HostName, fi.CreateDateTime.Ticks, fileName);
            }

            // The program is chosen from the file name, and it receives the local proxy URL rather
            // than a file path as its argument.
            string exe = G.GetOpenFileApplicationPath(fi.Filename);

            if (string.IsNullOrEmpty(exe))
            {
                MessageBox.Show("无法打开此文件。");
            }
            else
            {
                try
                {
                    Process.Start(exe, url);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }


        }


        public void 复制URLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Folder == null) return;


            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(" 请选择要分享的文件！");
                return;
            }


            NetFile fi = this.listView1.SelectedItems[0].Tag as NetFile;

            //大文件分享
            if (fi.PartFiles[0] == null)
            {

                // Part 0 supplies the picture whose ID goes into the link, so a file without it
                // cannot be shared.
                MessageBox.Show("此文件已经损坏", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A file with more than one part is still shared after this notice; the link points at
            // part 0 only.
            if (fi.PartsCount > 1)
            {
                MessageBox.Show(string.Format("目前相册U盘只能分享小于{0:0}KB的文件，超过此大小只能下载文件开头的{0:0}KB。", 468), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            Picture pic = fi.PartFiles[0].Pic;
            // Built from the owner's UserDomain2, part 0's picture ID and the file name, which is
            // not escaped here, unlike the proxy URL.
            string url = string.Format("http://soft.example/{0}/{1}/{2}", pic.BaseAlbum.BaseUser.UserDomain2, pic.ID, fi.Filename);

            
            try
            {
                Clipboard.SetText(url); //复制下载地址到剪贴板
                MessageBox.Show("文件下载地址已复制到剪贴板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }            
        }








        private void 续传ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Folder == null) return;

            if (this.listView1.SelectedItems.Count == 0)
            {
                return;
            }

            if (!mainForm.CheckLogin(Folder.BaseUser))
            {
                return;
            }

            ListViewItem itm = this.listView1.SelectedItems[0];

            NetFile nf = itm.Tag as NetFile;

            // Only a FullPercent of exactly 1 counts as complete here.
            if (nf.FullPercent == 1)
            {
                MessageBox.Show("文件完整，无需续传。");
                return;
            }

            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            long fileLen = G.FileLen(this.openFileDialog.FileName);
            // The chosen file must have the recorded size in bytes; any other length stops before
            // the NetFile is changed.
            if (fileLen != nf.Filesize)
            {
                MessageBox.Show("你选择的文件与原始文件大小不一致。");
                return;
            }
            try
            {
                // The existing NetFile is reused with Filename now set to the chosen local path,
                // so its size, creation time and recorded parts reach the upload form.
                nf.Filename = this.openFileDialog.FileName;

                using (Form_UploadFile frm = new Form_UploadFile(this.Folder, nf))
                    frm.ShowDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            this.toolStripButton_refresh_Click(null, null);

            this.listView1.Focus();
            itm.Selected = true;
        }

        private void 冗余清理CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Folder == null) return;

            if (this.listView1.SelectedItems.Count == 0)
            {
                return;
            }

            if (!mainForm.CheckLogin(Folder.BaseUser))
            {
                return;
            }

            ListViewItem itm = this.listView1.SelectedItems[0];

            NetFile nf = itm.Tag as NetFile;

            if (nf.SuperFluousPartFiles.Count == 0)
            {
                MessageBox.Show("此文件没有冗余碎片，无需清理。");
                return;
            }

            // Only the redundant pictures are collected; the pictures in the part slots stay.
            List<Picture> dpics = new List<Picture>();

            foreach (PartFileInfo pfi in nf.SuperFluousPartFiles)
            {
                dpics.Add(pfi.Pic);
            }

            if (dpics.Count > 0)
            {
                Form_DelPic frm = new Form_DelPic(dpics.ToArray());
                frm.ShowDialog();

                // The completion message is shown once the dialog closes, whatever the dialog did.
                MessageBox.Show("清理冗余碎片完成。");
                this.toolStripButton_refresh_Click(null, null);
            }



        }

        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            List<string> sfile = new List<string>();
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string path in files)
            {
                // File.Exists is false for folders, so dropped directories are left out.
                if (File.Exists(path)) sfile.Add(path);
            }

            if (sfile.Count > 0)
            {
                // Folder and login are checked only once at least one real file was dropped.
                if (this.Folder == null) return;

                if (!mainForm.CheckLogin(Folder.BaseUser))
                {
                    return;
                }

                // Only the first dropped file is uploaded; the rest are ignored.
                string fileName = sfile[0];
                long fileLen = G.FileLen(fileName);

                //文件大小不能超过 1000MB
                if (fileLen > 1048576000)
                {
                    MessageBox.Show("最大只支持单个文件" + PublicMethods.GetDisplayFileSize(1048576 * 1000.00));
                    return;
                }

                NetFile fi = new NetFile(fileName, fileLen, DateTime.Now);

                try
                {

                    using (Form_UploadFile frm = new Form_UploadFile(this.Folder, fi))
                        frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                this.toolStripButton_refresh_Click(null, null);
                this.listView1.Focus();
                ListViewItem itm = listView1.Items[Path.GetFileName(fi.Filename)];

                if (itm != null)
                {
                    itm.Selected = true;
                }

            }
        }

        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            // Only files are accepted; text and other data are refused before they are dropped.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key runs the same handler as the delete button, confirmation included.
            if (e.KeyCode == Keys.Delete)
            {
                this.toolStripButton_delete_Click(null, null);
            }

        }


    }
}
