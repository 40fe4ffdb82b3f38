using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MivaZa;
using Xunit;
using View = MivaZa.View;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetStore2.Tests
{
    /// <summary>
    /// Each test starts with fresh settings, saved to a folder of its own, and runs against the
    /// stand-in server that http_proxy points at (stubs/with-standin.sh).
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected readonly string Temp = Path.Combine(Path.GetTempPath(), "netstore2-test-" + Guid.NewGuid().ToString("N"));

        protected AppTest()
        {
            Directory.CreateDirectory(Temp);
            // Mono's file dialogs fall back to the desktop folder and refuse every file while it
            // is missing, as on a machine without a desktop.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            SetSettings(new Settings());
            typeof(Settings).GetField("savePath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, SettingsFile);
            typeof(User).GetField("UserLoginStatusChanged", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Settings.Default.CurView = View.List;
        }

        public void Dispose()
        {
            Directory.Delete(Temp, true);
        }

        protected string SettingsFile
        {
            get { return Path.Combine(Temp, "NetStore2.config"); }
        }

        protected static void SetSettings(Settings settings)
        {
            typeof(Settings).GetField("Default").SetValue(null, settings);
        }

        public static string Password(string name)
        {
            return name == "alice" ? "alice123" : name == "bob" ? "bob123" : "zhang3";
        }

        /// <summary>A saved user, as the program adds one.</summary>
        protected static User AddUser(string name)
        {
            User user = new User();
            user.Username = name;
            new BaiduBlog().AddUser(user);
            return user;
        }

        /// <summary>A saved user signed in through the login dialog, with its albums loaded, as
        /// Form_Main.CheckLogin does.</summary>
        protected static User SignedIn(Ui ui, string name)
        {
            User user = AddUser(name);
            ui.Then(Ui.Login(Password(name)));
            new Form_Login(user).ShowDialog();
            Assert.True(user.IsLogin);
            user.LoadAlbums();
            return user;
        }

        /// <summary>A new album of the signed-in user, found again among the user's albums.</summary>
        protected static Album NewAlbum(User user)
        {
            Album album = new Album();
            album.Name = Unique("Album");
            album.Description = "";
            album.BaseUser = user;
            user.AddAlbum(album);
            return Array.Find(user.Albums, a => a.Name == album.Name);
        }

        protected static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        protected static Form_Main OpenMain()
        {
            Form_Main main = new Form_Main();
            main.Show();
            Application.DoEvents();
            return main;
        }

        protected static T Field<T>(object obj, string name)
        {
            return Ui.Field<T>(obj, name);
        }

        protected static TreeView Tree(Form_Main main)
        {
            return Field<TreeView>(main, "treeView1");
        }

        protected static void Click(object owner, string item)
        {
            Field<ToolStripItem>(owner, item).PerformClick();
        }
    }
}
