/*
 * Builds one task per picture, each calling DeletePicture on that picture's own album, so pictures
 * from different albums can be deleted together.
 */
using System;
using MivaZa.TiebaAlbum;

namespace MivaZa
{
    /// <summary>
    /// 删除图片，每张图片一个任务
    /// </summary>
    public class Form_DelPic : DoWorkForm
    {
        public Form_DelPic(Picture[] pics)
            : base(Array.ConvertAll(pics, pic => new Task(typeof(Album), pic.BaseAlbum, "DeletePicture", new object[] { pic }, string.Format("删除“{0}”", pic.Name))))
        {
            this.Text = "删除图片";
        }
    }
}
