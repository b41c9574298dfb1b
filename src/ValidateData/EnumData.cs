/*
 * Maps enumeration lists from the validation XML: ValidateConfig.EnumDataList reads each 枚举子目
 * element into an EnumData, and its repeated 枚举项 children, which have no wrapping element, fill
 * valueList as EnumValue entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selrivik.EbidFile.ValidateData
{
    public class EnumData
    {
        /// <summary>
        /// 枚举编号
        /// </summary>
        [XmlAttribute("编号")]
        public string Id { set; get; }
        /// <summary>
        /// 枚举名称
        /// </summary>
        [XmlAttribute("名称")]
        public string Name { set; get; }

        /// <summary>
        /// 枚举列表
        /// </summary>
        [XmlElement("枚举项")]
        public List<EnumValue> valueList { set; get; }
    }

    /// <summary>
    /// One entry, read from the 序号 and 值 attributes as plain strings.
    /// </summary>
    public class EnumValue
    {
        /// <summary>
        /// 枚举编号
        /// </summary>
        [XmlAttribute("序号")]
        public string Order { set; get; }
        /// <summary>
        /// 枚举值值
        /// </summary>
        [XmlAttribute("值")]
        public string Value { set; get; }
    }
}
