/*
 * Holds one account on a hosted blog and photo-album service and sends all of its HTTP requests
 * through a single WebClient field that every method shares. The Cookie setter loads the session
 * into that client. Username and UserDomain2 each fill in the other lazily by fetching a page and
 * matching it with a regex. Album edits post form strings carrying BdsToken to the user's domain
 * and pass the reply to ShowResult, which throws unless the reply signals success. GetAlbums
 * parses the album list from JSON and keeps it, and the two-argument overload returns that kept
 * result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections;
using System.Xml.Serialization;
using HttpProc;

namespace MivaZa
{
    [Serializable]
    public class User
    {
        /// <summary>
        /// Static, so subscribers hear changes from every User instance; only the IsLogin setter
        /// raises it, passing the changed User as sender.
        /// </summary>
        public static event EventHandler UserLoginStatusChanged;

        [XmlIgnore]
        public BaiduBlog Provider;

        [XmlIgnore]
        public int AlbumsCount
        {
            get { return albumsCount; }
        }
        public string BdsToken { get; set; }
        public bool IsLogin
        {
            get
            {
                return isLogin; 
            }
            set 
            {
                // Comparing first means assigning the current value raises no event; ShowResult
                // and LoginOut set IsLogin through this setter, so they notify listeners too.
                if (value != isLogin)
                {
                    isLogin = value;
                    if (UserLoginStatusChanged != null)
                        UserLoginStatusChanged(this, new EventArgs());
                }
            }
        }
        [XmlIgnore]
        public bool HasFilePower
        {
            get 
            {
                _HasFilePower = true;
                return _HasFilePower.Value; 
            }
        }
        private bool? _HasFilePower = null;

        public string Username
        {
            get 
            {
                // The lookup runs only when no name is known but a domain is, as after Parse; it
                // takes the text captured from the profile page's title attribute. Any failure is
                // swallowed and the name stays null.
                if (string.IsNullOrEmpty(username)&&!string.IsNullOrEmpty(userDomain))
                {
                    try
                    {
                        client.GetHtml("http://hi.baidu.com/" + userDomain + "/profile", false);
                        Match m = Regex.Match(client.RespHtml, @"title=""([^""]+)的空间");
                        if (m.Success)
                            username = m.Groups[1].Value;
                    }
                    catch
                    {
                    }
                }
                return username;
            }
            set
            {
                // The comparison happens before trimming, so setting "a " over "a" counts as a
                // change and clears the domain, which UserDomain2 then resolves again from the new
                // name.
                if (value != username)
                {
                    username = value;
                    userDomain = "";
                }
                if (username != null)
                    username = username.Trim();
            }
        }
        public static User Parse(string url)
        {
            User u = new User();
            // The capture is the first path segment after the host, e.g. a path of "/abc/profile"
            // yields "abc"; with no match the group is empty, and the Username read below makes no
            // request.
            Match m = Regex.Match(url, @"baidu.com/([^/]+)");
            u.userDomain = m.Groups[1].Value;
            u.username = u.Username;
            return u;
        }

        public string Password
        {
            get { return password; }
            set { password = value; } 
        }

        public string UserDomain2
        {
            get 
            {
                // The domain is looked up only when it is empty and a name exists; the name is
                // URL-encoded with the system default code page, and the regex takes the numeric
                // id from an escaped album link in the page. Any failure is logged and rethrown as
                // a generic exception naming the user, so GetAlbums fails with it.
                if(string.IsNullOrEmpty(userDomain) && !string.IsNullOrEmpty(username))
                {
                    try
                    {
                        client.GetHtml("http://www.baidu.com/p/" + HttpUtility.UrlEncode(username, Encoding.Default));
                        Match m = Regex.Match(client.RespHtml, @"xiangce.baidu.com\\/public_home\\/user\\/(\d+)");
                        if (!m.Success)
                            throw new Exception("获取用户空间域名失败！");
                        userDomain = m.Groups[1].Value;
                    }
                    catch(Exception ex)
                    {
                        PublicMethods.WriteLog(ex.Message);
                        throw new Exception(string.Format("解析“{0}”失败!",username));
                    }
                }
                return userDomain;
            }
            set
            {
                if (value != userDomain)
                {
                    userDomain = value;
                }
            }
        }

        /// <summary>
        /// Cookies的字符串形式
        /// </summary>
        public string Cookie
        {
            get { return cookie; }
            set 
            {
                cookie = value;
                if (cookie != null)
                {
                    // A new container replaces earlier cookies, so the string alone defines the
                    // session. Each semicolon-separated piece is split at its first '=', e.g. "
                    // sid = xyz" gives name "sid" and value "xyz"; a piece with no '=' makes
                    // Substring throw on index -1 and is skipped by the catch.
                    client.CookieContainer=new CookieContainer();
                    //初始化HttpWebRequest的Cookie
                    string[] ss = cookie.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in ss)
                    {
                        int index = s.IndexOf("=");
                        try
                        {
                            // Whitespace, '=', ';' and ',' are removed because System.Net.Cookie
                            // rejects names containing them; each cookie gets path "/" on the
                            // parent domain so it is sent to every subdomain this class calls.
                            string name = s.Substring(0, index).Trim().Replace(" ", "").Replace("\t", "").
                                Replace("\r", "").Replace("\n", "").Replace("=","").Replace(";","").Replace(",","");
                            string cookieValue = s.Substring(index + 1, s.Length - index - 1).Trim().Replace(";","").Replace(",","");
                            client.CookieContainer.Add(new Cookie(name, cookieValue, "/", ".baidu.com"));
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }

        public void LoginOut()
        {
            try
            {
                client.GetHtml("http://passport.baidu.com/?logout&tpl=mn");
                // The stored cookie string and the login state are cleared only when the logout
                // request succeeds; the client's cookie container is left as it was.
                cookie = "";
                IsLogin = false;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the shared instance itself, so changes the caller makes to cookies or encoding
        /// affect this User's later requests.
        /// </summary>
        public HttpProc.WebClient GetWebClient()
        {
            return client;
        }

        public void UpdateAlbum(string oldName, Album album)
        {
            // The old name is joined in directly while the other fields go through the format
            // placeholders; the names and the description are URL-encoded as UTF-8.
            string post = string.Format("cm=2&ct=3&spAlbumName_o=" + Album.Encode(oldName) + "&spAlbumName={0}&spAlbumDescri={1}&spAlbumPower={2}&fromsobar=1&bdstoken={3}", Album.Encode(album.Name), Album.Encode(album.Description), album.Power,BdsToken);
            // These posts use the userDomain field directly rather than UserDomain2, so the domain
            // must already be resolved, for example by an earlier GetAlbums call.
            client.Post(string.Format("http://hi.baidu.com/{0}/albumcommit/editalbum", userDomain), post);
            ShowResult("修改相册", client.RespHtml);
        }
        public void AddAlbum(Album album)
        {
            string post = string.Format("cm=1&ct=3&spAlbumName={0}&spAlbumDescri={1}&spAlbumPower={2}&fromsobar=1&bdstoken={3}", Album.Encode(album.Name), Album.Encode(album.Description), album.Power,BdsToken);
            client.Post(string.Format("http://hi.baidu.com/{0}/albumcommit/addalbum", userDomain), post);
            ShowResult("创建相册", client.RespHtml);
        }
        public void DeleteAlbum(Album album)
        {
            // Deletion identifies the album by both its encoded name and its ID.
            string post = string.Format("del=1&cm=4&ct=3&spAlbumName_o={0}&spAlbumID_o={1}&fromsobar=1&bdstoken={2}", Album.Encode(album.Name), album.ID,BdsToken);
            client.Post(string.Format("http://hi.baidu.com/{0}/albumcommit/delalpic", userDomain), post);
            ShowResult("删除相册", client.RespHtml);
        }
        internal void ShowResult(string action, string result)
        {
            // Success is a reply of exactly "1" after trimming, or any text with "(" followed
            // later by the success word. Otherwise it throws; if the reply holds the no-permission
            // message, it first sets IsLogin to false, raising the event.
            if (result.Trim() == "1")
                return;
            Match m = Regex.Match(result, @"\(.+成功");
            if (m.Success)
                return;
            string msg = string.Format("{0}失败，请重试！", action);
            m = Regex.Match(result, "对不起您没有访问该部分内容的权限");
            if (m.Success)
            {
                IsLogin = false;
                msg = string.Format("账号“{0}”没有登录！",username);
            }
            throw new Exception(msg);
        }
        #region Album
        /// <summary>
        /// Each read loads the albums from the service.
        /// </summary>
        [XmlIgnore]
        public Album[] Albums
        {
            get { return GetAlbums(false); }
        }

        /// <summary>
        /// 从服务重新载入相册
        /// </summary>
        public void LoadAlbums()
        {
            // The returned array is discarded; the call still refreshes albumsCount and
            // lastAlbums.
            GetAlbums(false);
        }

        /// <summary>
        /// Replaced on each GetAlbums(bool) call and returned by the two-argument overload, which
        /// makes no request.
        /// </summary>
        List<Album> lastAlbums = new List<Album>();
        /// <summary>
        /// 获取所有的相册
        /// </summary>
        /// <returns></returns>
        public Album[] GetAlbums(bool fromCache)
        {
            List<Album> list = new List<Album>();
            // The shared client stays on UTF-8 for later calls as well.
            client.Encoding = Encoding.UTF8;
            client.GetHtml(string.Format("http://xiangce.baidu.com/u/{0}",UserDomain2), fromCache);
            // The data is a script variable's object literal; Singleline lets it span lines, and
            // escaped slashes are unescaped before decoding. With no match the list stays empty
            // and the count becomes 0.
            Match m = Regex.Match(client.RespHtml, @">var pic = (.+?);</script>", RegexOptions.Singleline);
            if (m.Success)
            {
                string str = m.Groups[1].Value.Replace(@"\/", "/");
                Hashtable h1 = JSON.Decode(str) as Hashtable;
                ArrayList alist = h1["userAlbumList"] as ArrayList;

                foreach (Hashtable h in alist)
                {
                    Album album = new Album();
                    album.BaseUser = this;
                    album.EncodeName = h["album_name"].ToString();
                    // The raw album_name is used as the display name without decoding, unlike
                    // GetAlbums2.
                    album.Name = album.EncodeName;
                    album.PicCount = int.Parse(h["album_picture_total"].ToString());
                    album.albThuPicUrl = h["picture_cover"].ToString();
                    album.ID = h["album_sign"].ToString();
                    list.Add(album);
                }
            }
            albumsCount = list.Count;
            lastAlbums = list;
            return list.ToArray();
        }
        public Album[] GetAlbums2(bool fromCache)
        {
            List<Album> list = new List<Album>();
            client.Encoding = Encoding.UTF8;

            client.GetHtml(string.Format("http://hi.baidu.com/{0}/albumshow/list/album",UserDomain2),fromCache);
            // The first and last characters of the reply are dropped before decoding, so a reply
            // "x[...]y" decodes "[...]".
            string s = client.RespHtml.Substring(1,client.RespHtml.Length-2);
            object o = JSON.Decode(s);
            ArrayList al = o as ArrayList;
            foreach (Hashtable h in al)
            {
                Album album = new Album();
                album.BaseUser = this;
                album.EncodeName = h["album_name_enc"].ToString();
                // Names are URL-decoded with the default code page, then HTML-decoded.
                album.Name = HttpUtility.UrlDecode(album.EncodeName, Encoding.Default);
                album.Name = HttpUtility.HtmlDecode(album.Name);
                album.PicCount = int.Parse(h["data_num"].ToString());
                album.albThuPicUrl = "http://hiphotos.baidu.com/"+UserDomain2+"/abpic/item/" + h["cover_id_enc"] + ".jpg";
                album.ID = h["album_id"].ToString();
                list.Add(album);
            }
            // Only the count is updated here; lastAlbums keeps the last GetAlbums(bool) result.
            albumsCount = list.Count;
            return list.ToArray();
        }

        public Album[] GetAlbums(bool fromCache,bool fromsobar)
        {
            // Both arguments are ignored; returns a copy of the last GetAlbums(bool) list, or an
            // empty array before any load.
            return lastAlbums.ToArray();
        }
        #endregion

        int albumsCount = 0;
        /// <summary>
        /// One client per user carries the cookie container, so every request from this account
        /// shares the same session.
        /// </summary>
        HttpProc.WebClient client = new HttpProc.WebClient();

        /// <summary>
        /// 用户名
        /// </summary>
        string username;
        string userDomain;
        /// <summary>
        /// 密码
        /// </summary>
        string password;
        /// <summary>
        /// 用户的Cookies
        /// </summary>
        string cookie;

        bool isLogin;

        public double TotalSpace;
        public double UsedSpace;

    }
}
