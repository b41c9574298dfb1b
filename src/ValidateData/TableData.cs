using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selrivik.EbidFile.ValidateData
{
    /// <summary>
    /// 数据表
    /// </summary>
    public class TableData
    {
        /// <summary>
        /// XmlIgnore keeps Index out of the template; it is assigned in code, like Data.Index.
        /// </summary>
        [XmlIgnore]
        public string Index { set; get; }

        /// <summary>
        /// 数据行代码
        /// </summary>
        [XmlAttribute("代码")]
        public string Code { set; get; }

        /// <summary>
        /// 数据表名称
        /// </summary>
        [XmlAttribute("名称")]
        public string Name { set; get; }

        /// <summary>
        /// 该数据表是否必填，如果必填，如果值为空则验证异常
        /// </summary>
        [XmlAttribute("必填")]
        public bool IsRequired { set; get; }

        /// <summary>
        /// 该数据表是否只有一行，如果true则只有一行
        /// </summary>
        [XmlAttribute("唯一")]
        public bool IsUnique { set; get; }

        /// <summary>
        /// 当校验错误后返回给用户的错误说明
        /// </summary>
        [XmlAttribute("提示信息")]
        public string Hint { set; get; }

        /// <summary>
        /// 数据列的列表
        /// </summary>
        [XmlElement("数据列子目")]
        public List<Data> columnData{set;get;}

        /// <summary>
        /// 校验结果
        /// </summary>
        [XmlIgnore]
        public int checkResult { set; get; }

        /// <summary>
        /// 校验错误信息
        /// </summary>
        [XmlIgnore]
        public string checkErrMsg { set; get; }

        /// <summary>
        /// 校验次数
        /// </summary>
        [XmlIgnore]
        public int checkCount { set; get; }
    }
}
