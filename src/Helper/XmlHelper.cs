/*
 * Saves objects to XML files with XmlSerializer and reads them back from a path or a stream. The
 * readers return null, instead of throwing, when the file is missing or the stream is empty.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace Selrivik.EbidFile.Helper
{
    public class XmlHelper
    {
        /// <summary>
        /// 对象保存为XML文件
        /// </summary>
        public static void SaveToXml(string filePath, object sourceObj,Type type=null,string xmlRootName="")
        {
            // An empty path or a null object makes the call do nothing. An existing file is
            // overwritten.
            if (!string.IsNullOrEmpty(filePath) && sourceObj!=null)
            {
                type = type!=null?type:sourceObj.GetType();
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Registering the empty prefix keeps the xsi and xsd namespace declarations
                    // off the root element.
                    ns.Add("", "");

                    // A non-empty xmlRootName replaces the root element name that the type would
                    // otherwise get.
                    XmlSerializer xs = string.IsNullOrEmpty(xmlRootName) ? new XmlSerializer(type): new XmlSerializer(type,new XmlRootAttribute(xmlRootName));
                    xs.Serialize(writer, sourceObj, ns);
                }
            }
        }

        /// <summary>
        /// 从xml文件读取对象
        /// </summary>
        public static object LoadFromXml(string filePath, Type type)
        {
            object obj = null;
            if (File.Exists(filePath))
            {
                // The file is read as UTF-8.
                using (StreamReader reader = new StreamReader(filePath,Encoding.UTF8))
                {
                    XmlSerializer xs = new XmlSerializer(type);
                    obj = xs.Deserialize(reader);
                }
            }
            return obj;
        }

        /// <summary>
        /// 从文件流读取对象
        /// </summary>
        public static object LoadFromXml(Stream fileStream, Type type)
        {
            object obj = null;
            // Length requires a seekable stream. Reading starts at the stream's current position,
            // and the stream is left open.
            if (fileStream.Length > 0)
            {
                XmlSerializer xs = new XmlSerializer(type);
                obj = xs.Deserialize(fileStream);
            }
            return obj;
        }
    }
}
