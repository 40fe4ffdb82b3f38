/*
 * Copies pictures into a target album by turning each picture into one task that calls that
 * album's UploadPicture with it, run by the DoWorkForm base.
 */
using System;
using MivaZa;
using MivaZa.TiebaAlbum;

namespace NetStore2
{
    /// <summary>
    /// 将图片复制到（另一个用户的）相册：下载图片再上传，每张图片一个任务
    /// </summary>
    public class Form_TransferPic : DoWorkForm
    {
        public Form_TransferPic(Picture[] pics, Album album)
            : base(Array.ConvertAll(pics, pic => new Task(typeof(Album), album, "UploadPicture", new object[] { pic }, string.Format("复制“{0}”", pic.Name))))
        {
            this.Text = "复制图片";
        }
    }
}
