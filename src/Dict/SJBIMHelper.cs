/*
 * Checks a BIM application list read from XML against a built-in standard catalogue and returns
 * every problem found as newline-separated messages. The constructor builds the catalogue through
 * InitBIM. CheckBIMQd then walks each table element's data rows, reads four columns by code, looks
 * up each row's stage and application item in the catalogue and flags the entries it matches.
 * After all rows are read, standard entries that were never flagged are reported as missing.
 * IsMatched flags stay on the catalogue entries for the life of the instance, so a later call on
 * the same instance still sees matches from earlier calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// BIM
    /// </summary>
    public class SJBIMHelper
    {
        /// <summary>
        /// BIM清单列表
        /// </summary>
        List<SJBIMInfo> _bimList = null;
        /// <summary>
        /// 数据版本
        /// </summary>
        string _dataVersion = "";


        /// <summary>
        /// The catalogue is built once per instance here, so CheckBIMQd can rely on _bimList being
        /// populated.
        /// </summary>
        public SJBIMHelper(string dataVersion)
        {
            this._dataVersion = dataVersion;
            InitBIM();
        }
        /// <summary>
        /// 检查BIM清单
        /// </summary>
        /// <param name="xElmentList"></param>
        public string CheckBIMQd(List<XElement> xElmentList)
        {
            // Messages accumulate here with one AppendLine per problem. An empty result means no
            // problem was recorded, which is also the result when the input contains no rows.
            StringBuilder sbStr = new StringBuilder();
            SJBIMInfo item = null;
            // Each key is Stage and ApplicationItem joined with no separator, and the keys are
            // used to spot repeated rows within one call.
            List<string> jdyyxList = new List<string>();    //阶段和应用清单
            string sjbCode = "";
            // This flag is set as soon as any row is seen. With no rows at all, the missing-entry
            // pass below is skipped.
            bool hasBIM = false;
            foreach (XElement xElement in xElmentList)
            {
                // Each table element must carry a 数据表代码 attribute, because its value is the prefix
                // from which all four column codes are built.
                sjbCode = xElement.Attribute("数据表代码").Value;
                foreach (XElement xE in xElement.Elements("数据行子目"))
                {
                    hasBIM = true;
                    item = new SJBIMInfo();
                    // Each column code is the table code plus a two-digit suffix. For table code
                    // "T", "T01" is the serial number, "T02" the stage, "T03" the application item
                    // and "T04" the project requirement. First throws if a row lacks the column.
                    item.SerialNumber = xE.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == (sjbCode + "01")).Value;
                    item.Stage = xE.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == (sjbCode + "02")).Value;
                    item.ApplicationItem = xE.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == (sjbCode + "03")).Value;
                    item.ProjectRequirement = xE.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == (sjbCode + "04")).Value;
                    // This gathers all catalogue entries sharing the row's stage, and that set
                    // decides which of the three paths below the row takes.
                    List<SJBIMInfo> jdList = _bimList.Where(c => c.Stage == item.Stage).ToList();
                    // An unknown stage ends the whole check at once. It returns only the messages
                    // gathered so far plus this one, and the missing-entry pass does not run.
                    if (jdList.Count == 0)
                    {
                        sbStr.AppendLine(string.Format("在BIM应用项清单标准中不存在阶段为“{0}”的应用项清单", item.Stage));
                        return sbStr.ToString();
                    }
                    else if (!jdList.Any(c => c.IsNonStandard))
                    {
                        // Rows are matched item by item only when their stage has no non-standard
                        // entry. Rows under 其他应用 accept any application item and skip the serial
                        // and requirement checks.
                        SJBIMInfo yyx = jdList.FirstOrDefault(c => c.ApplicationItem == item.ApplicationItem);
                        // An application item not found in the catalogue also ends the check
                        // early, in the same way as an unknown stage.
                        if (yyx == null)
                        {
                            sbStr.AppendLine(string.Format("在BIM应用项清单标准中阶段为“{0}”下不存在应用项为“{1}”的应用项清单", item.Stage, item.ApplicationItem));
                            return sbStr.ToString();
                        }
                        // Flagging the catalogue entry tells the final pass that this standard
                        // item was supplied. A duplicate row simply flags the same entry again.
                        yyx.IsMatched = true;
                        // Serial numbers are compared as strings, so "1" and "01" count as
                        // different and the row is reported.
                        if (item.SerialNumber != yyx.SerialNumber) sbStr.AppendLine(string.Format("BIM应用项清单阶段为“{0}”应用项为“{1}”的应用项清单的序号“{2}”与BIM应用项清单标准中序号“{3}”的不一致", item.Stage, item.ApplicationItem, item.SerialNumber, yyx.SerialNumber));
                        // Entries flagged IsRequired need a non-empty project requirement: null or
                        // empty fails, while whitespace passes. Not every ※ item is required;
                        // 协同管理策划※ is not flagged.
                        if (yyx.IsRequired && string.IsNullOrEmpty(item.ProjectRequirement)) sbStr.AppendLine(string.Format("BIM应用项清单阶段为“{0}”应用项为“{1}”的应用项清单为必选项，项目应用要求需必填", item.Stage, item.ApplicationItem));
                    }
                    // Duplicate detection runs for every row, including 其他应用 rows. The first
                    // occurrence is recorded and each later one adds a message.
                    if (jdyyxList.Any(c => c == item.Stage + item.ApplicationItem))
                    {
                        sbStr.AppendLine(string.Format("存在重复的阶段为“{0}”应用项为“{1}”的应用项清单", item.Stage, item.ApplicationItem));
                    }
                    else
                    {
                        jdyyxList.Add(item.Stage + item.ApplicationItem);
                    }
                }
            }

            if (hasBIM)
            {
                // Every standard entry that no row matched, required or not, is reported as
                // missing. The input must therefore list all 31 standard items to avoid these
                // messages.
                List<SJBIMInfo> weizhaoList = _bimList.Where(c => !c.IsNonStandard && !c.IsMatched).ToList();
                if (weizhaoList.Count > 0)
                {
                    foreach (var item2 in weizhaoList)
                    {
                        sbStr.AppendLine(string.Format("缺少阶段为“{0}”应用项为“{1}”的应用项清单", item2.Stage, item2.ApplicationItem));
                    }
                }
            }

            return sbStr.ToString();
        }

        /// <summary>
        /// BIM
        /// </summary>
        void InitBIM()
        {
            // The catalogue holds thirty-two entries. Serials 01 to 31 are standard items spread
            // across four stages, and 32 is the single non-standard 其他应用 entry.
            _bimList = new List<SJBIMInfo>();
            _bimList.Add(new SJBIMInfo() { SerialNumber = "01", Stage = "方案设计", ApplicationItem = "方案阶段模型构建※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "02", Stage = "方案设计", ApplicationItem = "场地分析" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "03", Stage = "方案设计", ApplicationItem = "设计方案比选※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "04", Stage = "方案设计", ApplicationItem = "虚拟仿真漫游" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "05", Stage = "方案设计", ApplicationItem = "工艺流程设计" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "06", Stage = "方案设计", ApplicationItem = "计算流体动力学模拟" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "07", Stage = "方案设计", ApplicationItem = "日照分析" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "08", Stage = "方案设计", ApplicationItem = "视线分析" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "09", Stage = "初步设计", ApplicationItem = "建筑、结构专业模型构建※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "10", Stage = "初步设计", ApplicationItem = "建筑结构平面、立面、剖面检查※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "11", Stage = "初步设计", ApplicationItem = "建筑技术经济指标统计分析" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "12", Stage = "初步设计", ApplicationItem = "结构优化分析" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "13", Stage = "初步设计", ApplicationItem = "机电专业模型构建" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "14", Stage = "初步设计", ApplicationItem = "造型技术" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "15", Stage = "初步设计", ApplicationItem = "装配式建筑方案设计" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "16", Stage = "初步设计", ApplicationItem = "设计概算工程量计算" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "17", Stage = "初步设计", ApplicationItem = "疏散模拟" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "18", Stage = "初步设计", ApplicationItem = "声学分析" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "19", Stage = "施工图设计", ApplicationItem = "各专业施工图模型深化※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "20", Stage = "施工图设计", ApplicationItem = "装配式建筑施工图设计" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "21", Stage = "施工图设计", ApplicationItem = "碰撞检查※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "22", Stage = "施工图设计", ApplicationItem = "管线综合与净空优化※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "23", Stage = "施工图设计", ApplicationItem = "模型输出工程图纸" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "24", Stage = "施工图设计", ApplicationItem = "辅助智能审图" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "25", Stage = "施工图设计", ApplicationItem = "招标清单工程量计算" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "26", Stage = "施工图设计", ApplicationItem = "能耗分析" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "27", Stage = "施工图设计", ApplicationItem = "碳排放计算分析" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "28", Stage = "施工图设计", ApplicationItem = "设计成果交付※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "29", Stage = "协同管理", ApplicationItem = "协同管理策划※" });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "30", Stage = "协同管理", ApplicationItem = "设计阶段协同※", IsRequired = true });
            _bimList.Add(new SJBIMInfo() { SerialNumber = "31", Stage = "协同管理", ApplicationItem = "施工阶段协同※", IsRequired = true });
            // This entry has no ApplicationItem and is marked IsNonStandard. As a result
            // CheckBIMQd accepts any 其他应用 row without an item lookup, and the missing-entry pass
            // ignores this entry.
            _bimList.Add(new SJBIMInfo() { SerialNumber = "32", Stage = "其他应用", IsNonStandard = true });
        }
    }

    /// <summary>
    /// BIM清单
    /// </summary>
    public class SJBIMInfo
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// 阶段
        /// </summary>
        public string Stage { get; set; }
        /// <summary>
        /// 应用项
        /// </summary>
        public string ApplicationItem { get; set; }
        /// <summary>
        /// 应用要求
        /// </summary>
        public string ProjectRequirement { get; set; }

        /// <summary>
        /// 是否必填
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// 是否附表五
        /// </summary>
        public bool IsNonStandard { get; set; }

        /// <summary>
        /// 是否命中
        /// </summary>
        public bool IsMatched { get; set; }
    }
}
