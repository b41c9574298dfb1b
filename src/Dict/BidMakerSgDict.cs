namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 施工招标/投标文件的数据项代码
    /// </summary>
    public enum BidMakerSgDict
    {
        /// <summary>
        /// 报建编号（招标）
        /// </summary>
        CZ01010073,
        /// <summary>
        /// 标段号（招标）
        /// </summary>
        CZ01010074,
        /// <summary>
        /// 报建编号（投标）
        /// </summary>
        CT01000001,
        /// <summary>
        /// 标段号（投标）
        /// </summary>
        CT01000002
    }
}
