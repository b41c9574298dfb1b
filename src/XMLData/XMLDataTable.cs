using System.Collections.Generic;

namespace Selrivik.EbidFile.XMLData
{
    /// <summary>
    /// 前端JS封装的请求中的数据表
    /// </summary>
    public class XMLDataTable
    {
        /// <summary>
        /// 数据表代码
        /// </summary>
        public string code { set; get; }

        /// <summary>
        /// 该数据表所属的标段、章节目录
        /// </summary>
        public string chapIdx { set; get; }

        /// <summary>
        /// 数据表名称
        /// </summary>
        public string name { set; get; }

        /// <summary>
        /// XML中的数据表的行信息
        /// </summary>
        public List<XMLDataRow> dataRow { get; set; }

    }

}
