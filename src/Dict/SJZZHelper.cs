/*
 * Holds five fixed, in-memory trees of design-qualification names and answers whether a given
 * combination of authority, qualification and grade exists in one of them. The constructor fills
 * each list through its Init method. Every Init method builds one root item (ZZType 1), hangs
 * qualification items (ZZType 2) beneath it, and passes each qualification to AddDjs, which
 * appends grade items (ZZType 3). FindZZ picks a list from the series string zzxl, then walks the
 * three levels by exact ZZName matches on fzbm, zz and dj. After construction no method of the
 * class changes the lists, so lookups only read shared state.
 */
namespace Selrivik.EbidFile.Dict
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 建筑设计资质帮助类
    /// </summary>
    public class SJZZHelper
    {
        /// <summary>
        /// Tree for the comprehensive series: one root with a single qualification that carries a
        /// single grade.
        /// </summary>
        List<ZZItem> zhZZList;
        /// <summary>
        /// Tree for the industry series, chosen in FindZZ by the industry zzxl value. Its children
        /// are whole industries, each with one to three grades.
        /// </summary>
        List<ZZItem> hyZZList;
        /// <summary>
        /// Tree for the specialty series, the largest list. Some child names also appear in the
        /// industry list with a different grade set, so the zzxl value decides which answer a
        /// lookup gives.
        /// </summary>
        List<ZZItem> zyZZList;
        /// <summary>
        /// Tree for the special-item series. Several names share a prefix and differ only by a
        /// parenthesised suffix, so each one is a separate match target.
        /// </summary>
        List<ZZItem> zxZZList;
        /// <summary>
        /// Tree for the design-firm series: three firm kinds, each with a single grade.
        /// </summary>
        List<ZZItem> swsZZList;
        List<ZZItem> sjRyZZList;

        /// <summary>
        /// Initializes a new instance of the <see cref="SJZZHelper" /> class.
        /// </summary>
        public SJZZHelper()
        {
            // Every series list is built eagerly here, so FindZZ can read any of the five selected
            // lists without a null check. The five calls touch separate fields, so their order
            // does not matter.
            InitZhZZDict();
            InitHyZZDict();
            InitZyZZDict();
            InitZxZZDict();
            InitSwsZZDict();
        }

        /// <summary>
        /// Inits the zh zz dict.
        /// </summary>
        private void InitZhZZDict()
        {
            // The guard appends to an existing list rather than replacing it. The method is
            // private and only the constructor calls it, once, so the list ends up with exactly
            // one root.
            if (zhZZList == null)
                zhZZList = new List<ZZItem>();
            ZZItem item = null;
            ZZItem childItem = null;
            // Root node. FindZZ compares fzbm with this ZZName, so a caller must pass this exact
            // authority string for any lookup in this list to succeed.
            item = new ZZItem() { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            zhZZList.Add(item);

            // Idx and ZZType are stored on the node, but FindZZ matches by ZZName alone, so these
            // numbers have no effect on lookup results.
            childItem = new ZZItem() { Idx = 2, ZZName = "工程设计综合资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // Worked example: with the root string as fzbm, zz "工程设计综合资质", dj "甲级" and zzxl
            // "工程设计综合资质", FindZZ finds this child and its single grade and returns true. With dj
            // "乙级" the grade match finds nothing and it returns false.
            AddDjs(childItem, new string[] { "甲级" });
        }

        /// <summary>
        /// Inits the hy zz dict.
        /// </summary>
        private void InitHyZZDict()
        {
            // Same build pattern as the comprehensive list: one root, then one child per industry,
            // each followed at once by its grades.
            if (hyZZList == null)
                hyZZList = new List<ZZItem>();
            ZZItem item = null;
            ZZItem childItem = null;
            // This root uses the same authority string as the other lists. The series is told
            // apart by zzxl in FindZZ, not by the root name.
            item = new ZZItem() { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            hyZZList.Add(item);

            childItem = new ZZItem() { Idx = 2, ZZName = "煤炭", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // The array passed with each child becomes the only set of dj values accepted for it.
            // Here two grades pass and any other dj returns false.
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 3, ZZName = "化工石化医药", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            // The full-width parentheses are part of the stored name. A zz typed with half-width
            // parentheses does not match, because comparison is exact ordinal equality.
            childItem = new ZZItem() { Idx = 4, ZZName = "石油天然气（海洋石油）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 5, ZZName = "电力", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 6, ZZName = "冶金", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 7, ZZName = "军工", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 8, ZZName = "机械", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 9, ZZName = "商物粮", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "核工业", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // Only one grade is registered for this industry, so a lookup with dj "乙级" returns
            // false even though the neighbouring industries accept it.
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "电子工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "通信工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "广电工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "轻工工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "纺织工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "建材", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "铁道", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            // In this list the highway child accepts only the first grade, while the specialty
            // list has a child with the same name and three grades. Example: dj "乙级" returns false
            // when zzxl selects this list and true when zzxl selects the specialty list.
            childItem = new ZZItem() { Idx = 10, ZZName = "公路", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "水运", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "民航", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "市政", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            // This child and the shorter municipal name just above are separate nodes. A zz must
            // equal one of them exactly; the shorter name never matches the longer one or the
            // reverse.
            childItem = new ZZItem() { Idx = 10, ZZName = "市政（燃气工程、轨道交通工程除外）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "农业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "林业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "水利", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This is the only industry in this list with three grades, so "丙级" is accepted here
            // and nowhere else in the industry tree.
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "海洋", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 10, ZZName = "建筑", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This is the last industry child. A new one needs the same three steps: create the
            // item, attach it to the root, then call AddDjs with its grades.
            AddDjs(childItem, new string[] { "甲级", "乙级" });
        }

        /// <summary>
        /// Builds the specialty tree with the same pattern. FindZZ scans children linearly with
        /// Where and FirstOrDefault, so the cost of a lookup grows with the size of this list.
        /// </summary>
        private void InitZyZZDict()
        {
            if (zyZZList == null)
                zyZZList = new List<ZZItem>();
            ZZItem item = null;
            ZZItem childItem = null;
            item = new ZZItem() { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            zyZZList.Add(item);

            // Children here share one Idx value, and only their ZZName tells them apart during
            // lookup.
            childItem = new ZZItem() { Idx = 2, ZZName = "矿井", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "露天矿", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "选煤厂", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "炼油工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "化工工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "石油及化工产品储运", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "化工矿山", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "生化、生物药", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "化学原料药", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "中成药", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "药物制剂", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "医疗器械（含药品内包装）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "油田地面", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "气田地面", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "管道输送", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "海洋石油", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "油气库", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "油气加工", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "石油机械制造与修理", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            // Names can contain full-width parentheses and commas. The zz argument must reproduce
            // them exactly, including character width.
            childItem = new ZZItem() { Idx = 2, ZZName = "火力发电（含核电站常规岛设计）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "水力发电（含抽水蓄能、潮汐）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "风力发电", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "新能源发电", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // Only the second-tier grade is registered here. AddDjs numbers grades by array
            // position, so this grade gets Idx 1 even though the same grade name has Idx 2 under
            // other children.
            AddDjs(childItem, new string[] { "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "送电工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // Three grades are accepted here. AddDjs appends them as Idx 1, 2 and 3 in array
            // order.
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "变电工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "金属冶炼工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "金属材料工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "焦化和耐火材料工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "冶金矿山工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "导弹及火箭弹工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "弹、火工品及固体发动机工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "燃机、动力装置及航天发动机工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "控制系统、光学、光电、电子、仪表工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "科研、靶场、试验、教育培训工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "地面设备工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "航天空间飞行器工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "运载火箭制造工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "地面制导站工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "航空飞行器工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "机场工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "船舶制造工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "船舶机械工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "船舶水工工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "坦克、装甲车辆工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "枪、炮工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "火、炸药工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "防化、民爆器材工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "通用设备制造业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "专用设备制造业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "交通运输设备制造业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "电气机械设备制造业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "金属制品业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "仪器仪表及文化办公机械制造业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "机械加工", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "热加工", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "表面处理", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "检测", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "物料搬运及仓储", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "冷冻冷藏工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "肉食品加工工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "批发配送与物流仓储工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "成品油储运工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "粮食工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "油脂工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "反应堆工程设计（含核电站反应堆工程）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This child registers a single grade, so any dj other than "甲级" returns false.
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "核燃料加工制造及处理工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "铀矿山及选冶工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "核设施退役及放射性三废处理处置工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "核技术及同位素应用工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            //----------	电子工程类	电子整机产品项目工程
            childItem = new ZZItem() { Idx = 2, ZZName = "电子工程类-电子整机产品项目工程", ZZType = 2 };
            // The group and item names are joined with a hyphen into one ZZName, which keeps the
            // tree three levels deep. A caller must pass the whole joined string as zz, because
            // the group name alone matches no child in this list.
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });
            //----------	电子工程类	电子基础产品项目工程
            childItem = new ZZItem() { Idx = 2, ZZName = "电子工程类-电子基础产品项目工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });
            //----------	电子工程类	显示器件项目工程
            childItem = new ZZItem() { Idx = 2, ZZName = "电子工程类-显示器件项目工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });
            //----------	电子工程类	微电子产品项目工程
            childItem = new ZZItem() { Idx = 2, ZZName = "电子工程类-微电子产品项目工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });
            //----------	电子工程类	电子特种环境工程
            childItem = new ZZItem() { Idx = 2, ZZName = "电子工程类-电子特种环境工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });
            //----------	电子工程类	电子系统工程
            childItem = new ZZItem() { Idx = 2, ZZName = "电子工程类-电子系统工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "通信工程类-有线通信", ZZType = 2 };
            // These children use the same hyphen-joined form for the communication group. Only the
            // exact joined string matches.
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "通信工程类-无线通信", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "通信工程类-邮政工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "通信工程类-通信铁塔", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "广电工程类-广播电视中心", ZZType = 2 };
            // The broadcast group follows the same joined-name rule. The hyphen is a plain ASCII
            // hyphen and must match exactly.
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "广电工程类-广播电视发射", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "广电工程类-广播电视传输", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "广电工程类-电影工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "制浆造纸工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "食品发酵烟草工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "制糖工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "日化及塑料工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "日用硅酸盐工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "制盐及盐化工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "皮革毛皮及制品", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "家电电子及日用机械", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "纺织工程", ZZType = 2 };
            // The industry list also has a child with this same name. The two are independent
            // nodes, each reached through its own zzxl value.
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "印染工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "服装工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "化纤原料工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "化纤工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "水泥工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "玻璃、陶瓷、耐火材料工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "新型建筑材料工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "非金属矿及原料制备工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "无机非金属材料及制品工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "桥梁", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This child and the four after it each register a single grade, so only "甲级" passes
            // FindZZ for them.
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "轨道", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "隧道", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "电气化", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "通信信号", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "公路", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This child has the same name as a single-grade child in the industry list, but here
            // it accepts three grades. Example: dj "丙级" returns true only when zzxl selects this
            // list.
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "特大桥梁", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "特长隧道", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "交通工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "港口工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "航道工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "通航建筑工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "修造船厂水工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "港口装卸工艺", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "水上交通管制工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "机场总体规划工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // The airport children from here to the fuel-supply child register a single grade
            // each.
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "场道、目视助航工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "通信、导航、航管及航站楼弱电工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "供油工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "给水工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This child and the four after it accept three grades, so dj may be any of the three
            // names. The bridge child that follows accepts only two.
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "排水工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "城镇燃气工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "热力工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "道路工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "桥梁工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "城市隧道工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "公共交通工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "载人索道", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "轨道交通工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "环境卫生工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "农业综合开发生态工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "种植业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "兽医/畜牧工程", ZZType = 2 };
            // The slash is part of the stored name. A zz written with a different separator, or
            // with spaces around the slash, does not match.
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "渔港/渔业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "设施农业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "林产工业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "林产化学工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "营造林工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "森林资源环境工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "森林工业工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });


            ////水利工程

            childItem = new ZZItem() { Idx = 2, ZZName = "水库枢纽", ZZType = 2 };
            // The marker comment above only groups source lines. These entries are direct siblings
            // of every other child under the same root, not nested beneath a group node, so zz is
            // just the short name.
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "引调水", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "灌溉排涝", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "河道整治", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "城市防洪", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "围垦", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "水土保持", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "水文设施", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // Unlike the entries above it in this group, this child accepts two grades, not three.
            AddDjs(childItem, new string[] { "甲级", "乙级" });


            ////海洋工程

            childItem = new ZZItem() { Idx = 2, ZZName = "沿岸工程", ZZType = 2 };
            // These entries, like the group above, are flat children of the root; the marker
            // comment adds no node.
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "离岸工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "海水利用", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "海洋能利用", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // Like the new-energy child, this one registers only the second-tier grade, which
            // AddDjs stores with Idx 1.
            AddDjs(childItem, new string[] { "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "建筑工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This is the only child in any list with four grades. AddDjs gives them Idx 1 to 4 in
            // the order listed.
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级", "丁级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "人防工程", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This is the last specialty child. FindZZ sees children in insertion order and takes
            // the first name match, so an earlier child wins over a later one with an identical
            // name.
            AddDjs(childItem, new string[] { "甲级", "乙级" });
        }

        /// <summary>
        /// Builds the special-item tree with the same one-root, one-child-per-qualification
        /// pattern.
        /// </summary>
        private void InitZxZZDict()
        {
            if (zxZZList == null)
                zxZZList = new List<ZZItem>();
            ZZItem item = null;
            ZZItem childItem = null;
            item = new ZZItem() { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            zxZZList.Add(item);

            childItem = new ZZItem() { Idx = 2, ZZName = "建筑装饰工程设计专项资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // This is the only child in this list that accepts three grades. All the others stop
            // at the second.
            AddDjs(childItem, new string[] { "甲级", "乙级", "丙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "建筑智能化系统设计专项资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "建筑幕墙工程设计专项资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "轻型钢结构工程设计专项资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "风景园林工程工程设计专项资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "消防设施工程工程设计专项资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "环境工程设计专项资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            // The general environmental name above and these parenthesised variants are separate
            // children. Passing the general name never matches a variant, and the reverse also
            // holds.
            childItem = new ZZItem() { Idx = 2, ZZName = "环境工程设计专项资质（水污染防治工程）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "环境工程设计专项资质（大气污染防治工程）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "环境工程设计专项资质（固体废物处理处置工程）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "环境工程设计专项资质（物理污染防治工程）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "环境工程设计专项资质（污染修复工程）", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "照明工程设计专项资质", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级", "乙级" });
        }

        /// <summary>
        /// Builds the design-firm tree. FindZZ reaches it through its own zzxl value, not through
        /// any child name.
        /// </summary>
        private void InitSwsZZDict()
        {
            if (swsZZList == null)
                swsZZList = new List<ZZItem>();
            ZZItem item = null;
            ZZItem childItem = null;
            item = new ZZItem() { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            swsZZList.Add(item);

            childItem = new ZZItem() { Idx = 2, ZZName = "建筑设计事务所", ZZType = 2 };
            item.ChildItems.Add(childItem);
            // Each firm kind registers only "甲级", so a lookup with any other dj returns false.
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "结构设计事务所", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });

            childItem = new ZZItem() { Idx = 2, ZZName = "机电设计事务所", ZZType = 2 };
            item.ChildItems.Add(childItem);
            AddDjs(childItem, new string[] { "甲级" });
        }

        /// <summary>
        /// Appends one ZZType 3 grade child to zzitem for each string in zzs, numbered by position.
        /// Example: zzs {"甲级","乙级"} adds Idx 1 "甲级" and then Idx 2 "乙级". An empty array adds
        /// nothing, and a null array throws at zzs.Length. Strings are not de-duplicated, so a
        /// repeated entry creates two grade nodes with the same name.
        /// </summary>
        private void AddDjs(ZZItem zzitem, string[] zzs)
        {
            ZZItem item = null;
            for (int i = 0; i < zzs.Length; i++)
            {
                string dj = zzs[i];
                // Idx is i + 1, so grades count from 1 in the order the caller listed them,
                // whatever the grade name is.
                item = new ZZItem() { Idx = i + 1, ZZName = dj, ZZType = 3 };
                zzitem.ChildItems.Add(item);
            }
        }

        /// <summary>
        /// Returns true when zzxl names one of the five series and that series holds a root named
        /// fzbm, a child named zz under it and a grade named dj under that child. Every comparison
        /// is exact ordinal string equality. Example: with the root string, zz "建筑智能化系统设计专项资质", dj
        /// "乙级" and zzxl "工程设计专项资质", it returns true; dj "丙级" returns false.
        /// </summary>
        public bool FindZZ(string fzbm, string zz, string dj, string zzxl)
        {
            List<ZZItem> Zzitems = null;
            // An unrecognised or null zzxl falls to default and returns false before any list is
            // read. A switch on a string compares by value, so a null zzxl reaches default without
            // throwing.
            switch (zzxl)
            {
                case "工程设计综合资质":
                    Zzitems = zhZZList;
                    break;
                case "工程设计行业资质":
                    Zzitems = hyZZList;
                    break;
                case "工程设计专业资质":
                    Zzitems = zyZZList;
                    break;
                case "工程设计专项资质":
                    Zzitems = zxZZList;
                    break;
                case "建筑工程设计事务所":
                    Zzitems = swsZZList;
                    break;
                default:
                    return false;
            }
            // This is a linear scan of the roots. Each list holds one root, so the match succeeds
            // only when fzbm equals that root's name exactly; a null fzbm matches nothing because
            // every root name is set.
            ZZItem useItem = Zzitems.Where(p => p.ZZName == fzbm).FirstOrDefault();
            if (useItem != null)
            {
                // Every root built in this class has children, so this early return does not fire
                // for the lists built here, and lookups go on to the child match.
                if ((useItem.ChildItems == null || useItem.ChildItems.Count == 0) && string.IsNullOrEmpty(zz))//如果主项没有子项并且zz为空，那么直接返回真
                    return true;
                // The first child whose name equals zz is taken. A null or unmatched zz leaves
                // useItem2 null, and the method falls through to false.
                ZZItem useItem2 = useItem.ChildItems.Where(p => p.ZZName == zz).FirstOrDefault();
                if (useItem2 != null)
                {
                    if ((useItem2.ChildItems == null || useItem2.ChildItems.Count == 0) && string.IsNullOrEmpty(zz))
                        return true;
                    // The grade match is the final test. Only a dj equal to one of the names
                    // AddDjs registered for this child gives true.
                    ZZItem useItem3 = useItem2.ChildItems.Where(p => p.ZZName == dj).FirstOrDefault();
                    if (useItem3 != null)
                        return true;
                }
            }

            // This return is reached when the series, root, child or grade match fails, so false
            // stands for any combination not present in the chosen tree.
            return false;
        }
    }
}
