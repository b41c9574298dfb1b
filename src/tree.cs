/*
 * Recursive node for data-contract serialization: each node carries an id, label text and state,
 * and nests child nodes of the same type.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
namespace Selrivik.EbidFile {
    #region 目录树JSON序列化实体

    [DataContract]
    public class tree
    {
        [DataMember]
        public int id { get; set; }

        [DataMember]
        public string text { get; set; }

        [DataMember]
        public string state { get; set; }

        /// <summary>
        /// Stays null until set, so a leaf node may serialize with no children list.
        /// </summary>
        [DataMember]
        public List<tree> children { get; set; }
    }
    #endregion
}
