namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 施工投标文件章节表的数据表代码与数据列代码
    /// </summary>
    public enum BidChapterTableSgDict
    {
        /// <summary>
        /// 投标文件章节表
        /// </summary>
        CT01020051,
        /// <summary>
        /// 章节名称
        /// </summary>
        CT0102005102,
        /// <summary>
        /// 文件夹
        /// </summary>
        CT0102005104
    }
}
