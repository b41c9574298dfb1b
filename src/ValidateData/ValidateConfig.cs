using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selrivik.EbidFile.ValidateData
{
    /// <summary>
    /// 校验配置文件信息（XML对应的C#类）
    /// </summary>
    [XmlRoot("数据模版配置", IsNullable = false)]
    public class ValidateConfig
    {
        /// <summary>
        /// 数据列的配置列表，数据列一般使用"数据项"定义
        /// </summary>
        [XmlArray("数据项列表")]
        [XmlArrayItem("数据项子目")]
        public List<Data> DataList;

        /// <summary>
        /// 数据表列表
        /// </summary>
        [XmlArray("数据表列表")]
        [XmlArrayItem("数据表子目")]
        public List<TableData> TableDataList;

        /// <summary>
        /// 数据列对应的枚举数据
        /// </summary>
        [XmlArray("枚举列表")]
        [XmlArrayItem("枚举子目")]
        public List<EnumData> EnumDataList;

        /// <summary>
        /// XML的类型（Reqv,BidPrice）
        /// </summary>
        [XmlAttribute("配置文件类型")]
        public string FileType { set; get; }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlAttribute("版本")]
        public string Version { set; get; }
    }
}
