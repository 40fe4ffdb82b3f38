using System;
using System.IO;
using System.Linq;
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
            : base(Enumerable.Range(0, file.PartFiles.Length).Where(i => file.PartFiles[i] == null).Select(i =>
                new Task(typeof(Form_UploadFile), null, "UploadPart", new object[] { album, file, i }, string.Format("上传第{0}/{1}块", i + 1, file.PartFiles.Length))).ToArray())
        {
            this.Text = "上传文件";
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
