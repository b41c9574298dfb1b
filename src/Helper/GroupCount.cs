namespace Selrivik.EbidFile.Helper
{
    /// <summary>
    /// 分组及其计数
    /// </summary>
    /// <typeparam name="TKey">分组键类型</typeparam>
    /// <typeparam name="TNum">计数类型</typeparam>
    public class GroupCount<TKey, TNum>
    {
        public GroupCount(TKey key, TNum num)
        {
            Key = key;
            Num = num;
        }

        /// <summary>
        /// 分组键
        /// </summary>
        public TKey Key { get; set; }

        /// <summary>
        /// 计数
        /// </summary>
        public TNum Num { get; set; }
    }
}
