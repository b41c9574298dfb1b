namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 暂估价表的一行
    /// </summary>
    public class ZgjGclqdInfo : GclqdInfo
    {
        /// <summary>
        /// 合价
        /// </summary>
        public string Hj { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }
        /// <summary>
        /// 专业工程名称
        /// </summary>
        public string Zygcmc { get; set; }
        /// <summary>
        /// 专业类别
        /// </summary>
        public string Zylb { get; set; }
        /// <summary>
        /// 工程内容
        /// </summary>
        public string Gcnr { get; set; }
        /// <summary>
        /// 发包主体
        /// </summary>
        public string Fbzt { get; set; }
    }
}
