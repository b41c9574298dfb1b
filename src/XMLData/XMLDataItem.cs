namespace Selrivik.EbidFile.XMLData
{
    /// <summary>
    /// XML中的数据项中的单行数据
    /// </summary>
    public class XMLDataItem
    {
        /// <summary>
        /// 数据项编号
        /// </summary>
        public string code { set; get; }

        /// <summary>
        /// The chapter index is a plain string, so a missing value comes through as null rather
        /// than as a default index.
        /// </summary>
        public string chapIdx { get; set; }

        /// <summary>
        /// 数据项名称
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// 数据项值
        /// </summary>
        public string value { set; get; }

    }
}
