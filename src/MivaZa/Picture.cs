/*
 * Holds one picture's metadata within an album and fetches its image bytes through the WebClient
 * supplied by the album's owning user. GetLargeImageData downloads the full-size image from LUrl
 * on every call. GetThumbnailImage downloads SUrl once, draws it centred on a 200×200 bordered
 * bitmap and caches the result in thumbnailImage for later calls.
 */
using System;
using System.IO;
using HttpProc;

namespace MivaZa
{
    [Serializable]
    public class Picture
    {
        public byte[] GetLargeImageData()
        {
            WebClient c = this.BaseAlbum.BaseUser.GetWebClient();
            return c.GetData(this.LUrl,true);
        }

        public System.Drawing.Image GetThumbnailImage()
        {
            lock (this)
            {
                if (thumbnailImage == null)//由于实现方式是异步获取 因此需要锁定防止多线程重复访问
                {
                    // Up to three attempts are made. A general failure is logged and the loop
                    // tries again, and if all three fail the method returns null because
                    // thumbnailImage is still unset.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            //用目前的实现方式无法确定当前窗体是否有用 因此再次尝试下载试试
                            WebClient c = this.BaseAlbum.BaseUser.GetWebClient();
                            MemoryStream m = new MemoryStream(c.GetData(this.SUrl, true));
                            System.Drawing.Image image = System.Drawing.Image.FromStream(m);
                            thumbnailImage = new System.Drawing.Bitmap(200, 200);
                            // The offsets centre the source on the 200×200 canvas. A 150×100 image
                            // gives x = 25 and y = 50, while a 300-pixel-wide image gives x = -50,
                            // so it is cropped equally on both sides.
                            int x = (thumbnailImage.Width - image.Width) / 2;
                            int y = (thumbnailImage.Height - image.Height) / 2;
                            System.Drawing.Graphics gc = System.Drawing.Graphics.FromImage(thumbnailImage);
                            gc.DrawImage(image, x, y, image.Width, image.Height);
                            // The rectangle spans 0,0 to 199,199, so the one-pixel border covers
                            // the bitmap's last row and column.
                            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(212, 208, 200)))
                                gc.DrawRectangle(pen, 0, 0, thumbnailImage.Width - 1, thumbnailImage.Height - 1);
                            gc.Dispose();
                            // The stream stays open until the image is drawn, since it may be
                            // decoded from the stream only then.
                            image.Dispose();
                            m.Close();
                            break;
                        }
                        catch (System.OutOfMemoryException)//内存不足的情况，一般是因为图片数量太多
                        {
                            // The blank bitmap is returned without being stored, so the next call
                            // tries the download again.
                            return new System.Drawing.Bitmap(200, 200);//无论如何都返回白图
                        }
                        catch (Exception ex)
                        {
                            PublicMethods.WriteLog(ex.Message);
                        }
                    }
                }
                return thumbnailImage;
            }
        }
        private System.Drawing.Bitmap thumbnailImage;
        public Album BaseAlbum;
        /// <summary>
        /// 图片ID
        /// </summary>
        public string ID;//图片ID
        /// <summary>
        /// 图片名称
        /// </summary>
        public string Name;//图片名称
        /// <summary>
        /// 原图URL
        /// </summary>
        public string LUrl;
        /// <summary>
        /// 缩略图URL
        /// </summary>
        public string SUrl;
        /// <summary>
        /// 大小字符串显示方式
        /// </summary>
        public string Size;//大小显示信息
        /// <summary>
        /// 原始图片字节数据
        /// </summary>
        public byte[] Data;
        public override string ToString()
        {
            return String.Format("名称：{0}\r\n大小：{1}", Name, Size);
        }
    }
}
