/*
 * Builds two fixed three-level trees of ZZItem nodes and answers whether a given name path exists
 * in one of them. The company-qualification tree has issuing-authority roots (ZZType 1),
 * qualification names under them (ZZType 2) and grade names under those (ZZType 3). The personnel
 * tree uses the same three levels, with specialty names at the third level. Both constructors fill
 * both trees through InitSGZZDict and InitSGRyZZDict, and every third-level list is built by
 * AddDjs. FindZZ picks one tree by its flag and matches three names level by level with exact
 * string comparison.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 施工资质帮助类
    /// </summary>
    public class SGZZHelper
    {
        /// <summary>
        /// Set only by the one-argument constructor; the parameterless constructor leaves it null.
        /// </summary>
        private string _version;
        /// <summary>
        /// Company-qualification tree with two roots, each holding qualification children that in
        /// turn hold grade leaves; exposed through SgZZList and searched by FindZZ when isQyzz is
        /// true.
        /// </summary>
        private List<ZZItem> sgZZList;
        /// <summary>
        /// Personnel-certificate tree with one root and two certificate children; it has no public
        /// getter, so it is reached only through FindZZ with isQyzz false.
        /// </summary>
        private List<ZZItem> sgRyZZList;

        /// <summary>
        /// 施工资质
        /// </summary>
        public List<ZZItem> SgZZList
        {
            // Returns the live list rather than a copy, so changes a caller makes to it are seen
            // by later FindZZ calls on the same instance.
            get { return sgZZList; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SGZZHelper()
        {
            // The two trees are independent, so the order of these calls does not matter, but each
            // should run once: both init methods append to the existing list, so a second call
            // would add a second copy of every root.
            InitSGZZDict();
            InitSGRyZZDict();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SGZZHelper(string version)
        {
            // Same initialization as the parameterless constructor; the version string does not
            // change which entries are built.
            _version = version;
            InitSGZZDict();
            InitSGRyZZDict();
        }

        /// <summary>
        /// 初始化施工资质
        /// </summary>
        private void InitSGZZDict()
        {
            // The null check makes the method add to a list already present instead of replacing
            // it; when called from a constructor the list is still null here.
            if (sgZZList == null)
                sgZZList = new List<ZZItem>();
            // The two locals are reused: zzItem1 holds the current root and zzItem2 the current
            // qualification, each overwritten before the next block.
            ZZItem zzItem1 = null;
            ZZItem zzItem2 = null;
            // First root, Idx 1; its 53 qualification children are numbered 1 to 53 by hand, so
            // inserting one in the middle means renumbering every later Idx.
            zzItem1 = new ZZItem { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            sgZZList.Add(zzItem1);

            // Entries with Idx 1 to 12 carry ZZGroup "zcb" and the same four grades.
            zzItem2 = new ZZItem { Idx = 1, ZZName = "建筑工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            // AddDjs numbers grades by argument order, so here 特级 gets Idx 1 and 一级 Idx 2, while
            // under a list that starts at 一级 (such as Idx 13) 一级 gets Idx 1; a grade's Idx is only
            // meaningful within its parent.
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 2, ZZName = "公路工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 3, ZZName = "铁路工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 4, ZZName = "港口和航道工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 5, ZZName = "水利水电工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 6, ZZName = "电力工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 7, ZZName = "矿山工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 8, ZZName = "冶金工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 9, ZZName = "石油化工工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 10, ZZName = "市政公用工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 11, ZZName = "通信工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 12, ZZName = "机电工程施工总承包", ZZType = 2, ZZGroup = "zcb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "特级", "一级", "二级", "三级");

            // From here up to Idx 52 the group is "zycb" and the grade lists have one to three
            // entries.
            zzItem2 = new ZZItem { Idx = 13, ZZName = "地基基础工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 14, ZZName = "起重设备安装工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 15, ZZName = "预拌混凝土工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            // A single 不分级 grade still gives the node one child, so FindZZ needs dj to be exactly
            // 不分级 here; dj 一级 yields false.
            this.AddDjs(zzItem2, "不分级");

            zzItem2 = new ZZItem { Idx = 16, ZZName = "电子与智能化工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 17, ZZName = "消防设施工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 18, ZZName = "防水防腐保温工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 19, ZZName = "桥梁工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 20, ZZName = "隧道工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 21, ZZName = "钢结构工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 22, ZZName = "模板脚手架工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "不分级");

            zzItem2 = new ZZItem { Idx = 23, ZZName = "建筑装修装饰工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 24, ZZName = "建筑机电安装工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 25, ZZName = "建筑幕墙工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 26, ZZName = "古建筑工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 27, ZZName = "城市及道路照明工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 28, ZZName = "公路路面工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 29, ZZName = "公路路基工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 30, ZZName = "公路交通工程（公路安全设施工程）施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 31, ZZName = "交通公路工程（公路机电工程）施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 32, ZZName = "铁路电务工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 33, ZZName = "铁路铺轨架梁工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 34, ZZName = "铁路电气化工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 35, ZZName = "机场场道施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 36, ZZName = "民航空管及机场弱电系统工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 37, ZZName = "机场目视助航工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 38, ZZName = "港口与海岸工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 39, ZZName = "航道工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 40, ZZName = "通航建筑物工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 41, ZZName = "港航设备安装及水上交管工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 42, ZZName = "水工金属结构制作与安装工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 43, ZZName = "水利水电机电安装工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 44, ZZName = "河湖整治工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 45, ZZName = "输变电工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 46, ZZName = "核工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 47, ZZName = "海洋石油工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级");

            zzItem2 = new ZZItem { Idx = 48, ZZName = "环保工程施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "一级", "二级", "三级");

            zzItem2 = new ZZItem { Idx = 49, ZZName = "特种工程（建筑物纠偏和平移）施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "不分级");

            zzItem2 = new ZZItem { Idx = 50, ZZName = "特种工程（结构补强）施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "不分级");

            zzItem2 = new ZZItem { Idx = 51, ZZName = "特种工程（特殊设备的起重吊装）施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "不分级");

            zzItem2 = new ZZItem { Idx = 52, ZZName = "特种工程（特种防雷技术）施工专业承包", ZZType = 2, ZZGroup = "zycb" };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "不分级");

            // Idx 53 is the only child of this root without a ZZGroup.
            zzItem2 = new ZZItem { Idx = 53, ZZName = "劳务资质", ZZType = 2 };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "不分级");
            
            //公路养护作业单位端资质
            zzItem1 = new ZZItem { Idx = 2, ZZName = "中华人民共和国交通运输部", ZZType = 1 };
            // Second root, Idx 2; its children restart Idx at 1, so Idx is unique only among
            // siblings.
            sgZZList.Add(zzItem1);

            // These four children set no ZZGroup; three use 甲级 and 乙级, and the last has only 不分级.
            zzItem2 = new ZZItem { Idx = 1, ZZName = "公路养护作业单位资质路基路面养护", ZZType = 2 };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2,"甲级", "乙级");
            zzItem2 = new ZZItem { Idx = 2, ZZName = "公路养护作业单位资质桥梁养护", ZZType = 2 };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "甲级", "乙级");
            zzItem2 = new ZZItem { Idx = 3, ZZName = "公路养护作业单位资质隧道养护", ZZType = 2 };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "甲级", "乙级");
            zzItem2 = new ZZItem { Idx = 4, ZZName = "公路养护作业单位资质交通安全设施养护", ZZType = 2 };
            zzItem1.ChildItems.Add(zzItem2);
            this.AddDjs(zzItem2, "不分级");

        }

        /// <summary>
        /// 初始化人员证书
        /// </summary>
        private void InitSGRyZZDict()
        {
            // Same append-to-existing behaviour as the company tree; from the constructors the
            // list is null here.
            if (sgRyZZList == null)
                sgRyZZList = new List<ZZItem>();
            ZZItem zzItem1 = null;
            ZZItem zzItem2 = null;
            // The root reuses the name of the company tree's first root; the two never mix because
            // FindZZ searches only one list per call.
            zzItem1 = new ZZItem { Idx = 1, ZZName = "中华人民共和国住房和城乡建设部", ZZType = 1 };
            sgRyZZList.Add(zzItem1);

            zzItem2 = new ZZItem { Idx = 1, ZZName = "中华人民共和国一级建造师执业资格证书", ZZType = 2 };
            zzItem1.ChildItems.Add(zzItem2);
            // For certificates the third level holds specialty names rather than grades: 10 for
            // this certificate and 6 for the next.
            this.AddDjs(zzItem2, "建筑工程", "公路工程", "铁路工程", "民航机场工程", "港口与航道工程", "水利水电工程", "市政公用工程", "通信与广电工程", "矿业工程", "机电工程");
            zzItem2 = new ZZItem { Idx = 2, ZZName = "中华人民共和国二级建造师执业资格证书", ZZType = 2 };
            zzItem1.ChildItems.Add(zzItem2);
            // Because the lists differ, FindZZ with this certificate and "铁路工程" returns false,
            // while the same call with the 一级 certificate returns true.
            this.AddDjs(zzItem2, "建筑工程", "公路工程", "水利水电工程", "矿业工程", "市政公用工程", "机电工程");

        }

        /// <summary>
        /// 给施工类别赋值
        /// </summary>
        /// <param name="zzitem"></param>
        /// <param name="zzs"></param>
        private void AddDjs(ZZItem zzitem, params string[] zzs)
        {
            // Appends one ZZType 3 child per string, in argument order; with no strings nothing is
            // added and the parent stays childless. Duplicate strings would give duplicate
            // children, and FindZZ would match the first.
            ZZItem zzItem = null;
            for (int i = 0; i < zzs.Length; i++)
            {
                var pstype = zzs[i];
                zzItem = new ZZItem();
                // Idx is 1-based position: for ("甲级", "乙级") the children get Idx 1 and 2.
                zzItem.Idx = i + 1;
                zzItem.ZZName = pstype;
                zzItem.ZZType = 3;
                // Adds straight to the parent's ChildItems, so this relies on a newly created
                // ZZItem already having a non-null ChildItems list.
                zzitem.ChildItems.Add(zzItem);
            }
        }

        /// <summary>
        /// 查询资质
        /// </summary>
        /// <param name="fzbm">发证部门</param>
        /// <param name="zz">资质</param>
        /// <param name="dj">等级</param>
        /// <returns>没找到false</returns>
        public bool FindZZ(string fzbm, string zz, string dj, bool isQyzz)
        {
            // isQyzz selects the tree: true searches the company-qualification list, false the
            // personnel list.
            List<ZZItem> zzDatas = null;
            if (isQyzz)
                zzDatas = sgZZList;
            else
                zzDatas = sgRyZZList;
            // Matching is exact, case-sensitive string equality; a null or differently spaced fzbm
            // finds no root and the method returns false. If two roots shared a name only the
            // first would be searched.
            var fzbmItem = zzDatas.Where(p => p.ZZName == fzbm).FirstOrDefault();
            if (fzbmItem != null)
            {
                // Shortcut for an authority with no children: accepted when the lookup is for
                // personnel or zz is empty. Every root built here has children, so with the
                // built-in data this branch does not return.
                if ((fzbmItem.ChildItems == null || fzbmItem.ChildItems.Count == 0) && (!isQyzz || string.IsNullOrEmpty(zz)))
                {//如果发证机关没有下级可选，及人员资质可以不传，按找到处理
                    return true;
                }
                // Second level: the qualification or certificate is matched by name among this
                // root's children only.
                var zzItem = fzbmItem.ChildItems.FirstOrDefault(p => p.ZZName == zz);
                if (zzItem != null)
                {
                    // Same shortcut one level down, with the same test on isQyzz and zz. Every
                    // qualification built here has at least one grade, so with the built-in data a
                    // true result needs dj to match as well.
                    if ((zzItem.ChildItems == null || zzItem.ChildItems.Count == 0) && (!isQyzz || string.IsNullOrEmpty(zz)))
                    {//如果资质没有下级可选，及人员资质可以不传，按找到处理
                        return true;
                    }
                    // Example: the 住建部 root name, 电子与智能化工程施工专业承包 and dj 二级 with isQyzz true finds
                    // a grade and returns true; with dj 三级 it finds none, because that entry was
                    // built with only 一级 and 二级.
                    var djItem = zzItem.ChildItems.Where(p => p.ZZName == dj).FirstOrDefault();
                    if (djItem != null)
                        return true;
                }
            }
            // Any level that fails to match, including a null dj, ends here with false.
            return false;
        }
    }
}
