using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using Selrivik.EbidFile.Config;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// A bid package and its file list. Only ID, hash and file list are serialized to XML or JSON;
    /// the ignored properties exist only in memory.
    /// </summary>
    public class PackageInfo
    {
        /// <summary>
        /// 标段包ID
        /// </summary>
        public string PackageID { get; set; }
        /// <summary>
        /// 标段包Hash
        /// </summary>
        public string PackageHash { get; set; }
        /// <summary>
        /// 文件列表
        /// </summary>
        public List<DocInfo> Fileinfos { get; set; }

        /// <summary>
        /// 专业类型
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public EnumClass.ZyType zyType { get; set; }
        /// <summary>
        /// 文件类型
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public WjType PackageType { get; set; }
        /// <summary>
        /// 包名称
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public string PackageName { get; set; }
        /// <summary>
        /// 项目专业类别
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public EnumClass.XmType Xmlb { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public VerInfo verInfo { get; set; }
        /// <summary>
        /// 投标文件类型
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public EnumClass.TbwjType TbwjlType { get; set; }
        /// <summary>
        /// 是否有工程量清单
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public bool IsHaveGclqd { get; set; }
    }
}
