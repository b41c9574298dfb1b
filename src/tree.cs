using System.Runtime.Serialization;
using System.Collections.Generic;
namespace Selrivik.EbidFile {
    #region 目录树JSON序列化实体

    [DataContract]
    public class tree
    {
        public int id { get; set; }

        public string text { get; set; }

        public string state { get; set; }

        /// <summary>
        /// Each child is itself a tree node, so nesting depth follows the directory depth.
        /// </summary>
        public List<tree> children { get; set; }
    }
    #endregion
}
