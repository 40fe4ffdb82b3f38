/*
 * Checks rules that need no window: how file-part names encode and decode, how the JSON decoder
 * reads service answers, how settings and users survive saving, and which service answers count as
 * done. Each test starts from the fresh settings AppTest sets up.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using MivaZa;
using Xunit;

namespace NetStore2.Tests
{
    /// <summary>Part names, the service JSON, saved settings and service answers, with the cases the other tests don't reach.</summary>
    public class RuleTests : AppTest
    {
        [Fact]
        public void OnlyPartNamesOfAFileDecodeAndPartsOfOneUploadShareAKey()
        {
            // The added ticks give a time finer than a second, so the round trip must keep full
            // tick precision.
            DateTime uploaded = new DateTime(2009, 4, 20, 8, 30, 15).AddTicks(1234567);
            PartFileInfo part = PartFileInfo.Decode(new PartFileInfo("a b.zip", 960001, uploaded, 2).Encode());
            Assert.Equal(new object[] { "a b.zip", 960001L, uploaded, 2 }, new object[] { part.Filename, part.Filesize, part.CreateDateTime, part.PartNo });
            // ToString leaves out the part number: parts 0 and 2 of one upload give the same text,
            // while one tick more in the time changes it.
            Assert.Equal(new PartFileInfo("a b.zip", 960001, uploaded, 0).ToString(), part.ToString());
            Assert.NotEqual(new PartFileInfo("a b.zip", 960001, uploaded.AddTicks(1), 2).ToString(), part.ToString());

            Assert.Null(PartFileInfo.Decode("photo.png"));
            // Rejected: a name with no separators, three fields instead of four, and a part number
            // past the last, since 960001 bytes make parts 0 to 2.
            Assert.Null(PartFileInfo.Decode("a|1|2"));
            Assert.Null(PartFileInfo.Decode("a.zip|960001|633000000000000000|3"));
            // A file of 0 bytes still has part 0 but no part 1.
            Assert.NotNull(PartFileInfo.Decode("empty.txt|0|633000000000000000|0"));
            Assert.Null(PartFileInfo.Decode("empty.txt|0|633000000000000000|1"));

            // Part counts fit a part size of 480000: 0 and 480000 bytes give one part, 480001
            // gives two, 960001 gives three.
            Assert.Equal(new[] { 1, 1, 2, 3 }, new long[] { 0, 480000, 480001, 960001 }.Select(size => new NetFile("f", size, uploaded).PartFiles.Length));
        }

        [Fact]
        public void ServiceJsonKeepsQuotedKeysSurrogatePairsAndNumbersWhateverTheCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // This culture writes decimals with a comma, so 1.5 and 2e3 must parse whatever the
            // thread's culture is; the finally restores it for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Hashtable h = (Hashtable)JSON.Decode("{\"album name\": \"\\ud83d\\ude00\", \"a:b\": 1588888888888, \"size\": 1.5, \"big\": 2e3}");
                // The escaped surrogate pair comes out as one character, a number too big for int
                // as a long, and 2e3 as the double 2000.
                Assert.Equal("\U0001F600", h["album name"]);
                Assert.Equal(1588888888888L, h["a:b"]);
                Assert.Equal(1.5, h["size"]);
                Assert.Equal(2000.0, h["big"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void UnreadableSettingsGiveDefaultsAndUsersThatCantBeWrittenOrReadAreLeftOut()
        {
            File.WriteAllText(SettingsFile, "not xml");
            // Unreadable XML gives null instead of an exception.
            Assert.Null(SerializeHelper.Deserialize(SettingsFile, typeof(Settings)));

            User known = AddUser("bob");
            known.Cookie = "BDUSS=1; a=b\nc";
            // This user is left out of the saved file, so only bob is restored, with his domain
            // value and a cookie holding semicolons and a newline.
            AddUser("nobody-" + Guid.NewGuid().ToString("N"));
            Settings.Default.Save();
            Settings restored = (Settings)SerializeHelper.Deserialize(SettingsFile, typeof(Settings));
            User user = restored.Users.Cast<User>().Single();
            Assert.Equal("bob", user.Username);
            Assert.Equal("100002", user.UserDomain2);
            Assert.Equal(known.Cookie, user.Cookie);

            // A line that isn't a user's XML is skipped and the readable user after it is still
            // read.
            restored.StrUsers = "junk\r\n" + SerializeHelper.ObjectToXml(known);
            Assert.Equal(2, restored.Users.Count);
        }

        [Fact]
        public void ServiceAnswersCountAsDoneOnlyWhenTheySaySoAndOnlyThePermissionTextSignsOut()
        {
            User user = AddUser("alice");
            user.IsLogin = true;
            // Ui.Call invokes by reflection, so failures arrive as TargetInvocationException with
            // the program's exception inside; "1" and a text with the success message both pass.
            Ui.Call(user, "ShowResult", "删除相册", "1");
            Ui.Call(user, "ShowResult", "删除相册", "<p>(相册删除成功)</p>");
            Exception failed = Assert.Throws<System.Reflection.TargetInvocationException>(() => Ui.Call(user, "ShowResult", "删除相册", "相册不存在")).InnerException;
            Assert.Equal("删除相册失败，请重试！", failed.Message);
            Assert.True(user.IsLogin);
            // Only the no-permission text signs the user out, with a not-signed-in message; an
            // ordinary failure leaves IsLogin true.
            failed = Assert.Throws<System.Reflection.TargetInvocationException>(() => Ui.Call(user, "ShowResult", "删除相册", "对不起您没有访问该部分内容的权限")).InnerException;
            Assert.Equal("账号“alice”没有登录！", failed.Message);
            Assert.False(user.IsLogin);
        }
    }
}
