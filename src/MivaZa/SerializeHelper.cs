using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace MivaZa
{
    /// <summary>
    /// XML序列化
    /// </summary>
    public static class SerializeHelper
    {
        public static void Serialize(string path, object obj)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                new XmlSerializer(obj.GetType()).Serialize(fs, obj);
            }
        }

        /// <summary>
        /// 从文件读取对象；文件不存在或无法读取时返回null
        /// </summary>
        public static object Deserialize(string path, Type type)
        {
            try
            {
                using (FileStream fs = File.OpenRead(path))
                {
                    return new XmlSerializer(type).Deserialize(fs);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the object as XML on one line, line breaks in values written as entities. An
        /// object that can't be written, such as a user whose space can't be resolved, gives null,
        /// so the other users are still saved.
        /// </summary>
        public static string ObjectToXml(object obj)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                StringWriter text = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(text, settings))
                {
                    new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                }
                return text.ToString().Replace("\r", "&#xD;").Replace("\n", "&#xA;");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 从XML文本读取对象；失败时返回null
        /// </summary>
        public static object XmlToObject(string xml, Type type)
        {
            try
            {
                return new XmlSerializer(type).Deserialize(new StringReader(xml));
            }
            catch
            {
                return null;
            }
        }
    }
}
