/*
 * Stores the application's user-editable settings and persists them as XML in a file beside the
 * executable, named after it with a .config extension, so App.exe gives App.config. The static
 * constructor loads Default from that file and falls back to a fresh instance when deserialization
 * yields null. Save writes the current instance back to the same path. Saved users are kept in an
 * ArrayList that XML serialization skips, and they are carried instead through the StrUsers
 * string.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace MivaZa
{
    /// <summary>
    /// 扩展设置
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(User))]
    public class Settings
    {
        private static string savePath;
        public bool SaveRawName;//SettingsXML文件中是否保存用户名密码
        [XmlIgnore]
        public static readonly Settings Default = new Settings();

        static Settings()
        {
            savePath = Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, ".config");
            Default = (Settings)SerializeHelper.Deserialize(savePath, typeof(Settings));
            if (Default == null)
                Default = new Settings();
        }

        public void Save()
        {
            SerializeHelper.Serialize(savePath, this);
        }

        private int autoPlayDelay = 5;

        public int AutoPlayDelay
        {
            get { return autoPlayDelay; }
            set
            {
                // Out-of-range values reset to the default of 5 instead of being clamped, so 0 and
                // 61 both store 5 while 30 is kept.
                if (value < 1 || value > 60)
                    autoPlayDelay = 5;
                else
                    autoPlayDelay = value;
            }
        }

        #region 下载相关

        /// <summary>
        /// 在下载完毕之后自动的删除已完成的下载任务
        /// </summary>
        public bool AutoDeleteFinishedTask_Download = true;
        /// <summary>
        /// 在下载完毕之后自动的关闭窗口
        /// </summary>
        public bool AutoCloseFormWhenFinishedAllTask_Download = true;
        /// <summary>
        /// 最大同时运行的下载任务数。设置超过1时可显著加快下载速速
        /// </summary>
        public int MaxRunningTaskCount_Download = 1;
        #endregion

        #region 上传相关

        /// <summary>
        /// 上传文件完毕之后自动的删除已完成的任务
        /// </summary>
        public bool AutoDeleteFinishedTask_Upload = true;
        /// <summary>
        /// 上传完毕所有文件之后自动的关闭窗口
        /// </summary>
        public bool AutoCloseFormWhenFinishedAllTask_Upload = true;
        /// <summary>
        /// 最大同时运行的上传任务数。设置超过1时可显著加快上传速度
        /// </summary>
        public int MaxRunningTaskCount_Upload = 1;
        #endregion
        /// <summary>
        /// 下载相册的保存路径
        /// </summary>
        public string SaveDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);



        /// <summary>
        /// 所有保存的用户信息
        /// </summary>
        [XmlIgnore]
        public ArrayList Users = new ArrayList();
        /// <summary>
        /// The getter writes each user's XML on its own line. The setter reads the text line by
        /// line, turns each line into a User, skips lines that do not yield one, and appends the
        /// results to Users without clearing it first.
        /// </summary>
        public string StrUsers//外面完全可以操作Users，这里主要为序列化Settings服务
        {
            get
            {
                string v = "";
                System.IO.StringWriter xmlwriter = new System.IO.StringWriter();
                foreach (User item in Users)
                {
                    string s = SerializeHelper.ObjectToXml(item);
                    xmlwriter.WriteLine(s);
                }
                v = xmlwriter.ToString();
                xmlwriter.Close();
                return v;
            }
            set
            {
                System.IO.StringReader xmlreader = new System.IO.StringReader(value);
                while (xmlreader.Peek() > -1)
                {
                    string strLine = xmlreader.ReadLine();
                    User s = SerializeHelper.XmlToObject(strLine, typeof(User)) as User;
                    if (s != null)
                        Users.Add(s);
                }
                xmlreader.Close();
            }
        }

        /// <summary>
        /// 效果预览界面当前查看方式
        /// </summary>
        public View CurView = View.ThumbnailImage;
    }
}
