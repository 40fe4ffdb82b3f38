using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace MivaZa
{
    public static class G
    {
        /// <summary>
        /// Album-drive files opened through the local file server (WebProxy), keyed by the Ticks
        /// of their upload time, which is the first segment of their local URL.
        /// </summary>
        public static Dictionary<long, NetFile> PlayFiles = new Dictionary<long, NetFile>();

        public static long FileLen(string filename)
        {
            return new FileInfo(filename).Length;
        }

        /// <summary>
        /// The program registered to open the file's type: HKCR\.ext names the type, and its
        /// shell\open\command holds the command line, whose program part is returned, for
        /// example "C:\Player\play.exe" "%1" gives C:\Player\play.exe. Null when none is registered.
        /// </summary>
        public static string GetOpenFileApplicationPath(string filename)
        {
            string fileType = ReadDefaultValue(Path.GetExtension(filename));
            if (string.IsNullOrEmpty(fileType))
                return null;
            string command = ReadDefaultValue(fileType + @"\shell\open\command");
            if (string.IsNullOrEmpty(command))
                return null;
            Match m = Regex.Match(command.Trim(), "^\"([^\"]+)\"|^\\S+");
            return m.Groups[1].Success ? m.Groups[1].Value : m.Value;
        }

        private static string ReadDefaultValue(string keyName)
        {
            if (keyName == "")
                return null;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(keyName))
            {
                return key == null ? null : key.GetValue("") as string;
            }
        }
    }
}
