using System;
using System.Text.RegularExpressions;

namespace MivaZa
{
    /// <summary>
    /// One part of an album-drive file. The part is stored as a picture named
    /// "name|size|upload time in Ticks|part number", for example "a.zip|960001|633000000000000000|2".
    /// </summary>
    public class PartFileInfo
    {
        public const int PartSize = 480000;

        public string Filename;
        public long Filesize;
        public DateTime CreateDateTime;
        /// <summary>
        /// 块序号，从0开始
        /// </summary>
        public int PartNo;
        /// <summary>
        /// 保存这一块的图片
        /// </summary>
        public Picture Pic;

        public PartFileInfo(string filename, long filesize, DateTime createDateTime, int partNo)
        {
            this.Filename = filename;
            this.Filesize = filesize;
            this.CreateDateTime = createDateTime;
            this.PartNo = partNo;
        }

        /// <summary>
        /// 图片名称
        /// </summary>
        public string Encode()
        {
            return string.Format("{0}|{1}|{2}|{3}", Filename, Filesize, CreateDateTime.Ticks, PartNo);
        }

        /// <summary>
        /// The part that a picture name stands for, or null for any other picture, a part number
        /// past the file's end included.
        /// </summary>
        public static PartFileInfo Decode(string name)
        {
            Match m = Regex.Match(name, @"^([^|]+)\|(\d{1,18})\|(\d{1,18})\|(\d{1,9})$");
            if (!m.Success)
                return null;
            PartFileInfo part = new PartFileInfo(m.Groups[1].Value, long.Parse(m.Groups[2].Value), new DateTime(long.Parse(m.Groups[3].Value)), int.Parse(m.Groups[4].Value));
            return (long)part.PartNo * PartSize < Math.Max(part.Filesize, 1) ? part : null;
        }

        /// <summary>
        /// The key of the file the part belongs to: the same for all parts of one upload.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}", Filename, Filesize, CreateDateTime.Ticks);
        }

        public byte[] Download()
        {
            return Pic.GetLargeImageData();
        }
    }
}
