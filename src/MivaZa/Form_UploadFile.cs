using System;
using System.Collections.Generic;
using System.IO;
using MivaZa.TiebaAlbum;

namespace MivaZa
{
    /// <summary>
    /// Uploads the parts of a local file that the album doesn't hold yet, one task a part, so a
    /// new file is uploaded whole and an incomplete one is resumed.
    /// </summary>
    public class Form_UploadFile : DoWorkForm
    {
        public Form_UploadFile(Album album, NetFile file)
            : base(CreateTasks(album, file))
        {
            this.Text = "上传文件";
        }

        private static Task[] CreateTasks(Album album, NetFile file)
        {
            List<Task> tasks = new List<Task>();
            for (int i = 0; i < file.PartFiles.Length; i++)
            {
                if (file.PartFiles[i] == null)
                {
                    tasks.Add(new Task(typeof(Form_UploadFile), null, "UploadPart", new object[] { album, file, i }, string.Format("上传第{0}/{1}块", i + 1, file.PartFiles.Length)));
                }
            }
            return tasks.ToArray();
        }

        /// <summary>
        /// 读取本地文件(file.Filename)的第partNo块，作为图片上传到相册
        /// </summary>
        public static void UploadPart(Album album, NetFile file, int partNo)
        {
            byte[] data = new byte[Math.Min(PartFileInfo.PartSize, file.Filesize - (long)partNo * PartFileInfo.PartSize)];
            using (FileStream fs = File.OpenRead(file.Filename))
            {
                fs.Position = (long)partNo * PartFileInfo.PartSize;
                int read = 0;
                while (read < data.Length)
                {
                    read += fs.Read(data, read, data.Length - read);
                }
            }
            PartFileInfo part = new PartFileInfo(Path.GetFileName(file.Filename), file.Filesize, file.CreateDateTime, partNo);
            album.UploadPicture(part.Encode(), data);
        }
    }
}
