/*
 * Builds one task per part, each calling the static DownloadPart with the file, the save path and
 * the part number.
 */
using System;
using System.IO;
using System.Linq;
using MivaZa.TiebaAlbum;

namespace MivaZa
{
    /// <summary>
    /// Joins the parts of an album-drive file into a local file, one task a part.
    /// </summary>
    public class Form_DownloadFile : DoWorkForm
    {
        public Form_DownloadFile(NetFile file, string saveFile)
            : base(Enumerable.Range(0, file.PartFiles.Length).Select(i =>
                new Task(typeof(Form_DownloadFile), null, "DownloadPart", new object[] { file, saveFile, i }, string.Format("下载第{0}/{1}块", i + 1, file.PartFiles.Length))).ToArray())
        {
            this.Text = "下载文件";
        }

        /// <summary>
        /// 下载第partNo块，写到保存文件中它的位置；第一块新建文件
        /// </summary>
        public static void DownloadPart(NetFile file, string saveFile, int partNo)
        {
            PartFileInfo part = file.PartFiles[partNo];
            // A part missing from the album stops the task, and the message gives the part number
            // counting from 1.
            if (part == null)
                throw new Exception(string.Format("文件缺少第{0}块。", partNo + 1));
            byte[] data = part.Download();
            // Only part 0 creates or truncates the file; the other parts need it to exist. Each
            // part is written at partNo × PartSize, for example part 2 at byte 960000.
            using (FileStream fs = new FileStream(saveFile, partNo == 0 ? FileMode.Create : FileMode.Open))
            {
                fs.Position = (long)partNo * PartFileInfo.PartSize;
                fs.Write(data, 0, data.Length);
            }
        }
    }
}
