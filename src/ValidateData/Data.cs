using System;
using System.Xml.Serialization;

namespace Selrivik.EbidFile.ValidateData
{
    /// <summary>
    /// 数据项
    /// </summary>
    [XmlRoot("数据项子目")]
    public class Data
    {
        /// <summary>
        /// XmlIgnore keeps Index out of the template file; it is only set in code after the
        /// template has been read.
        /// </summary>
        [XmlIgnore]
        public string Index { set; get; }

        /// <summary>
        /// 数据项代码
        /// </summary>
        [XmlAttribute("代码")]
        public string Code { set; get; }

        /// <summary>
        /// 数据项名称
        /// </summary>
        [XmlAttribute("名称")]
        public string Name { set; get; }

        /// <summary>
        /// 数据项数据类型（字符型、数字型）
        /// </summary>
        [XmlAttribute("数据类型")]
        public string DataType { set; get; }

        /// <summary>
        /// 值是否在数据项中唯一
        /// </summary>
        [XmlAttribute("唯一")]
        public bool IsUnique { set; get; }

        /// <summary>
        /// 数据项对应的值是否有枚举
        /// </summary>
        [XmlAttribute("是否枚举")]
        public bool IsEnum { set; get; }

        /// <summary>
        /// 数据项对应的枚举序列编号
        /// </summary>
        [XmlAttribute("枚举编号")]
        public string EnumId { set; get; }

        /// <summary>
        /// 该数据项是否必填，如果必填，如果值为空则验证异常
        /// </summary>
        [XmlAttribute("必填")]
        public bool IsRequired { set; get; }

        /// <summary>
        /// 数据项长度，比如：文字、数字、20000ABC或者0-100ABC
        ///“数字”为数字类型（数字、小数）；
        ///“文字”为数字、字母、标点符号等；
        ///“10000”为：数值范围；
        ///“abc”为：单位；
        /// </summary>
        [XmlAttribute("长度")]
        public string Length { set; get; }

        /// <summary>
        /// 正则表达式验证，例如：^(1|2|3|I|II|II)$
        /// </summary>
        [XmlAttribute("正则表达式")]
        public string RegexPattern { set; get; }

        /// <summary>
        /// 数据项说明，用于用户录入时给与提示
        /// </summary>
        [XmlAttribute("备注")]
        public string Remark { set; get; }

        /// <summary>
        /// 数据项对应的值校验提示信息，在数据校验不通过后用于给与用户校验信息
        /// </summary>
        [XmlAttribute("提示信息")]
        public string Hint { set; get; }

        /// <summary>
        /// 数据项对应的值是否有固定值列表
        /// </summary>
        [XmlAttribute("是否固定内容")]
        public bool IsFixedContent { set; get; }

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
