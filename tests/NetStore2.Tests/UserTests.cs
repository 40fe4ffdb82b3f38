/*
 * Drives the main window of the album client through its menus, toolbar and dialogs, and checks
 * users, sign-in state, albums and saved settings. Each test runs inside Ui.Run and, before any
 * click that opens a modal dialog or message box, registers with ui.Then the answer that dialog
 * should get, because a modal dialog blocks the click until it closes. Helpers such as Field and
 * Click reach controls by their designer field names, so renaming a field breaks these tests.
 * Assertions read shown message boxes through ui.Messages and ui.LastMessage.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MivaZa;
using Xunit;

namespace NetStore2.Tests
{
    public class UserTests : AppTest
    {
        [Fact]
        public void FirstStartAsksForAUserAndUsersAreAddedFromMenuToolbarAndIdBox()
        {
            Ui.Run(ui =>
            {
                // With no users saved, opening the main window first asks whether to add one; Ok
                // accepts and the input answers the name prompt, so alice is in the tree before it
                // is read.
                ui.Then(Ui.Ok);
                ui.Then(Ui.Input("alice"));
                Form_Main main = OpenMain();
                Assert.Equal("你还没有添加用户，是否现在添加？", ui.Messages[0]);
                TreeView tree = Tree(main);
                Assert.NotNull(tree.Nodes["alice"]);

                ui.Then(Ui.Input("bob"));
                Click(main, "ToolStripMenuItem_addUser");
                // An empty name is ignored: afterwards the tree holds only alice and bob.
                ui.Then(Ui.Input(""));
                Click(main, "toolStripButton_addUser");
                Assert.Equal(new[] { "alice", "bob" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // A duplicate name shows an error and leaves the saved user count at 2.
                ui.Then(Ui.Input("bob"));
                Click(main, "toolStripButton_addUser");
                Assert.Equal("用户“bob”已经存在！", ui.LastMessage);
                Assert.Equal(2, Settings.Default.Users.Count);

                // The id box with button_add adds a user by name: empty text adds nothing, a known
                // account appears with its default album at zero pictures, and an unknown one
                // reports that fetching albums failed.
                TextBox idBox = Field<TextBox>(main, "textBox_username");
                Button view = Field<Button>(main, "button_add");
                idBox.Text = "";
                view.PerformClick();
                Assert.Equal(2, tree.Nodes.Count);
                idBox.Text = "张三";
                view.PerformClick();
                Assert.Equal("默认相册(0)", tree.Nodes["张三"].Nodes[0].Text);

                idBox.Text = "nobody";
                view.PerformClick();
                Assert.Equal("获取相册失败！", ui.LastMessage);
            });
        }

        [Fact]
        public void ExpandingAUserListsItsAlbumsWithPictureCounts()
        {
            Ui.Run(ui =>
            {
                User user = SignedIn(ui, "bob");
                Album album = NewAlbum(user);
                // Two uploads into the new album make its node read the album name followed by (2)
                // once the user node is expanded.
                album.UploadPicture("a.png", new byte[] { 1, 2, 3 });
                album.UploadPicture("b.png", new byte[] { 4 });
                Form_Main main = OpenMain();
                TreeNode node = Tree(main).Nodes["bob"];
                node.Expand();
                Assert.Equal(album.Name + "(2)", node.Nodes[album.Name].Text);
                Assert.NotNull(node.Nodes["默认相册"]);
            });
        }

        [Fact]
        public void SignInTurnsTheIconAndAWrongPasswordIsRefusedInTheDialog()
        {
            Ui.Run(ui =>
            {
                User user = AddUser("alice");
                Form_Main main = OpenMain();
                TreeNode node = Tree(main).Nodes["alice"];
                // ImageKey holds the sign-in state as the text of a bool: False before login, True
                // after.
                Assert.Equal("False", node.ImageKey);
                Tree(main).SelectedNode = node;
                string refusal = null;
                // The handler first submits a wrong password and records the refusal label while
                // the dialog stays open, then signs in with the right password in the same dialog.
                ui.Then(Ui.On<Form_Login>(f =>
                {
                    Ui.Login("wrong")(f);
                    refusal = Field<Label>(f, "label_message").Text;
                    Assert.True(f.Visible);
                    Ui.Login("alice123")(f);
                }));
                Click(main, "toolStripButton_login");
                Assert.Equal("用户名或密码错误", refusal);
                Assert.True(user.IsLogin);
                Assert.Equal("True", node.ImageKey);

                // Confirming sign-out clears IsLogin and turns the icon back to False.
                ui.Then(Ui.Ok);
                Click(main, "loginOutToolStripMenuItem");
                Assert.Equal("确认注销“alice”？", ui.LastMessage);
                Assert.False(user.IsLogin);
                Assert.Equal("False", node.ImageKey);
            });
        }

        [Fact]
        public void AlbumsAreAddedChangedAndDeletedAndRefusedWithoutASession()
        {
            Ui.Run(ui =>
            {
                User user = AddUser("alice");
                Form_Main main = OpenMain();
                TreeNode node = Tree(main).Nodes["alice"];
                Tree(main).SelectedNode = node;
                // The new album is expected under title, which is name with its first character
                // replaced by T.
                string name = Unique("tom&jerry");
                string title = "T" + name.Substring(1);
                ui.Then(Ui.Login("alice123"));
                bool openAfterEmptyName = false;
                // The empty name is refused by a message while the form stays open; the timer
                // resubmits with a real name 300 ms later, after that message has been answered,
                // and disposes itself so it fires only once.
                ui.Then(Ui.On<Form_Album>(f =>
                {
                    Ui.AlbumForm("", "first", 0)(f);
                    Timer later = new Timer { Interval = 300 };
                    later.Tick += (s, e) =>
                    {
                        later.Dispose();
                        openAfterEmptyName = f.Visible;
                        Ui.AlbumForm(name, "first", 0)(f);
                    };
                    later.Start();
                }));
                Click(main, "添加AToolStripMenuItem");
                // Exactly one message across the whole add means the second submission raised no
                // error.
                Assert.Equal(new[] { "相册名不能为空！" }, ui.Messages);
                Assert.True(openAfterEmptyName);
                Assert.Equal(title + "(0)", node.Nodes[title].Text);
                Assert.Same(node.Nodes[title], Tree(main).SelectedNode);

                Tree(main).SelectedNode = node.Nodes[title];
                // The description mixes plus, percent, quotes and backslashes to check it comes
                // back unchanged.
                string description = "a+b 100% \"C:\\new\\\"";
                ui.Then(Ui.AlbumForm(title + "x", description, 2));
                Click(main, "属性RToolStripMenuItem");
                Album changed = (Album)node.Nodes[title + "x"].Tag;
                Assert.Equal(description, changed.GetDescription());
                // A properties form opened directly: clicking button_ok at once leaves
                // changed.Description null, and only after the button turns enabled does the
                // description box show the stored text.
                Form_Album early = new Form_Album(changed);
                early.Text = "相册属性";
                early.Show();
                Field<Button>(early, "button_ok").PerformClick();
                Assert.Null(changed.Description);
                Ui.WaitFor(() => Field<Button>(early, "button_ok").Enabled);
                Assert.Equal(description, Field<TextBox>(early, "textBox_desc").Text);
                early.Close();
                // A new User with only the username set must not see the renamed album through
                // GetAlbums(false).
                User visitor = new User();
                visitor.Username = "alice";
                Assert.DoesNotContain(visitor.GetAlbums(false), a => a.Name == title + "x");

                Tree(main).SelectedNode = node.Nodes[title + "x"];
                ui.Then(Ui.Ok);
                Click(main, "删除DToolStripMenuItem");
                Assert.Null(node.Nodes[title + "x"]);
                // Reloading from the account checks that the delete reached the account, not only
                // the tree.
                user.LoadAlbums();
                Assert.DoesNotContain(user.Albums, a => a.Name == title + "x");

                // Replacing the cookie makes the next add report that alice is not signed in and
                // turns her icon to False.
                user.Cookie = "BDUSS=00";
                Tree(main).SelectedNode = node;
                ui.Then(Ui.AlbumForm(name, "", 0));
                Click(main, "添加AToolStripMenuItem");
                Assert.Equal("账号“alice”没有登录！", ui.LastMessage);
                Assert.Equal("False", node.ImageKey);
            });
        }

        [Fact]
        public void UserPropertiesAndAboutShowTheirData()
        {
            Ui.Run(ui =>
            {
                AddUser("张三");
                Form_Main main = OpenMain();
                Tree(main).SelectedNode = Tree(main).Nodes["张三"];
                string info = null, about = null;
                // The user form's info label must carry the name, 100003 and the signed-out text;
                // each handler closes its form so the click returns.
                ui.Then(Ui.On<Form_User>(f => { info = Field<Label>(f, "label_info").Text; f.Close(); }));
                Click(main, "ToolStripMenuItem_userProperty");
                Assert.Contains("张三", info);
                Assert.Contains("100003", info);
                Assert.Contains("未登录", info);
                ui.Then(Ui.On<AboutBox1>(f => { about = Field<Label>(f, "label_info").Text; f.Close(); }));
                Click(main, "关于AToolStripMenuItem");
                Assert.Equal("NetStore2\r\n版本：3.0.0\r\n发布日期：20090420", about);
            });
        }

        [Fact]
        public void UsersTheirSignInAndTheViewAreKeptAfterARestart()
        {
            Ui.Run(ui =>
            {
                User alice = SignedIn(ui, "alice");
                AddUser("bob");
                Form_Main main = OpenMain();
                Tree(main).SelectedNode = Tree(main).Nodes["bob"];
                ui.Then(Ui.Ok);
                Click(main, "ToolStripMenuItem_deleteUser");
                Assert.Null(Tree(main).Nodes["bob"]);
                // Thumbnail mode is switched on before closing so the restart can check the saved
                // view.
                Click(main, "toolStripButton_thumbnailMode");
                main.Close();

                // What Program.Main does after the window closes, then what a new start reads.
                Settings.Default.Save();
                // Deserializing SettingsFile replaces Settings.Default, so the deleted bob must be
                // gone and alice's sign-in and the view must come back from the saved data.
                SetSettings((Settings)SerializeHelper.Deserialize(SettingsFile, typeof(Settings)));

                Assert.Equal(MivaZa.View.ThumbnailImage, Settings.Default.CurView);
                User restored = (User)Settings.Default.Users.Cast<User>().Single();
                Assert.Equal("alice", restored.Username);
                main = OpenMain();
                Assert.Equal("True", Tree(main).Nodes["alice"].ImageKey);
                Assert.True(Field<ToolStripButton>(main, "toolStripButton_thumbnailMode").Checked);
                // Adding an album as the restored user shows the saved session still works.
                Album album = NewAlbum(restored);
                Assert.NotNull(album);
            });
        }
    }
}
