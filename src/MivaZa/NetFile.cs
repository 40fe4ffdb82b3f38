using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace MivaZa
{
    /// <summary>
    /// A file of the album drive: its parts are pictures of the album, PartFileInfo.PartSize bytes
    /// each.
    /// </summary>
    public class NetFile
    {
        /// <summary>
        /// 文件名；上传时为本地文件的路径
        /// </summary>
        public string Filename;
        public long Filesize;
        /// <summary>
        /// 上传时间
        /// </summary>
        public DateTime CreateDateTime;
        /// <summary>
        /// The parts by number; a missing part is null.
        /// </summary>
        public PartFileInfo[] PartFiles;
        /// <summary>
        /// 已有的块数
        /// </summary>
        public int PartsCount;
        /// <summary>
        /// Parts whose number is already filled in PartFiles (uploaded twice).
        /// </summary>
        public List<PartFileInfo> SuperFluousPartFiles = new List<PartFileInfo>();

        public NetFile(string filename, long filesize, DateTime createDateTime)
        {
            this.Filename = filename;
            this.Filesize = filesize;
            this.CreateDateTime = createDateTime;
            // One part for every started PartSize bytes, and one for an empty file.
            this.PartFiles = new PartFileInfo[(filesize - 1) / PartFileInfo.PartSize + 1];
        }

        /// <summary>
        /// Share of the parts that are there, 1 for a whole file.
        /// </summary>
        public double FullPercent
        {
            get { return (double)PartsCount / PartFiles.Length; }
        }

        public string Extension
        {
            get { return Path.GetExtension(Filename).ToLower(); }
        }

        /// <summary>
        /// 文件类型的图标（没有系统图标可取，所有类型用同一个）
        /// </summary>
        public Icon Icon
        {
            get { return SystemIcons.Application; }
        }
    }
}
