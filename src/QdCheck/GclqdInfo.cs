namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 工程量清单数据表的一行
    /// </summary>
    public class GclqdInfo
    {
        /// <summary>
        /// 数据表代码
        /// </summary>
        public string TableCode { get; set; }
        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get; set; }
        /// <summary>
        /// 父行GUID
        /// </summary>
        public string PGUID { get; set; }
        /// <summary>
        /// 是否工程量清单表的行
        /// </summary>
        public bool Sfgclqd { get; set; }
        /// <summary>
        /// 是否暂估价表的行
        /// </summary>
        public bool Sfzgj { get; set; }
        /// <summary>
        /// 子目号（编码）
        /// </summary>
        public string Bm { get; set; }
        /// <summary>
        /// 子目名称
        /// </summary>
        public string Mc { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Dw { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string Sl { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public string Dj { get; set; }
    }
}
