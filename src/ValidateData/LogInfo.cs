using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

namespace Selrivik.EbidFile.ValidateData
{
    /// <summary>
    /// Serializable allows binary serialization. jsonStr is left out of both XML output (XmlIgnore)
    /// and JavaScriptSerializer output (ScriptIgnore), so it never appears in serialized logs.
    /// </summary>
    [Serializable]
    public class LogInfo
    {
        /// <summary>
        /// 事物id
        /// </summary>
        public Guid id { set; get; }

        /// <summary>
        /// 日志时间
        /// </summary>
        public string LogTime { set; get; }

        /// <summary>
        /// 日志类型
        /// </summary>
        public string logType { set; get; }

        /// <summary>
        /// 处理动画约束消息
        /// </summary>
        public string processMsg { set; get; }

        /// <summary>
        /// 消息
        /// </summary>
        public string message { set; get; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string error { set; get; }

        /// <summary>
        /// 操作人ip
        /// </summary>
        public string ip { set; get; }

        /// <summary>
        /// 操作人mac
        /// </summary>
        public string mac { set; get; }

        /// <summary>
        /// This is a plain bool, so it defaults to false until it is set explicitly.
        /// </summary>
        public bool IsSubmitted { set; get; }

        /// <summary>
        /// Json格式数据
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public string jsonStr { get; set; }
        
    }

    /// <summary>
    /// Groups log entries under the absolute path of the file they belong to.
    /// </summary>
    public class FileLogInfo
    {
        /// <summary>
        /// 文件绝对路径
        /// </summary>
        public string filePath { set; get; }

        /// <summary>
        /// This list is not created by the class, so it stays null until the caller assigns it.
        /// </summary>
        public List<LogInfo> logList { set; get; }
    }
}
