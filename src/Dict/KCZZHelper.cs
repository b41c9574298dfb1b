/*
 * Builds two three-level trees of qualification certificates in memory: issuing department, then
 * certificate name, then grade. One tree holds enterprise survey qualifications and the other
 * holds personnel certificates. The class answers whether a given department, certificate and
 * grade exist in one of them. The constructor fills both lists once, and FindZZ only reads them,
 * choosing the list by its boolean flag. At each level the match is exact string equality, and the
 * first node with that name is taken.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 勘察证照
    /// </summary>
    public class KCZZHelper
    {
        /// <summary>
        /// 勘察资质证书
        /// </summary>
        private List<ZZItem> kcZZList;
        /// <summary>
        /// 人员资格证书
        /// </summary>
        private List<ZZItem> jlRyZZList;

        public KCZZHelper()
        {
            InitKCZZDict();
            InitJLRyZZDict();
        }

        private void InitKCZZDict()
        {
            if (kcZZList == null)
                kcZZList = new List<ZZItem>();

            ZZItem sib = null;
            ZZItem child = null;

            #region 第一级(发证部门)

            // ZZType marks the tree level: 1 for a department, 2 for a certificate name, 3 for a
            // grade (set in AddDjs). Idx counts across the department and its certificates (1,
            // then 2 to 10), while grade Idx restarts at 1 under each certificate.
            sib = new ZZItem() { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            kcZZList.Add(sib);

            #region 第二级（证书名称）

            child = new ZZItem() { Idx = 2, ZZName = "工程勘察综合资质", ZZType = 2 };
            sib.ChildItems.Add(child);

            #region 第三级（等级）
            AddDjs(child, new string[] { "甲级" });
            #endregion

            child = new ZZItem() { Idx = 3, ZZName = "工程勘察专业资质-岩土工程专业资质", ZZType = 2 };
            sib.ChildItems.Add(child);
            AddDjs(child, new string[] { "甲级", "乙级" });

            child = new ZZItem() { Idx = 4, ZZName = "工程勘察专业资质-水文地质勘察专业资质", ZZType = 2 };
            sib.ChildItems.Add(child);
            AddDjs(child, new string[] { "甲级", "乙级", "丙级" });

            child = new ZZItem() { Idx = 5, ZZName = "工程勘察专业资质-工程测量专业资质", ZZType = 2 };
            sib.ChildItems.Add(child);
            AddDjs(child, new string[] { "甲级", "乙级", "丙级" });

            child = new ZZItem() { Idx = 6, ZZName = "工程勘察专业资质-岩土工程（分项）专业资质-岩土工程勘察", ZZType = 2 };
            sib.ChildItems.Add(child);
            AddDjs(child, new string[] { "甲级", "乙级", "丙级" });

            child = new ZZItem() { Idx = 7, ZZName = "工程勘察专业资质-岩土工程（分项）专业资质-岩土工程设计", ZZType = 2 };
            sib.ChildItems.Add(child);
            AddDjs(child, new string[] { "甲级", "乙级" });

            child = new ZZItem() { Idx = 8, ZZName = "工程勘察专业资质-岩土工程（分项）专业资质-岩土工程物探测试检测监测", ZZType = 2 };
            sib.ChildItems.Add(child);
            AddDjs(child, new string[] { "甲级", "乙级" });

            child = new ZZItem() { Idx = 9, ZZName = "工程勘察劳务资质-工程钻探", ZZType = 2 };
            sib.ChildItems.Add(child);
            // "不分等级" is itself a grade node, so a caller must pass exactly that text as dj to
            // match these two certificates.
            AddDjs(child, new string[] { "不分等级" });

            child = new ZZItem() { Idx = 10, ZZName = "工程勘察劳务资质-凿井", ZZType = 2 };
            sib.ChildItems.Add(child);
            AddDjs(child, new string[] { "不分等级" });

            #endregion

            #endregion
        }

        private void InitJLRyZZDict()
        {
            if (jlRyZZList == null)
                jlRyZZList = new List<ZZItem>();

            ZZItem sib = null;
            ZZItem child = null;

            #region 第一级(发证部门)

            sib = new ZZItem() { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            jlRyZZList.Add(sib);

            #region 第二级（证书名称）

            // No AddDjs call follows, so this certificate has no grade children, and FindZZ
            // accepts it for personnel lookups without looking at dj.
            child = new ZZItem() { Idx = 2, ZZName = "注册土木工程师（岩土）", ZZType = 2 };
            sib.ChildItems.Add(child);

            #endregion

            #endregion
        }

        /// <summary>
        /// Appends one grade node per string, in array order, with a 1-based Idx taken from its
        /// position. For example, {"甲级","乙级","丙级"} gives Idx 1, 2 and 3. An empty array adds
        /// nothing.
        /// </summary>
        private void AddDjs(ZZItem zzitem, string[] zzs)
        {
            ZZItem child = null;

            for (int i = 0; i < zzs.Length; i++)
            {
                string zz = zzs[i];
                child = new ZZItem() { Idx = i + 1, ZZName = zz, ZZType = 3 };
                zzitem.ChildItems.Add(child);
            }
        }

        #region 公用接口
        /// <summary>
        /// 查找资质证
        /// </summary>
        /// <param name="fzbm">发证部门</param>
        /// <param name="zz">证书名称</param>
        /// <param name="dj">等级</param>
        /// <param name="isQyzz">是否企业证</param>
        /// <returns></returns>
        public bool FindZZ(string fzbm, string zz, string dj, bool isQyzz)
        {
            List<ZZItem> zzs = null;
            if (isQyzz)
                zzs = kcZZList;
            else
                zzs = jlRyZZList;

            // An unknown or null department name finds no node and the method falls through to
            // false.
            var fzbmitem = zzs.Where(p => p.ZZName == fzbm).FirstOrDefault();
            if (fzbmitem != null)
            {
                // Succeeds early when the department has no certificate children, but only for
                // personnel lookups or an empty zz. Both departments built here have children, so
                // this path is not taken with the shown data.
                if ((fzbmitem.ChildItems == null || fzbmitem.ChildItems.Count == 0) && (!isQyzz || string.IsNullOrEmpty(zz)))
                    return true;

                var zzitem = fzbmitem.ChildItems.Where(p => p.ZZName == zz).FirstOrDefault();
                if (zzitem != null)
                {
                    // For a personnel lookup, a certificate without grade children matches any dj.
                    // For example, ("中华人民共和国住房和城乡建设部", "注册土木工程师（岩土）", anything, false) returns
                    // true here.
                    if ((zzitem.ChildItems == null || zzitem.ChildItems.Count == 0) && (!isQyzz || string.IsNullOrEmpty(zz)))
                        return true;

                    // Enterprise lookups always reach the grade level. For example,
                    // "工程勘察专业资质-岩土工程专业资质" with dj "丙级" finds no node and returns false, since only
                    // 甲级 and 乙级 were added for it.
                    var djitem = zzitem.ChildItems.Where(p => p.ZZName == dj).FirstOrDefault();
                    if (djitem != null)
                        return true;
                }
            }

            return false;
        }
        #endregion
    }
}
