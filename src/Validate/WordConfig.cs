namespace Selrivik.EbidFile.Validate
{
    /// <summary>
    /// 数据文件中的节点名、属性名以及校验结果代码
    /// </summary>
    public static class WordConfig
    {
        /// <summary>
        /// 正文
        /// </summary>
        public const string xmlName_zw = "正文";
        /// <summary>
        /// 数据项子目
        /// </summary>
        public const string xmlName_sjx = "数据项子目";
        /// <summary>
        /// 数据项代码
        /// </summary>
        public const string xmlAttribute_sjxdm = "数据项代码";
        /// <summary>
        /// 数据表子目
        /// </summary>
        public const string xmlName_shuzib = "数据表子目";
        /// <summary>
        /// 数据表代码
        /// </summary>
        public const string xmlAttribute_shuzibdm = "数据表代码";
        /// <summary>
        /// 数据行子目
        /// </summary>
        public const string xmlName_hangzib = "数据行子目";
        /// <summary>
        /// 数据列子目
        /// </summary>
        public const string xmlName_lieshuzib = "数据列子目";
        /// <summary>
        /// 数据列代码
        /// </summary>
        public const string xmlAttribute_lieshuzibdm = "数据列代码";
        /// <summary>
        /// 标准文本版本号
        /// </summary>
        public const string xmlAttribute_version_sj = "标准文本版本号";
        /// <summary>
        /// 应用文本版本号
        /// </summary>
        public const string xmlAttribute_version_ying = "应用文本版本号";
        /// <summary>
        /// 工程量清单文件版本号
        /// </summary>
        public const string xmlAttribute_version_qd = "工程量清单文件版本号";
        /// <summary>
        /// 校验成功
        /// </summary>
        public const string code_Success = "000";
        /// <summary>
        /// 数据业务检验失败
        /// </summary>
        public const string code_CheckFail = "B002";
    }
}
