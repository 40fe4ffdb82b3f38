/*
 * Builds one task per picture, each calling MovePicture on the picture's current album with the
 * target album, which clears the picture lists of both albums.
 */
using System;
using MivaZa;
using MivaZa.TiebaAlbum;

namespace NetStore2
{
    /// <summary>
    /// 将图片移动到同一用户的另一个相册，每张图片一个任务
    /// </summary>
    public class Form_MovePic : DoWorkForm
    {
        public Form_MovePic(Picture[] pics, Album album)
            : base(Array.ConvertAll(pics, pic => new Task(typeof(Album), pic.BaseAlbum, "MovePicture", new object[] { pic, album }, string.Format("移动“{0}”", pic.Name))))
        {
            this.Text = "移动图片";
        }
    }
}
