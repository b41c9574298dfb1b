using System.Collections.Generic;

namespace Selrivik.EbidFile.XMLData
{
    /// <summary>
    ///  数据列列表中的行信息,XML数据列表中的一行
    /// </summary>
    public class XMLDataRow
    {
        /// <summary>
        /// 在解析全部XML后获得的所有数据表中的序号，用于CODES编码的生成
        /// </summary>
        public string idx { set; get; }

        /// <summary>
        /// 数据表编码
        /// </summary>
        public string code { set; get; }

        /// <summary>
        /// XML数据表行中的列的编号（列的idx属性）
        /// </summary>
        public List<string> colIdxs { set; get; }

        /// <summary>
        /// XML数据表行中列的代码  （列的DM属性）
        /// </summary>
        public List<string> colCodes { set; get; }

        /// <summary>
        /// XML数据表行中列的名称  （列的MC属性）
        /// </summary>
        public List<string> colNames { set; get; }

        /// <summary>
        /// XML数据表行中的列的值
        /// </summary>
        public List<string> colValues { set; get; }



    }
}
