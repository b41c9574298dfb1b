/*
 * Adds chainable extension methods that let XML text be parsed and rounded inline; they delegate
 * to ConvertType and CalcHlp.
 */
namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 清单数值转换的扩展方法
    /// </summary>
    public static class QdConvertExtensions
    {
        /// <summary>
        /// 转换为double，null或无法解析时为0
        /// </summary>
        public static double Convert2Double(this string s)
        {
            // Null is handled here and returns 0 without calling ConvertType.
            if (s == null)
            {
                return 0;
            }
            return ConvertType.Convert2Double(s);
        }

        /// <summary>
        /// 保留两位小数
        /// </summary>
        public static double Dot2(this double d)
        {
            return CalcHlp.Dot2(d);
        }

        /// <summary>
        /// 保留三位小数
        /// </summary>
        public static double Dot3(this double d)
        {
            return CalcHlp.Dot3(d);
        }
    }
}
