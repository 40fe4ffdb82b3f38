/*
 * Wraps the forum's picture-album pages and endpoints in static calls that read and change albums
 * and pictures for a logged-in User. Album and Picture are list-view items that carry the scraped
 * fields, so results can be added straight into a ListView. Read calls fetch a page or JSON with
 * the user's web client and pull out fields with regular expressions or the JSON decoder.
 * GetAlbums also returns the sid token, which every later write call sends as its c parameter. The
 * write calls post form data to one shared management URL, choose the action by the ct value, and
 * throw when the reply's resultNo is not the string "0".
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Web;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
namespace MivaZa.TiebaAlbum
{
    /// <summary>
    /// AlbumName is stored in the item's Name key, not its displayed Text, and ToString returns the
    /// displayed Text.
    /// </summary>
    public class Album : ListViewItem {
        private string desc;
        public string TiebaName { get; set; }
        public string AlbumID { get; set; }
        public string AlbumName { get { return this.Name; } set { this.Name = value; } }
        public string AlbumCover { get; set; }
        public int AlbumPicCount { get; set; }
        public DateTime AlbumCreateDate { get; set; }
        public DateTime AlbumLastModifyDate { get; set; }
        public string AlbumOwner { get; set; }
        public int AlbumClickCounter { get; set; }
        public string AlbumDescription {
            get { return this.desc; }
            set {
                // Null or empty descriptions are stored as a single space, so once the property
                // has been set its getter never returns null or an empty string.
                if (string.IsNullOrEmpty(value)) {
                    this.desc = " ";
                }
                else {
                    this.desc = value;
                }
            }
        }

        public override string ToString()
        {
            return this.Text;
        }

    }

    public class Picture : ListViewItem {
        public Album Album { get; set; }
        public string PicID { get; set; }
        public string PicSURL { get; set; }
        public string PicLURL { get; set; }
        public string PicName { get; set; }
        public string PicSize { get; set; }
    }

    public class TiebaAlbumAPI {
        /// <summary>
        /// Encodes as UTF-8 for use inside URL paths. HttpUtility turns a space into '+', which is
        /// then rewritten as %20; a literal '+' has already become %2B and is left alone.
        /// </summary>
        private static string UrlEncode(string str) {
            str = HttpUtility.UrlEncode(str, Encoding.UTF8);
            str = str.Replace("+", "%20");
            return str;
        }

        /// <summary>
        /// Decodes with the system's default code page rather than UTF-8, matching the encoding
        /// used for the member-space query.
        /// </summary>
        private static string UrlDecode(string str) {
            return HttpUtility.UrlDecode(str, Encoding.Default);
        }

        /// <summary>
        /// Splitting on the two characters backslash and 'u' leaves each hex run, which is parsed
        /// as one code point; hex digits never contain either separator.
        /// </summary>
        private static string UCodeToString(string ucodes) {
            StringBuilder sb = new StringBuilder();
            string[] us = ucodes.Split(@"\u".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in us) {
                int ud = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                string str = char.ConvertFromUtf32(ud);
                sb.Append(str);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty dictionary when the user is not logged in or when the trimmed reply is
        /// shorter than three characters. The ticks value makes each request URL differ. A
        /// duplicate club id in the reply makes Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, string> GetClubNames(User user) {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (!user.IsLogin) {
                return dic;
            }
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = "http://tieba.baidu.com/club/common/getuserclub?&t=" + DateTime.Now.Ticks;
            wc.GetHtml(url);
            if (wc.RespHtml.Trim().Length < 3) {
                return dic;
            }
            Match m = Regex.Match(wc.RespHtml
                , "\"id\":\"([^\"]+)\",\"name\":\"([^\"]+)\"", RegexOptions.Singleline);
            Hashtable ht = JSON.Decode(wc.RespHtml) as Hashtable;
            foreach (Hashtable t in ht["clubs"] as ArrayList) {
                dic.Add(t["id"].ToString(), t["name"].ToString());
            }
            return dic;
        }

        /// <summary>
        /// Each entryList assignment in the page carries one JSON object. The forum name that is
        /// kept comes from the word parameter of the object's link, decoded with the default code
        /// page, not from its name field.
        /// </summary>
        public static string[] GetTiebaNames(User user) {
            List<string> list = new List<string>();
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/f?ct=486539264&cm=59110&un={0}&tn=memberSpace"
                , HttpUtility.UrlEncode(user.Username, Encoding.Default));
            wc.GetHtml(url);
            if (wc.RespHtml.Trim().Length < 3) {
                return list.ToArray();
            }
            for (Match m = Regex.Match(wc.RespHtml,
            @"(_QZ_DATA\.entryList\[\d+-1\]=(.+?);)+", RegexOptions.Singleline);
            m.Success; m = m.NextMatch()) {
                // Group 2 holds the right-hand side of one assignment, up to the first semicolon.
                string str2 = m.Groups[2].Value;
                Hashtable ht = JSON.Decode(str2) as Hashtable;
                string tn = ht["name"].ToString();
                string tl = ht["link"].ToString();
                int membercount = Convert.ToInt32(ht["num"]);
                Match m2 = Regex.Match(tl, "&word=([^&]+)&tn=");
                tn = UrlDecode(m2.Groups[1].Value);
                list.Add(tn);
            }
            return list.ToArray();
        }
        
        /// <summary>
        /// Scrapes the list page for one forum. Tabs and line breaks are removed first so the
        /// patterns can match across what were separate lines, and the page is cut into one chunk
        /// per album at each closing list-item sequence. A title such as Trip(25) gives name Trip
        /// and count 25; names that contain '(' do not match and are skipped. sid is read from the
        /// crypt variable in the client's RespHtml and is empty if the variable is absent.
        /// </summary>
        public static Album[] GetAlbums(User user, string tiebaName, out string sid) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            List<Album> list = new List<Album>();
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/list/all", UrlEncode(tiebaName));
            string html = wc.GetHtml(url);
            html = html.Replace("\t", "").Replace("\r", "").Replace("\n", "");
            Match m = null;
            int i = 0;
            foreach (string str2 in html.Split(new string[] { "</p></div></li>" }, StringSplitOptions.RemoveEmptyEntries)) {
                m = Regex.Match(str2, "<li><div.+src=\"([^\"]+)\".+title=\"([^(]+)\\((\\d+)\\)\">");
                if (m.Success) {
                    i++;
                    string cover = m.Groups[1].Value;
                    string name = m.Groups[2].Value;
                    string count = m.Groups[3].Value;
                    Album al = new Album();
                    al.TiebaName = tiebaName;
                    al.AlbumName = name;
                    al.AlbumPicCount = int.Parse(count);
                    al.AlbumCover = cover;
                    list.Add(al);
                }
            }
            m = Regex.Match(wc.RespHtml, "var crypt = \"([^\"]+)\";");
            sid = m.Groups[1].Value;
            return list.ToArray();
        }

        public static Picture[] GetPictures(User user, string tiebaName, Album album) {
            // Pages hold 12 pictures each: 25 pictures give 24/12+1 = 3 pages, 12 give 1, and 0
            // gives 1 because integer division truncates -1/12 to 0.
            int page = (album.AlbumPicCount - 1) / 12 + 1;
            if (page == 0) {
                page = 1;
            }
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            List<Picture> list = new List<Picture>();
            int i = 0;
            for (int n = 1; n <= page; n++) {
                string url = string.Format("http://tieba.baidu.com/{0}/tupian/getAlbum/{1}/{2}", UrlEncode(tiebaName), UrlEncode(album.AlbumName), n);
                string html = wc.GetHtml(url);
                Hashtable ht = (Hashtable)JSON.Decode(html);
                // Album metadata is copied from each page's reply, so the last page fetched wins.
                album.AlbumDescription = ht["albumDes"].ToString();
                album.AlbumLastModifyDate = Convert.ToDateTime(ht["lastModified"]);
                album.AlbumCreateDate = Convert.ToDateTime(ht["dateCreated"]);
                album.AlbumClickCounter = Convert.ToInt32(ht["clickCounter"]);
                album.AlbumOwner = ht["userName"].ToString();
                ArrayList ar = ht["pics"] as ArrayList;
                // A page with no pictures ends the whole fetch early and returns what was
                // collected so far.
                if (ar.Count == 0) {
                    return list.ToArray();
                }
                foreach (Hashtable h in ar) {
                    i++;
                    Picture pic = new Picture();
                    pic.Album = album;
                    pic.PicID = h["picID"].ToString();
                    // Both image URLs are built from the picture id alone, not from other fields
                    // in the reply.
                    pic.PicLURL = string.Format("http://imgsrc.baidu.com/forum/pic/item/{0}.jpg", pic.PicID);
                    pic.PicSURL = string.Format("http://imgsrc.baidu.com/forum/abpic/item/{0}.jpg", pic.PicID);
                    // The size reads width*height followed by whole kilobytes, truncated: 1000,
                    // 750 and 204800 bytes give 1000*750 200KB.
                    pic.PicSize = string.Format("{0}*{1} {2:0}KB", h["picWidth"], h["picHeight"], int.Parse(h["picSize"].ToString()) / 1024);
                    pic.PicName = h["picDes"].ToString();
                    if (string.IsNullOrEmpty(pic.PicName)) {
                        pic.PicName = "未命名图";
                    }
                    else {
                        // Every occurrence of the four extensions is removed, not only a trailing
                        // one, so a.jpg.png becomes a.
                        pic.PicName = pic.PicName.Replace(".jpg", "").Replace(".gif", "").Replace(".bmp", "").Replace(".png", "");
                    }
                    list.Add(pic);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Action ct=51. Values are form-encoded by HttpUtility as UTF-8 with spaces as '+', while
        /// sid is sent as is. Success requires resultNo to decode as the string "0". A bare number
        /// 0 would decode as an int and count as failure, and so does a reply that decodes to
        /// something other than an object.
        /// </summary>
        public static void CreateAlbum(User user, string tiebaName, string albumName, string albumDescription, string sid) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/cm", UrlEncode(tiebaName));
            string fmtPostData = "ct=51&kw={0}&an={1}&as={2}&c={3}&_=";
            string postData = string.Format(fmtPostData, HttpUtility.UrlEncode(tiebaName), HttpUtility.UrlEncode(albumName), HttpUtility.UrlEncode(albumDescription), sid);
            wc.Post(url, postData);
            Hashtable ht = JSON.Decode(wc.RespHtml) as Hashtable;
            if (ht != null && ht["resultNo"].Equals("0")) {
                return;
            }
            else {
                throw new Exception("创建相册失败");
            }
        }

        /// <summary>
        /// Same kind of post as CreateAlbum but with ct=52. It carries the new name in an and the
        /// current name in oan, so the rename and the description change go in one request.
        /// </summary>
        public static void ModifyAlbum(User user, string tiebaName, string albumName, string albumDescription, string oldAlbumName, string sid) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/cm", UrlEncode(tiebaName));
            string fmtPostData = "ct=52&kw={0}&an={1}&oan={2}&c={3}&_=&as={4}";
            string postData = string.Format(fmtPostData, HttpUtility.UrlEncode(tiebaName), HttpUtility.UrlEncode(albumName), HttpUtility.UrlEncode(oldAlbumName), sid, HttpUtility.UrlEncode(albumDescription));
            wc.Post(url, postData);
            Hashtable ht = JSON.Decode(wc.RespHtml) as Hashtable;
            if (ht != null && ht["resultNo"].Equals("0")) {
                return;
            }
            else {
                throw new Exception("修改相册失败");
            }
        }
        /// <summary>
        /// When the page lacks the two space fields, the outputs keep their defaults of 4000 total
        /// and 0 used. Otherwise used is total minus what is left: 4000 total with 3500 left gives
        /// 500.
        /// </summary>
        public static void GetAlbumUsedStatus(User user, string tiebaName, out int totalSize, out int usedSize) {
            totalSize = 4000;
            usedSize = 0;
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/album/upldata/", UrlEncode(tiebaName));
            wc.GetHtml(url);
            Match m = Regex.Match(wc.RespHtml,
            @"albumSpace: ""(\d+)"".+albumSpLeft: ""(\d+)""", RegexOptions.Singleline);
            if (m.Success) {
                totalSize = int.Parse(m.Groups[1].Value);
                int free = int.Parse(m.Groups[2].Value);
                usedSize = totalSize - free;
            }
        }
        /// <summary>
        /// Action ct=54; picId is sent unencoded.
        /// </summary>
        public static void SetAlbumCover(User user, string tiebaName, string albumName, string picId, string sid) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/cm", UrlEncode(tiebaName));
            string fmtPostData = "ct=54&kw={0}&an={1}&pid={2}&c={3}&_=";
            string postData = string.Format(fmtPostData, HttpUtility.UrlEncode(tiebaName)
                , HttpUtility.UrlEncode(albumName), picId, sid);
            wc.Post(url, postData);
            Hashtable ht = JSON.Decode(wc.RespHtml) as Hashtable;
            if (ht != null && ht["resultNo"].Equals("0")) {
                return;
            }
            else {
                throw new Exception("设置相册封面失败");
            }
        }

        /// <summary>
        /// Action ct=58; the picture's new name goes in pd.
        /// </summary>
        public static void ModifyPicture(User user, string tiebaName, string albumName, string picId, string picName, string sid) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/cm", UrlEncode(tiebaName));

            string fmtPostData = "ct=58&kw={0}&an={1}&pd={2}&pid={3}&c={4}&_=";
            string postData = string.Format(fmtPostData
                , HttpUtility.UrlEncode(tiebaName)
                , HttpUtility.UrlEncode(albumName), HttpUtility.UrlEncode(picName), picId, sid);
            wc.Post(url, postData);
            Hashtable ht = JSON.Decode(wc.RespHtml) as Hashtable;
            if (ht != null && ht["resultNo"].Equals("0")) {
                return;
            }
            else {
                throw new Exception("修改图片失败");
            }
        }

        /// <summary>
        /// Posts exactly the same ct=58 form as ModifyPicture, with picName in pd and albumName in
        /// an; only the failure message differs.
        /// </summary>
        public static void MovePicture(User user, string tiebaName, string albumName, string picId, string picName, string sid) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/cm", UrlEncode(tiebaName));

            string fmtPostData = "ct=58&kw={0}&an={1}&pd={2}&pid={3}&c={4}&_=";
            string postData = string.Format(fmtPostData
                , HttpUtility.UrlEncode(tiebaName)
                , HttpUtility.UrlEncode(albumName), HttpUtility.UrlEncode(picName), picId, sid);
            wc.Post(url, postData);
            Hashtable ht = JSON.Decode(wc.RespHtml) as Hashtable;
            if (ht != null && ht["resultNo"].Equals("0")) {
                return;
            }
            else {
                throw new Exception("移动图片失败");
            }

        }

        /// <summary>
        /// Action ct=55, keyed by the picture id and the album name.
        /// </summary>
        public static void DeletePicture(User user, string tiebaName, string albumName, string picId, string sid) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/cm", UrlEncode(tiebaName));

            string fmtPostData = "ct=55&kw={0}&pid={1}&c={2}&an={3}&_=";
            string postData = string.Format(fmtPostData
                , HttpUtility.UrlEncode(tiebaName), picId, sid
                , HttpUtility.UrlEncode(albumName));
            wc.Post(url, postData);
            Hashtable ht = JSON.Decode(wc.RespHtml) as Hashtable;
            if (ht != null && ht["resultNo"].Equals("0")) {
                return;
            }
            else {
                throw new Exception("删除图片失败");
            }
        }

        /// <summary>
        /// Action ct=53 sends an empty an and the album to delete in oan.
        /// </summary>
        public static void DeleteAlbum(User user, string tiebaName, string albumName, string sid) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/cm", UrlEncode(tiebaName));

            string fmtPostData = "ct=53&kw={0}&an=&oan={1}&c={2}&_=";
            string postData = string.Format(fmtPostData
                , HttpUtility.UrlEncode(tiebaName)
                , HttpUtility.UrlEncode(albumName)
                , sid);
            wc.Post(url, postData);
            Hashtable ht = JSON.Decode(wc.RespHtml) as Hashtable;
            if (ht != null && ht["resultNo"].Equals("0")) {
                return;
            }
            else {
                throw new Exception("删除相册失败");
            }
        }

        /// <summary>
        /// The pattern needs at least one character, so an empty description and a missing one both
        /// give the empty string; escapes inside the value are returned undecoded.
        /// </summary>
        public static string GetAlbumDescription(User user, string tiebaName, string albumName) {
            HttpProc.WebClient wc = user.GetWebClient();
            wc.Encoding = Encoding.Default;
            string url = string.Format("http://tieba.baidu.com/{0}/tupian/modalbum/{1}", UrlEncode(tiebaName), UrlEncode(albumName));
            wc.GetHtml(url);
            Match m = Regex.Match(wc.RespHtml, "albumDes:\"([^\"]+)\"");
            if (m.Success) {
                return m.Groups[1].Value;
            }
            else {
                return "";
            }
        }

        /// <summary>
        /// Only builds the upload task; nothing is sent here. The file name of picPath becomes the
        /// picture's description, and sid goes in c as in the other writes.
        /// </summary>
        public static Obnevex.com.Uploader.Task CreateUploadTask(User user, string tiebaName, string albumName, string picPath, string sid) {
            string desUrl = string.Format("http://ziyuanup.baidu.com/{0}/upload", UrlEncode(tiebaName));
            Obnevex.com.Uploader.Task task = new Obnevex.com.Uploader.Task(picPath, desUrl, user.Cookie, @"var resultNo = ""0"";", albumName);
            task.Form.StringFields.Add("kw", tiebaName);
            task.Form.StringFields.Add("an", albumName);
            task.Form.StringFields.Add("des", Path.GetFileName(picPath));
            task.Form.StringFields.Add("c", sid);
            task.Form.FileFields.Add("photo", picPath);
            return task;
        }
    }
}
