using System.Collections.Generic;


namespace Selrivik.EbidFile
{
    /// <summary>
    /// 公共返回实体
    /// </summary>
    public class ResultData
    {
        /// <summary>
        /// 操作是否成功
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ErrorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string CodeMessage { get; set; }
        /// <summary>
        /// 通过程序记录
        /// </summary>
        public List<ProcessInfo> ProcessList;
    }

    /// <summary>
    /// 处理通过情况实体
    /// </summary>
    public class ProcessInfo
    {
        /// <summary>
        /// 是否通过
        /// </summary>
        public bool IsPass { get; set; }

        /// <summary>
        /// 检测项
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Message { get; set; }

    }

}
