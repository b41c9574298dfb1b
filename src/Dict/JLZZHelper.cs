/*
 * Builds two in-memory qualification trees and answers whether a given chain of names exists in
 * one of them. Each tree has three levels of ZZItem nodes: issuing authority (ZZType 1),
 * qualification or certificate (ZZType 2), and grade or specialty (ZZType 3). The constructors
 * fill both trees once, and the optional version string decides whether one personnel certificate
 * gets children. FindZZ picks a tree by isQyzz and walks it by exact name match, stopping early
 * where a personnel node has no children.
 */
using Selrivik.EbidFile.Config;
using System.Collections.Generic;
using System.Linq;

namespace Selrivik.EbidFile.Dict
{
    public class JLZZHelper
    {
        /// <summary>
        /// _version only affects InitJLRyZZDict and must be set before that runs, which is why the
        /// second constructor assigns it first.
        /// </summary>
        private string _version;
        public JLZZHelper()
        {
            // With no version, _version stays null, so the water ministry personnel certificate
            // gets its nine children.
            InitJLZZDict();
            InitJLRyZZDict();
        }

        public JLZZHelper(string version)
        {
            _version = version;
            InitJLZZDict();
            InitJLRyZZDict();
        }

        /// <summary>
        /// 监理资质字典
        /// </summary>
        private List<ZZItem> jlZZList;

        /// <summary>
        /// The enterprise tree holds three authorities with their qualifications and grades. One
        /// name can appear under two authorities, as 公路工程 does under the housing and transport
        /// ministries, and FindZZ tells them apart by authority name.
        /// </summary>
        private void InitJLZZDict()
        {
            // Only the constructors call this, once each, so the list starts empty. Calling it
            // again would append a second copy of every authority.
            if (this.jlZZList == null)
            {
                this.jlZZList = new List<ZZItem>();
            }

            ZZItem item = null;
            ZZItem item2 = null;
            //住房城乡建设部
            item = new ZZItem { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            jlZZList.Add(item);

            item2 = new ZZItem { Idx = 2, ZZName = "综合资质", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级" });

            item2 = new ZZItem { Idx = 3, ZZName = "房屋建筑工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            item2 = new ZZItem { Idx = 4, ZZName = "冶炼工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 5, ZZName = "矿山工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 6, ZZName = "化工石油工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 7, ZZName = "水利水电工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            item2 = new ZZItem { Idx = 8, ZZName = "电力工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 9, ZZName = "铁路工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 10, ZZName = "公路工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            item2 = new ZZItem { Idx = 11, ZZName = "港口与航道工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 12, ZZName = "航空航天工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 13, ZZName = "通信工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 14, ZZName = "市政公用工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            item2 = new ZZItem { Idx = 15, ZZName = "机电安装工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 16, ZZName = "事务所资质", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "不分级"});

            item2 = new ZZItem { Idx = 17, ZZName = "农林工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            // 水利部
            item = new ZZItem { Idx = 2, ZZName = "中华人民共和国水利部", ZZType = 1 };
            jlZZList.Add(item);

            item2 = new ZZItem { Idx = 1, ZZName = "水利工程施工监理", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            item2 = new ZZItem { Idx = 2, ZZName = "水土保持工程施工监理", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            item2 = new ZZItem { Idx = 3, ZZName = "机电及金属结构设备制造监理", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级" });

            item2 = new ZZItem { Idx = 4, ZZName = "水利工程建设环境保护监理", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "不分级" });

            // 交通运输部
            item = new ZZItem { Idx = 3, ZZName = "中华人民共和国交通运输部", ZZType = 1 };
            jlZZList.Add(item);

            item2 = new ZZItem { Idx = 1, ZZName = "公路工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            item2 = new ZZItem { Idx = 2, ZZName = "特殊独立大桥专项", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "不分级" });

            item2 = new ZZItem { Idx = 3, ZZName = "特殊独立隧道专项", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "不分级" });

            item2 = new ZZItem { Idx = 4, ZZName = "公路机电工程专项", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "不分级" });

            item2 = new ZZItem { Idx = 5, ZZName = "水运工程", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "甲级", "乙级", "丙级" });

            item2 = new ZZItem { Idx = 6, ZZName = "水运机电工程专项", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "不分级" });
        }


        /// <summary>
        /// Adds one ZZType 3 child per string, with Idx set to its 1-based position. For example,
        /// {甲级, 乙级} gives Idx 1 甲级 and Idx 2 乙级. The personnel tree also uses it for specialty
        /// names.
        /// </summary>
        private void AddDjs(ZZItem zzitem, string[] zzs)
        {
            ZZItem item = null;
            for (int i = 0; i < zzs.Length; i++)
            {
                string zz = zzs[i];
                item = new ZZItem { Idx = i + 1, ZZName = zz, ZZType = 3 };
                zzitem.ChildItems.Add(item);
            }
        }

        /// <summary>
        /// 监理人员资质字典
        /// </summary>
        private List<ZZItem> jlRyZZList;

        /// <summary>
        /// The personnel tree holds four authorities. Only two certificates can receive ZZType 3
        /// children, and the transport and quality bureau certificates are leaf nodes.
        /// </summary>
        private void InitJLRyZZDict()
        {
            if (this.jlRyZZList == null)
            {
                this.jlRyZZList = new List<ZZItem>();
            }

            ZZItem item = null;
            ZZItem item2 = null;
            //住房城乡建设部
            item = new ZZItem { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            jlRyZZList.Add(item);

            item2 = new ZZItem { Idx = 2, ZZName = "中华人民共和国注册监理工程师执业资格证书", ZZType = 2 };
            item.ChildItems.Add(item2);
            AddDjs(item2, new string[] { "房屋建筑工程", "冶炼工程", "矿山工程", "化工石油工程", "水利水电工程", "电力工程", "农林工程", "铁路工程", "公路工程", "港口与航道工程", "航天航空工程", "通讯工程", "市政公用工程", "机电安装工程" });

            // 水利部
            item = new ZZItem { Idx = 2, ZZName = "中华人民共和国水利部", ZZType = 1 };
            jlRyZZList.Add(item);

            item2 = new ZZItem { Idx = 1, ZZName = "水利部水利工程建设监理工程师注册证书", ZZType = 2 };
            item.ChildItems.Add(item2);
            // && binds tighter than ||, so the children are added unless _version is exactly one
            // of the three listed strings. For those three versions the certificate is a leaf, and
            // FindZZ then accepts any dj for it.
            if (string.IsNullOrEmpty(_version) || _version != "F_Ver1_0_2017" && _version != "F_Ver1_1_2017" && _version != "F_Ver1_2_2017")
            {
                AddDjs(item2, new string[] { "水工建筑", "机电设备安装", "金属结构设备安装", "地质勘察", "工程测量", "水土保持", "机电设备制造", "金属结构设备制造", "环境保护" });

            }
            // 交通运输部
            item = new ZZItem { Idx = 3, ZZName = "中华人民共和国交通运输部", ZZType = 1 };
            jlRyZZList.Add(item);

            item2 = new ZZItem { Idx = 1, ZZName = "交通运输部公路工程监理资格证书", ZZType = 2 };
            item.ChildItems.Add(item2);

            item2 = new ZZItem { Idx = 2, ZZName = "交通运输部水运工程监理资格证书", ZZType = 2 };
            item.ChildItems.Add(item2);


            // 国质检局
            item = new ZZItem { Idx = 4, ZZName = "中华人民共和国国家质量监督检验检疫总局", ZZType = 1 };
            jlRyZZList.Add(item);

            item2 = new ZZItem { Idx = 1, ZZName = "中华人民共和国注册设备监理师执业资格证书", ZZType = 2 };
            item.ChildItems.Add(item2);
        }

        /// <summary>
        /// Returns false when the authority or qualification name is not found. For personnel
        /// lookups a node without children ends the walk with true and ignores the remaining names.
        /// For example, the transport ministry with 交通运输部公路工程监理资格证书 returns true for any dj.
        /// </summary>
        public bool FindZZ(string fzbm, string zz, string dj, bool isQyzz)
        {
            List<ZZItem> zzlist = null;
            if (isQyzz) zzlist = jlZZList; else zzlist = jlRyZZList;
            ZZItem fzbmitem = zzlist.Where(p => p.ZZName == fzbm).FirstOrDefault();
            if (fzbmitem != null)
            {
                // For enterprise lookups this shortcut needs an empty zz, and every authority in
                // the enterprise tree has children. An enterprise match therefore needs all three
                // names to be found.
                if ((fzbmitem.ChildItems == null || fzbmitem.ChildItems.Count == 0) && (!isQyzz || string.IsNullOrEmpty(zz)))
                    return true;
                ZZItem zzitem = fzbmitem.ChildItems.Where(p => p.ZZName == zz).FirstOrDefault();
                if (zzitem != null)
                {
                    if ((zzitem.ChildItems == null || zzitem.ChildItems.Count == 0) && (!isQyzz || string.IsNullOrEmpty(zz)))
                        return true;
                    // The grade match is exact. For example, 房屋建筑工程 under the housing ministry
                    // accepts 丙级, while 冶炼工程 does not.
                    ZZItem djitem = zzitem.ChildItems.Where(p => p.ZZName == dj).FirstOrDefault();
                    if (djitem != null)
                        return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// ChildItems starts as an empty list, so the builders above can add nodes without a null
    /// check.
    /// </summary>
    public class ZZItem
    {
        public int Idx { get; set; }
        public string ZZName { get; set; }
        public int ZZType { get; set; }
        public string ZZGroup { get; set; }
        public List<ZZItem> ChildItems = new List<ZZItem>();
    }
}
