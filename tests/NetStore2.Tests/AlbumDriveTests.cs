/*
 * Drives the album drive view end to end. Each test first calls OpenDrive, which signs a user in,
 * creates an album holding one ordinary picture, and stores the main form, user, album and drive
 * control in fields the helpers use. A local file is kept as several pictures named "file|index",
 * which Parts finds. Tests add or remove parts behind the view, refresh it, and then check the
 * listed progress, the messages shown, the clipboard and the bytes that come back. Answers to
 * dialogs are queued with ui.Then before the click that opens them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MivaZa;
using Xunit;

namespace NetStore2.Tests
{
    /// <summary>The album drive (相册U盘 view) of a signed-in user's album.</summary>
    public class AlbumDriveTests : AppTest
    {
        private Form_Main main;
        private User user;
        private Album album;
        private MivaZa.FileList drive;

        /// <summary>A local file of the given size with varied bytes.</summary>
        private string LocalFile(string name, int size)
        {
            byte[] data = new byte[size];
            // Seeding with the size makes the content repeatable for a given size.
            new Random(size).NextBytes(data);
            string path = Path.Combine(Temp, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>Alice signed in, a new album of hers holding one ordinary picture, opened in
        /// the 相册U盘 view.</summary>
        private void OpenDrive(Ui ui)
        {
            user = SignedIn(ui, "alice");
            album = NewAlbum(user);
            // This picture has no part suffix; the first test checks the drive starts empty
            // despite it, and the delete test expects it to be the album's last picture.
            album.UploadPicture("photo.png", new byte[] { 1, 2, 3 });
            main = OpenMain();
            Tree(main).Nodes["alice"].Expand();
            // Double-clicking the album node opens that album, and the file-mode button then
            // switches the main form to the drive view, whose control is read from its private
            // field.
            Ui.Call(main, "treeView1_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(Tree(main).Nodes["alice"].Nodes[album.Name], MouseButtons.Left, 2, 0, 0));
            Click(main, "toolStripButton_fileMode");
            drive = Field<MivaZa.FileList>(main, "fileList1");
        }

        private ListView Files
        {
            get { return Field<ListView>(drive, "listView1"); }
        }

        private ListViewItem Item(string name)
        {
            // Items are keyed by file name; a missing name yields null, which the delete test
            // relies on.
            return Files.Items[name];
        }

        private void Upload(Ui ui, string path)
        {
            // The file answer is queued first because the upload click opens the file dialog right
            // away.
            ui.Then(Ui.File(path));
            Click(drive, "toolStripButton_upload");
        }

        private void SelectOnly(string name)
        {
            // Every other item is deselected, so actions on the selection touch just this one
            // file.
            foreach (ListViewItem item in Files.Items)
                item.Selected = item.Name == name;
        }

        private Picture[] Parts(string name)
        {
            // The "|" after the name stops another file whose name merely starts with the same
            // text from matching.
            return album.GetPictures().Where(p => p.Name.StartsWith(name + "|")).ToArray();
        }

        [Fact]
        public void FilesAreUploadedInPartsFromToolbarMenuAndDropAndListedWhole()
        {
            Ui.Run(ui =>
            {
                OpenDrive(ui);
                Assert.Equal(0, Files.Items.Count);
                string big = LocalFile("big.bin", 1000000);
                DateTime before = DateTime.Now;
                Upload(ui, big);
                ListViewItem item = Item("big.bin");
                Assert.True(item.Selected);
                // The first three columns show name, size and upload progress; a complete file
                // reads "100.0%".
                Assert.Equal(new[] { "big.bin", PublicMethods.GetDisplayFileSize(1000000), "100.0%" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
                DateTime uploaded = ((NetFile)item.Tag).CreateDateTime;
                Assert.InRange(uploaded, before, DateTime.Now);
                // The date column shows the same timestamp the file object carries, which must
                // fall within the upload.
                Assert.Equal(uploaded.ToString(), item.SubItems[3].Text);
                // A 1,000,000-byte file is stored as 3 parts yet listed as one item.
                Assert.Equal(3, Parts("big.bin").Length);
                Assert.Equal(1, Files.Items.Count);

                ui.Then(Ui.File(LocalFile("menu.txt", 10)));
                Click(drive, "uploadFileToolStripMenuItem");
                string dropped = LocalFile("dropped.bin", 480001);
                // A text drag must be refused and a file drag accepted as a copy; the drop also
                // carries the temp folder itself, which does not end up in the list.
                DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "note"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                DragEventArgs files = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { dropped, Temp }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                Ui.Call(drive, "listView1_DragEnter", null, text);
                Ui.Call(drive, "listView1_DragEnter", null, files);
                Assert.Equal(DragDropEffects.None, text.Effect);
                Assert.Equal(DragDropEffects.Copy, files.Effect);
                Ui.Call(drive, "listView1_DragDrop", null, files);
                // Uploads from the toolbar, the context menu and a drop all land in one list; the
                // names are sorted because list order is not checked.
                Assert.Equal(new[] { "big.bin", "dropped.bin", "menu.txt" }, Files.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));
                Assert.Equal("100.0%", Item("dropped.bin").SubItems[2].Text);
                Assert.True(Item("dropped.bin").Selected);

                Upload(ui, big);
                // Uploading a file already on the drive again is refused with a message instead of
                // making a second copy.
                Assert.Equal("不要重复上传同一文件。", ui.LastMessage);
                string huge = Path.Combine(Temp, "huge.bin");
                // The file gets 1,000 × 1,048,576 + 1 bytes, one byte over the 1000 MB limit,
                // without writing any content.
                using (FileStream fs = File.Create(huge))
                    fs.SetLength(1048576001);
                Upload(ui, huge);
                Assert.Equal("最大只支持单个文件1000MB", ui.LastMessage);
                Assert.Equal(3, Files.Items.Count);
            });
        }

        [Fact]
        public void AFileWithPartsMissingIsResumedWithTheSameLocalFileOnly()
        {
            Ui.Run(ui =>
            {
                OpenDrive(ui);
                string local = LocalFile("resume.bin", 1000000);
                Upload(ui, local);
                Picture[] parts = Parts("resume.bin");
                // Removing part "|1" of three leaves 2/3 of the data, shown after refresh as
                // "66.7%".
                album.DeletePicture(parts.Single(p => p.Name.EndsWith("|1")));
                Click(drive, "toolStripButton_refresh");
                Assert.Equal("66.7%", Item("resume.bin").SubItems[2].Text);

                SelectOnly("resume.bin");
                // Uploading the same local file while parts are missing is steered to resume
                // instead.
                Upload(ui, local);
                Assert.Equal("此文件已经存在，请选择该文件点右键‘续传’即可。", ui.LastMessage);
                SelectOnly("resume.bin");
                // other.bin is one byte smaller, so resume rejects it on size alone.
                ui.Then(Ui.File(LocalFile("other.bin", 999999)));
                Click(drive, "续传ToolStripMenuItem");
                Assert.Equal("你选择的文件与原始文件大小不一致。", ui.LastMessage);

                SelectOnly("resume.bin");
                ui.Then(Ui.File(local));
                Click(drive, "续传ToolStripMenuItem");
                Assert.Equal("100.0%", Item("resume.bin").SubItems[2].Text);
                Picture[] after = Parts("resume.bin");
                Assert.Equal(3, after.Length);
                // Resume added only the missing part: of the 3 parts now present, 2 keep their old
                // IDs.
                Assert.Equal(2, after.Count(p => parts.Any(old => old.ID == p.ID)));
            });
        }

        [Fact]
        public void AFileIsDownloadedByteForByteAndItsLocalUrlCopied()
        {
            Ui.Run(ui =>
            {
                OpenDrive(ui);
                string local = LocalFile("down.bin", 1000000);
                Upload(ui, local);
                SelectOnly("down.bin");
                string saved = Path.Combine(Temp, "saved.bin");
                // The queued path answers the save dialog.
                ui.Then(Ui.File(saved));
                Click(drive, "toolStripButton_download");
                NetFile file = (NetFile)Item("down.bin").Tag;
                // The copied local URL is built from the proxy's host name, the file's creation
                // ticks and its name.
                Assert.Equal(string.Format("http://{0}/{1}/down.bin", MivaZa.WebProxy.Instance.HostName, file.CreateDateTime.Ticks), Clipboard.GetText());
                // The download runs in its own form, so the test waits until none is open before
                // comparing bytes.
                Ui.WaitFor(() => Application.OpenForms.OfType<Form_DownloadFile>().Count() == 0);
                Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(saved));
            });
        }

        [Fact]
        public void OpenStartsTheRegisteredProgramWithALocalUrlThatServesTheFile()
        {
            string opener = Path.Combine(Temp, "opener.sh"), opened = Path.Combine(Temp, "opened.txt");
            // The opener is a shell script that writes its first argument, the URL it was started
            // with, to opened.txt.
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            // Registering ".nsplay" with an open command makes that script the program for the
            // test file type; the finally block removes both keys even when the test fails.
            using (RegistryKey type = Registry.ClassesRoot.CreateSubKey(".nsplay"))
                type.SetValue("", "NetStore2.Test.Player");
            using (RegistryKey command = Registry.ClassesRoot.CreateSubKey(@"NetStore2.Test.Player\shell\open\command"))
                command.SetValue("", "\"" + opener + "\" \"%1\"");
            try
            {
                Ui.Run(ui =>
                {
                    OpenDrive(ui);
                    string local = LocalFile("movie.nsplay", 1000000);
                    Upload(ui, local);
                    SelectOnly("movie.nsplay");
                    Click(drive, "播放PToolStripMenuItem");
                    // The program starts asynchronously, so the test polls until the script has
                    // written a non-empty line.
                    Ui.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Trim().Length > 0);
                    string url = File.ReadAllText(opened).Trim();
                    NetFile file = (NetFile)Item("movie.nsplay").Tag;
                    Assert.Equal(string.Format("http://{0}/{1}/movie.nsplay", MivaZa.WebProxy.Instance.HostName, file.CreateDateTime.Ticks), url);
                    byte[] expected = File.ReadAllBytes(local);
                    Assert.Equal(expected, new WebClient().DownloadData(url));
                    HttpWebRequest ranged = (HttpWebRequest)WebRequest.Create(url);
                    // A range request from byte 600000 must get 206 Partial Content and exactly
                    // the rest of the file.
                    ranged.AddRange(600000);
                    using (HttpWebResponse response = (HttpWebResponse)ranged.GetResponse())
                    using (MemoryStream data = new MemoryStream())
                    {
                        response.GetResponseStream().CopyTo(data);
                        Assert.Equal(HttpStatusCode.PartialContent, response.StatusCode);
                        Assert.Equal(expected.Skip(600000), data.ToArray());
                    }

                    Upload(ui, LocalFile("notes.unregistered", 10));
                    SelectOnly("notes.unregistered");
                    Click(drive, "播放PToolStripMenuItem");
                    // A file whose extension has no registered program is reported as unopenable.
                    Assert.Equal("无法打开此文件。", ui.LastMessage);
                });
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(".nsplay");
                Registry.ClassesRoot.DeleteSubKeyTree("NetStore2.Test.Player");
            }
        }

        [Fact]
        public void CleanUpDeletesOnlyDuplicatePartsAndDeleteRemovesEveryPart()
        {
            Ui.Run(ui =>
            {
                OpenDrive(ui);
                Upload(ui, LocalFile("dup.bin", 1000000));
                NetFile file = (NetFile)Item("dup.bin").Tag;
                // Points the file object at the local source so that one part can be uploaded
                // again from it.
                file.Filename = Path.Combine(Temp, "dup.bin");
                // Uploading part 2 a second time gives the file a duplicate part, 4 pictures in
                // all.
                Form_UploadFile.UploadPart(album, file, 2);
                Click(drive, "toolStripButton_refresh");
                Assert.Equal(4, Parts("dup.bin").Length);
                SelectOnly("dup.bin");
                Click(drive, "冗余清理CToolStripMenuItem");
                Assert.Equal("清理冗余碎片完成。", ui.LastMessage);
                // Cleanup drops only the duplicate, leaving 3 parts and the file still complete.
                Assert.Equal(3, Parts("dup.bin").Length);
                Assert.Equal("100.0%", Item("dup.bin").SubItems[2].Text);

                SelectOnly("dup.bin");
                ui.Then(Ui.Ok);
                // The Delete key asks for confirmation, answered by the queued OK; then every part
                // goes and the item leaves the list.
                Ui.Call(drive, "listView1_KeyDown", null, new KeyEventArgs(Keys.Delete));
                Assert.Equal("确认删除文件：“dup.bin”？", ui.LastMessage);
                Assert.Empty(Parts("dup.bin"));
                Assert.Null(Item("dup.bin"));
                // The only picture left is the ordinary one made by OpenDrive.
                Assert.Single(album.GetPictures());
            });
        }

        [Fact]
        public void ShareCopiesTheShareUrlAndReportsAFileWithoutItsFirstPartDamaged()
        {
            Ui.Run(ui =>
            {
                OpenDrive(ui);
                string shared = LocalFile("share.bin", 1000);
                Upload(ui, shared);
                SelectOnly("share.bin");
                Click(drive, "复制URLToolStripMenuItem");
                // A 1000-byte file fits in one part, whose ID goes into the share URL along with
                // the user's space ID and the file name.
                Picture first = Parts("share.bin").Single();
                Assert.Equal(string.Format("http://soft.example/{0}/{1}/share.bin", user.UserDomain2, first.ID), Clipboard.GetText());
                Assert.Equal("文件下载地址已复制到剪贴板。", ui.LastMessage);
                Assert.Equal(File.ReadAllBytes(shared), new WebClient().DownloadData(Clipboard.GetText()));

                Upload(ui, LocalFile("broken.bin", 1000000));
                // Share URLs point at the first part, so once part "|0" is deleted the file is
                // reported as damaged.
                album.DeletePicture(Parts("broken.bin").Single(p => p.Name.EndsWith("|0")));
                Click(drive, "toolStripButton_refresh");
                SelectOnly("broken.bin");
                Click(drive, "复制URLToolStripMenuItem");
                Assert.Equal("此文件已经损坏", ui.LastMessage);
            });
        }
    }
}
