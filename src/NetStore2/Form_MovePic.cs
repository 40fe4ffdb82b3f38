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
            : base(CreateTasks(pics, album))
        {
            this.Text = "移动图片";
        }

        private static Task[] CreateTasks(Picture[] pics, Album album)
        {
            Task[] tasks = new Task[pics.Length];
            for (int i = 0; i < pics.Length; i++)
            {
                tasks[i] = new Task(typeof(Album), pics[i].BaseAlbum, "MovePicture", new object[] { pics[i], album }, string.Format("移动“{0}”", pics[i].Name));
            }
            return tasks;
        }
    }
}
