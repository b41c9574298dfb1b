namespace Selrivik.EbidFile
{
    /// <summary>
    /// One file inside a bid package, with its hash and how it is signed.
    /// </summary>
    public class DocInfo
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get;  set; }
        /// <summary>
        /// 文件Hash
        /// </summary>
        public string FileHash { get; set; }
        /// <summary>
        /// 签名类型
        /// </summary>
        public EnumClass.SignType SignType { get; set; }
        /// <summary>
        /// 文件类型
        /// </summary>
        public EnumClass.FileType FileType { get; set; }
    }
}
