using MivaZa.TiebaAlbum;

namespace MivaZa
{
    /// <summary>
    /// 删除图片，每张图片一个任务
    /// </summary>
    public class Form_DelPic : DoWorkForm
    {
        public Form_DelPic(Picture[] pics)
            : base(CreateTasks(pics))
        {
            this.Text = "删除图片";
        }

        private static Task[] CreateTasks(Picture[] pics)
        {
            Task[] tasks = new Task[pics.Length];
            for (int i = 0; i < pics.Length; i++)
            {
                tasks[i] = new Task(typeof(Album), pics[i].BaseAlbum, "DeletePicture", new object[] { pics[i] }, string.Format("删除“{0}”", pics[i].Name));
            }
            return tasks;
        }
    }
}
