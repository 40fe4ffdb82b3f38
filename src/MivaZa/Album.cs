/*
 * Represents one album in a user's blog space and carries out its operations over HTTP, using the
 * web client of the user it belongs to. Reads fetch the album's JSON page and decode it into a
 * Hashtable. GetPictures turns that page's picture entries into Picture objects tied to this
 * album, keeps them and resets PicCount. Changes go through Commit, which posts form fields plus
 * the user's bdstoken to an albumcommit action and passes the reply to the user's ShowResult.
 * Delete, move and upload clear the kept pictures, so the Pictures property fetches them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace MivaZa
{
    /// <summary>
    /// 相册
    /// </summary>
    [Serializable]
    public class Album
    {
        /// <summary>
        /// Every request reads its web client, UserDomain2 and BdsToken from this user, so it must
        /// be set before any fetch or commit.
        /// </summary>
        public User BaseUser;
        /// <summary>
        /// 相册名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 服务上的相册名称
        /// </summary>
        public string EncodeName;
        /// <summary>
        /// 相册ID
        /// </summary>
        public string ID;
        /// <summary>
        /// 图片数量
        /// </summary>
        public int PicCount;
        /// <summary>
        /// 相册描述
        /// </summary>
        public string Description;
        /// <summary>
        /// 权限：0 公开，1 仅向好友公开，2 私密
        /// </summary>
        public int Power;
        /// <summary>
        /// 封面图URL
        /// </summary>
        public string albThuPicUrl;

        /// <summary>
        /// Null means not fetched yet, or cleared by a delete, move or upload.
        /// </summary>
        private Picture[] pictures;

        /// <summary>
        /// The pictures of the last GetPictures call; the first read fetches them, and every
        /// change made through this album drops them, so the next read fetches them again.
        /// </summary>
        public Picture[] Pictures
        {
            get
            {
                if (pictures == null)
                    GetPictures();
                return pictures;
            }
        }

        public Picture[] GetPictures()
        {
            return GetPictures(false);
        }

        /// <summary>
        /// 获取相册的所有图片
        /// </summary>
        public Picture[] GetPictures(bool fromCache)
        {
            List<Picture> list = new List<Picture>();
            // The decoded page must hold a "pictures" array of objects, and the pic_* fields of
            // each object become one Picture.
            foreach (Hashtable h in GetAlbumPage(fromCache)["pictures"] as ArrayList)
            {
                Picture pic = new Picture();
                pic.BaseAlbum = this;
                pic.ID = h["pic_id"].ToString();
                pic.Name = h["pic_name"].ToString();
                pic.LUrl = h["pic_url"].ToString();
                pic.SUrl = h["pic_thumb"].ToString();
                // pic_size is passed as a byte count, so Size holds display text such as "1.5KB",
                // not a number.
                pic.Size = PublicMethods.GetDisplayFileSize(Convert.ToDouble(h["pic_size"]));
                list.Add(pic);
            }
            pictures = list.ToArray();
            // PicCount is overwritten with the number of pictures actually received.
            PicCount = pictures.Length;
            return pictures;
        }

        /// <summary>
        /// 获取相册描述
        /// </summary>
        public string GetDescription()
        {
            return GetAlbumPage(false)["album_desc"].ToString();
        }

        /// <summary>
        /// Both GetPictures and GetDescription read this same page, addressed by the user's
        /// UserDomain2 and this album's ID; fromCache is handed to GetHtml unchanged.
        /// </summary>
        private Hashtable GetAlbumPage(bool fromCache)
        {
            HttpProc.WebClient client = BaseUser.GetWebClient();
            // Set before the request, so the JSON text, names included, is read as UTF-8.
            client.Encoding = Encoding.UTF8;
            return (Hashtable)JSON.Decode(client.GetHtml(string.Format("http://hi.baidu.com/{0}/albumshow/list/{1}", BaseUser.UserDomain2, ID), fromCache));
        }

        /// <summary>
        /// 修改图片名称
        /// </summary>
        public void UpdatePicture(Picture pic)
        {
            // The name is URL-encoded as UTF-8 so characters such as & or = in it can't split the
            // form fields.
            Commit("editpic", string.Format("spAlbumID={0}&spPicID={1}&spPicName={2}", ID, pic.ID, Encode(pic.Name)), "修改图片");
        }

        public void DeletePicture(Picture pic)
        {
            Commit("delpic", string.Format("spAlbumID={0}&spPicID={1}", ID, pic.ID), "删除图片");
            pictures = null;
        }

        /// <summary>
        /// 将图片移动到同一用户的另一个相册
        /// </summary>
        public void MovePicture(Picture pic, Album album)
        {
            Commit("movepic", string.Format("spAlbumID_o={0}&spAlbumID={1}&spPicID={2}", ID, album.ID, pic.ID), "移动图片");
            pictures = null;
            // The picture leaves one album and joins the other, so the picture lists of both
            // albums are out of date.
            album.pictures = null;
        }

        public void UploadPicture(string name, byte[] data)
        {
            // The Base64 text is URL-encoded too, because its +, / and = would otherwise be read
            // as form syntax, for example bytes FB FF give "+/8=", sent as "%2b%2f8%3d".
            Commit("uploadpic", string.Format("spAlbumID={0}&spPicName={1}&spPicData={2}", ID, Encode(name), Encode(Convert.ToBase64String(data))), "上传图片");
            pictures = null;
        }

        /// <summary>
        /// 将其他相册（可以是其他用户的）的图片复制到本相册
        /// </summary>
        public void UploadPicture(Picture pic)
        {
            // Copies by downloading the large image and uploading its bytes under the same name.
            UploadPicture(pic.Name, pic.GetLargeImageData());
        }

        private void Commit(string action, string post, string actionName)
        {
            HttpProc.WebClient client = BaseUser.GetWebClient();
            string url = string.Format("http://hi.baidu.com/{0}/albumcommit/{1}", BaseUser.UserDomain2, action);
            // The bdstoken is appended to every commit's form data, after the action's own fields.
            BaseUser.ShowResult(actionName, client.Post(url, post + "&bdstoken=" + BaseUser.BdsToken));
        }

        /// <summary>
        /// The same album of the same user, however often the albums were loaded.
        /// </summary>
        public override bool Equals(object obj)
        {
            Album album = obj as Album;
            return album != null && album.BaseUser == BaseUser && album.ID == ID;
        }

        public override int GetHashCode()
        {
            // Only ID is hashed, so albums that Equals matches get the same hash; a null ID hashes
            // to 0.
            return ID == null ? 0 : ID.GetHashCode();
        }

        internal static string Encode(string value)
        {
            return HttpUtility.UrlEncode(value, Encoding.UTF8);
        }
    }
}
