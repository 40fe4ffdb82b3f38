/*
 * Drives the main window's picture features end to end, each test inside Ui.Run on the shared UI
 * thread. OpenAlbum signs alice in through the login dialog, makes an album, uploads PNGs of known
 * colors to it through the service and opens that album in a fresh Form_Main. The fields main,
 * user and album are set only by OpenAlbum, so every helper below works only after it has run.
 * Private controls and handlers are reached by name through Field and Ui.Call, and each dialog an
 * action opens gets the answer ui.Then queued before that action.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MivaZa;
using Xunit;
using View = MivaZa.View;

namespace NetStore2.Tests
{
    public class PictureTests : AppTest
    {
        private Form_Main main;
        private User user;
        private Album album;

        /// <summary>A PNG of the given color.</summary>
        private static byte[] Png(Color color)
        {
            // Every pixel of the 40 by 30 image has the one color, so any pixel read back later,
            // such as (1, 1), tells which picture is shown.
            using (Bitmap bitmap = new Bitmap(40, 30))
            using (MemoryStream data = new MemoryStream())
            {
                // The Graphics is disposed before Save, so the cleared color is in the bitmap when
                // it is encoded.
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(data, ImageFormat.Png);
                return data.ToArray();
            }
        }

        /// <summary>
        /// Four colors, so OpenAlbum can upload at most four pictures; the upload test cycles them
        /// with i % 4 for its five files.
        /// </summary>
        private static readonly Color[] Colors = { Color.Red, Color.Green, Color.Blue, Color.Yellow };

        /// <summary>Alice signed in, an album of hers with pictures p0.png.., opened in the main
        /// window by a double-click.</summary>
        private void OpenAlbum(Ui ui, int pictures)
        {
            user = SignedIn(ui, "alice");
            album = NewAlbum(user);
            // Uploaded through the album object before the window opens, so the first load lists
            // them; p0.png gets Colors[0], p1.png Colors[1] and so on.
            for (int i = 0; i < pictures; i++)
                album.UploadPicture("p" + i + ".png", Png(Colors[i]));
            main = OpenMain();
            // The user's node is expanded before DoubleClick looks up the album among its children
            // by name.
            UserNode.Expand();
            DoubleClick(album.Name);
        }

        private TreeNode UserNode
        {
            // The indexer finds the node by its key, here the user's name, and gives null when no
            // node has that key.
            get { return Tree(main).Nodes[user.Username]; }
        }

        private void DoubleClick(string albumName)
        {
            // A left-button, two-click event for the album's node is passed straight to the
            // handler, as the test can't raise the tree's mouse event itself.
            Ui.Call(main, "treeView1_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(UserNode.Nodes[albumName], MouseButtons.Left, 2, 0, 0));
        }

        private ListView List
        {
            get { return Field<ListView>(main, "listView1"); }
        }

        private string[] Names
        {
            get { return List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }
        }

        private void Select(params int[] indexes)
        {
            // Every item's selection is set, so items not listed are deselected and each call
            // replaces the previous selection.
            foreach (ListViewItem item in List.Items)
                item.Selected = indexes.Contains(item.Index);
        }

        private void Key(Keys key)
        {
            // Keys.Control | Keys.A reaches the handler as one key value that carries the
            // modifier.
            Ui.Call(main, "listView1_KeyDown", null, new KeyEventArgs(key));
        }

        /// <summary>A right-click on the list, on the item or on empty space, as the context
        /// menu's submenus are built then.</summary>
        private void RightClick(ListViewItem item)
        {
            // On empty space the point is 5 pixels in from the list's bottom-right corner; on an
            // item it is 5 pixels inside the item's bounds.
            Point at = item == null ? new Point(List.Width - 5, List.Height - 5) : new Point(item.Bounds.X + 5, item.Bounds.Y + 5);
            Ui.Call(main, "listView1_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
        }

        private Picture[] Service(Album a)
        {
            // Reads the album's pictures from the service, whatever the list currently shows.
            return a.GetPictures();
        }

        [Fact]
        public void DoubleClickingAnAlbumListsItsPicturesAndTheSelectionIsCounted()
        {
            Ui.Run(ui =>
            {
                OpenAlbum(ui, 3);
                Assert.Equal(new[] { "p0.png", "p1.png", "p2.png" }, Names);
                // The size column is compared with the program's own formatting of p0's byte
                // count, so the test fixes no display format.
                Assert.Equal(PublicMethods.GetDisplayFileSize(Png(Colors[0]).Length), List.Items[0].SubItems[1].Text);
                ToolStripStatusLabel status = Field<ToolStripStatusLabel>(main, "statusLabel");
                Select(1);
                Assert.Equal(" 选择了 1 张图片", status.Text);
                // Ctrl+A selects all three items, and the status label follows the selection
                // count.
                Key(Keys.Control | Keys.A);
                Assert.Equal(3, List.SelectedItems.Count);
                Assert.Equal(" 选择了 3 张图片", status.Text);
            });
        }

        [Fact]
        public void ViewsShowThumbnailsAndASlideshowThatStepsPlaysAndGoesFullScreen()
        {
            Ui.Run(ui =>
            {
                OpenAlbum(ui, 3);
                Click(main, "toolStripButton_thumbnailMode");
                Assert.Equal(System.Windows.Forms.View.LargeIcon, List.View);
                // Thumbnails arrive after the switch, so the UI thread is pumped until each item's
                // ImageKey is its picture's small-image URL.
                Ui.WaitFor(() => List.Items.Cast<ListViewItem>().All(i => i.ImageKey == ((Picture)i.Tag).SUrl));
                Assert.NotNull(Field<ImageList>(main, "LargeImageList").Images[List.Items[0].ImageKey]);

                Click(main, "toolStripButton_slideMode");
                PictureViewBox slides = Field<PictureViewBox>(main, "pictureViewBox1");
                PictureBox picture = Field<PictureBox>(slides, "pictureBox1");
                ToolStripLabel index = Field<ToolStripLabel>(slides, "toolStripLabel_index");
                Assert.True(slides.Visible && !List.Visible);
                Assert.Equal("1/3 p0.png", index.Text);
                // Compared by ToArgb because Color equality also compares whether a color is
                // named, and a pixel read back is never a named color.
                Assert.Equal(Colors[0].ToArgb(), ((Bitmap)picture.Image).GetPixel(1, 1).ToArgb());
                // Previous on the first of three wraps to the last, and next on the last wraps
                // back to the first.
                Click(slides, "toolStripButton_previous");
                Assert.Equal("3/3 p2.png", index.Text);
                Click(slides, "toolStripButton_next");
                Assert.Equal("1/3 p0.png", index.Text);

                // A delay of 1 lets auto-play step to the second picture within the five-second
                // wait; clicking the same button again stops it.
                Settings.Default.AutoPlayDelay = 1;
                Click(slides, "toolStripButton_autoPlay");
                Ui.WaitFor(() => index.Text.StartsWith("2/3"), 5);
                Click(slides, "toolStripButton_autoPlay");

                // Full screen hides the menu strip and the window border; the same button brings
                // back both.
                Click(slides, "toolStripButton_fullScreen");
                Assert.False(Field<MenuStrip>(main, "menuStrip1").Visible);
                Assert.Equal(FormBorderStyle.None, main.FormBorderStyle);
                Click(slides, "toolStripButton_fullScreen");
                Assert.True(Field<MenuStrip>(main, "menuStrip1").Visible);
                Assert.Equal(FormBorderStyle.Sizable, main.FormBorderStyle);

                Click(main, "toolStripButton_listMode");
                Assert.Equal(System.Windows.Forms.View.Details, List.View);
                Select(2);
                // Activating the selected third item switches the view setting to slides and shows
                // that picture, checked by index text, name and pixel color.
                Ui.Call(main, "listView1_ItemActivate", null, EventArgs.Empty);
                Assert.Equal(View.Slide, Settings.Default.CurView);
                Assert.Equal("3/3 p2.png", index.Text);
                Assert.Equal(Colors[2].ToArgb(), ((Bitmap)picture.Image).GetPixel(1, 1).ToArgb());
            });
        }

        [Fact]
        public void RenamedPictureIsOnTheServiceAfterARefresh()
        {
            Ui.Run(ui =>
            {
                OpenAlbum(ui, 2);
                Select(1);
                // Queued before F2, since the key handler opens Form_Pic as a dialog; the answer
                // types the new name and presses OK.
                ui.Then(Ui.On<Form_Pic>(f =>
                {
                    Field<TextBox>(f, "textBox_name").Text = "renamed.png";
                    Field<Button>(f, "button_ok").PerformClick();
                }));
                Key(Keys.F2);
                Assert.Equal("renamed.png", List.Items[1].Text);
                // A picture added straight to the service stays off the list until the refresh
                // item reloads it; the album node then shows the count 3 in parentheses after its
                // name.
                album.UploadPicture("new.png", Png(Color.Black));
                Click(main, "refreshPicToolStripMenuItem");
                Assert.Equal(new[] { "p0.png", "renamed.png", "new.png" }, Names);
                Assert.Equal(album.Name + "(3)", UserNode.Nodes[album.Name].Text);
            });
        }

        [Fact]
        public void PicturesAreDeletedOneOrSeveralAndTheDefaultAlbumIsEmptied()
        {
            Ui.Run(ui =>
            {
                OpenAlbum(ui, 4);
                Select(0);
                // Each delete asks for confirmation, answered OK here; the message names the one
                // picture, or gives the count when several are selected.
                ui.Then(Ui.Ok);
                Key(Keys.Delete);
                Assert.Equal("确认删除“p0.png”？", ui.LastMessage);
                Assert.Equal(new[] { "p1.png", "p2.png", "p3.png" }, Names);
                // After the first delete the list is p1, p2, p3, so indexes 0 and 2 remove p1 and
                // p3 and leave p2.
                Select(0, 2);
                ui.Then(Ui.Ok);
                Click(main, "toolStripButton_delete");
                Assert.Equal("确认删除这2张图片？", ui.LastMessage);
                Assert.Equal(new[] { "p2.png" }, Names);
                Select(0);
                ui.Then(Ui.Ok);
                Click(main, "删除DToolStripMenuItem1");
                Assert.Empty(Names);
                Assert.Empty(Service(album));
                Assert.Equal(album.Name + "(0)", UserNode.Nodes[album.Name].Text);

                // The default album is found by its name; after a picture is put in it, the user's
                // albums and then the tree are reloaded, and the tree-node delete item empties the
                // album while its node stays.
                Album defaultAlbum = user.Albums.Single(a => a.Name == "默认相册");
                defaultAlbum.UploadPicture("d.png", Png(Color.Red));
                user.LoadAlbums();
                main.LoadAlbums(user);
                Tree(main).SelectedNode = UserNode.Nodes["默认相册"];
                ui.Then(Ui.Ok);
                Click(main, "删除DToolStripMenuItem");
                Assert.Equal("确认清空默认相册？", ui.LastMessage);
                Assert.Empty(Service(defaultAlbum));
                Assert.NotNull(UserNode.Nodes["默认相册"]);
                Assert.Empty(Names);
            });
        }

        [Fact]
        public void PicturesAreUploadedFromTheMenusAndByDroppingFilesAndAFolder()
        {
            Ui.Run(ui =>
            {
                OpenAlbum(ui, 0);
                string folder = Path.Combine(Temp, "drop");
                Directory.CreateDirectory(Path.Combine(folder, "sub"));
                // Five files: two loose PNGs, one in the folder, one in its subfolder, and
                // notes.txt, written with PNG bytes yet named .txt.
                string[] files = { Path.Combine(Temp, "one.png"), Path.Combine(Temp, "two.png"), Path.Combine(folder, "three.png"), Path.Combine(folder, "sub", "four.png"), Path.Combine(folder, "notes.txt") };
                for (int i = 0; i < files.Length; i++)
                    File.WriteAllBytes(files[i], Png(Colors[i % 4]));

                // The file dialog is answered by typing the path; the list's upload item adds to
                // the open album, while the tree's upload item needs the album node selected.
                ui.Then(Ui.File(files[0]));
                Click(main, "uploadToolStripMenuItem1");
                Assert.Equal(new[] { "one.png" }, Names);
                Tree(main).SelectedNode = UserNode.Nodes[album.Name];
                ui.Then(Ui.File(files[1]));
                Click(main, "上传UToolStripMenuItem");
                Assert.Equal(new[] { "one.png", "two.png" }, Names);
                Assert.Equal(album.Name + "(2)", UserNode.Nodes[album.Name].Text);

                // Dropping one.png again with the folder: one.png is then listed twice, four.png
                // comes from the subfolder and notes.txt is left out, so 2 listed plus 3 uploaded
                // gives 5, sorted because the upload order isn't checked.
                DataObject drop = new DataObject(DataFormats.FileDrop, new[] { files[0], folder });
                Ui.Call(main, "listView1_DragDrop", null, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
                Assert.Equal(new[] { "four.png", "one.png", "one.png", "three.png", "two.png" }, Names.OrderBy(n => n));
                Assert.Equal(album.Name + "(5)", UserNode.Nodes[album.Name].Text);
                Assert.Equal(File.ReadAllBytes(files[3]), Service(album).Single(p => p.Name == "four.png").GetLargeImageData());
            });
        }

        [Fact]
        public void SelectedPicturesAndWholeAlbumsAreDownloadedIntoTheChosenFolder()
        {
            Ui.Run(ui =>
            {
                OpenAlbum(ui, 3);
                string selected = Path.Combine(Temp, "selected"), whole = Path.Combine(Temp, "whole");
                Directory.CreateDirectory(selected);
                Directory.CreateDirectory(whole);
                Select(0, 2);
                // Downloads run while a Form_Download is open, so the test pumps until none is
                // left before reading the folder.
                ui.Then(Ui.Folder(selected));
                Click(main, "toolStripButton_download");
                Ui.WaitFor(() => Application.OpenForms.OfType<Form_Download>().Count() == 0);
                Assert.Equal(new[] { "p0.png", "p2.png" }, Directory.GetFiles(selected).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(Png(Colors[2]), File.ReadAllBytes(Path.Combine(selected, "p2.png")));

                Tree(main).SelectedNode = UserNode.Nodes[album.Name];
                ui.Then(Ui.Folder(whole));
                Click(main, "downloadToolStripMenuItem");
                Ui.WaitFor(() => Directory.GetFiles(whole).Length == 3 && Application.OpenForms.OfType<Form_Download>().Count() == 0);
                Assert.Equal(Png(Colors[1]), File.ReadAllBytes(Path.Combine(whole, "p1.png")));

                // A picture gone from the service fails; the one queued behind it still comes.
                string partly = Path.Combine(Temp, "partly");
                Directory.CreateDirectory(partly);
                // Deleted through the service only, so the list still shows p0, and Select(0, 1)
                // picks p0 and p1.
                album.DeletePicture(Service(album).Single(p => p.Name == "p0.png"));
                Select(0, 1);
                ui.Then(Ui.Folder(partly));
                Click(main, "toolStripButton_download");
                Ui.WaitFor(() => File.Exists(Path.Combine(partly, "p1.png")));
                Assert.Equal(new[] { "p1.png" }, Directory.GetFiles(partly).Select(Path.GetFileName));
            });
        }

        [Fact]
        public void PicturesAreMovedToAnotherAlbumAndCopiedToAnotherSignedInUser()
        {
            Ui.Run(ui =>
            {
                // Bob signs in first through the same Ui, so both users are signed in when alice's
                // album opens.
                User bob = SignedIn(ui, "bob");
                Album bobs = NewAlbum(bob);
                OpenAlbum(ui, 3);
                // Made after the window opened; the right-click builds the move-to submenu then,
                // so the target appears there with the count (0).
                Album target = NewAlbum(user);
                RightClick(List.Items[0]);
                ToolStripMenuItem moveTo = Field<ToolStripMenuItem>(main, "movePicToolStripMenuItem");
                Assert.DoesNotContain(moveTo.DropDownItems.Cast<ToolStripItem>(), i => i.Text.StartsWith(album.Name + "("));
                Select(0, 1);
                // Moving p0 and p1 takes them off this list and puts them, in that order, in the
                // target, whose node count becomes 2.
                moveTo.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == target.Name + "(0)").PerformClick();
                Assert.Equal(new[] { "p2.png" }, Names);
                Assert.Equal(new[] { "p0.png", "p1.png" }, Service(target).Select(p => p.Name));
                Assert.Equal(target.Name + "(2)", UserNode.Nodes[target.Name].Text);

                RightClick(List.Items[0]);
                ToolStripMenuItem copyTo = Field<ToolStripMenuItem>(main, "transferToolStripMenuItem");
                // One item per signed-in user, bob before alice, each holding that user's albums.
                Assert.Equal(new[] { "bob", "alice" }, copyTo.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Select(0);
                ((ToolStripMenuItem)copyTo.DropDownItems[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == bobs.Name + "(0)").PerformClick();
                // Copying leaves p2 in alice's album and puts its bytes in bob's.
                Assert.Equal(new[] { "p2.png" }, Names);
                Assert.Equal(Png(Colors[2]), Service(bobs).Single().GetLargeImageData());
            });
        }

        [Fact]
        public void TheSelectedPicturesUrlsAreCopied()
        {
            Ui.Run(ui =>
            {
                OpenAlbum(ui, 2);
                Key(Keys.Control | Keys.A);
                Picture[] pics = List.Items.Cast<ListViewItem>().Select(i => (Picture)i.Tag).ToArray();
                // The large-image item puts each selected picture's large URL on the clipboard,
                // each followed by a newline, in list order; the external-link item gives the
                // large URL with baidu.com replaced.
                Click(main, "大图ToolStripMenuItem");
                Assert.Equal(pics[0].LUrl + Environment.NewLine + pics[1].LUrl + Environment.NewLine, Clipboard.GetText());
                Click(main, "小图URLToolStripMenuItem");
                Assert.Contains(pics[1].SUrl, Clipboard.GetText());
                Click(main, "外链URLToolStripMenuItem");
                Assert.Contains(pics[0].LUrl.Replace("baidu.com", "mirror.example"), Clipboard.GetText());
                // Fetching the large URL gives back p0's uploaded bytes.
                Assert.Equal(Png(Colors[0]), new System.Net.WebClient().DownloadData(pics[0].LUrl));
            });
        }

        [Fact]
        public void HarmlessMistakesGetTheProgramsMessage()
        {
            Ui.Run(ui =>
            {
                // With an empty album and nothing selected, each action only shows a message box;
                // no answers are queued, so every box gets OK, and 5 are counted.
                OpenAlbum(ui, 0);
                Click(main, "属性RToolStripMenuItem1");
                Assert.Equal("请选择图片！", ui.LastMessage);
                Click(main, "toolStripButton_download");
                Assert.Equal("请选择图片！", ui.LastMessage);
                Click(main, "大图ToolStripMenuItem");
                Assert.Equal("请选择图片！", ui.LastMessage);
                // The user node is not an album node, so upload refuses; on the album node with no
                // pictures the whole-album download refuses.
                Tree(main).SelectedNode = UserNode;
                Click(main, "上传UToolStripMenuItem");
                Assert.Equal("请选择相册节点！", ui.LastMessage);
                Tree(main).SelectedNode = UserNode.Nodes[album.Name];
                Click(main, "downloadToolStripMenuItem");
                Assert.Equal("此相册没有图片！", ui.LastMessage);
                Assert.Equal(5, ui.Messages.Count);
            });
        }
    }
}
