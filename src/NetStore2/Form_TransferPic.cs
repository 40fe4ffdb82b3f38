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
            : base(CreateTasks(pics, album))
        {
            this.Text = "复制图片";
        }

        private static Task[] CreateTasks(Picture[] pics, Album album)
        {
            Task[] tasks = new Task[pics.Length];
            for (int i = 0; i < pics.Length; i++)
            {
                tasks[i] = new Task(typeof(Album), album, "UploadPicture", new object[] { pics[i] }, string.Format("复制“{0}”", pics[i].Name));
            }
            return tasks;
        }
    }
}
