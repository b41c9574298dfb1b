/*
 * Returns a fixed, ordered list of chapter section titles for the given ZyType. For 房建市政, a
 * data-version check also decides which list is returned. Each call builds a fresh list, so
 * callers may change it freely.
 */
using System.Collections.Generic;

namespace Selrivik.EbidFile.Dict
{
    public class ConstructionChapterHelper
    {
        /// <summary>
        /// 获取当前施工组织设计章节
        /// </summary>
        /// <param name="dataVersion">数据库版本</param>
        public static List<string> GetSgDezjList(EnumClass.ZyType sgZyType, string dataVersion)  
        {
            // A new list is returned on every call. Any ZyType other than the three handled below
            // gets this list back empty rather than null.
            List<string> sgszZjList = new List<string>();
            if (sgZyType == EnumClass.ZyType.房建市政)
            {
                // A null or empty dataVersion skips the check and falls through to the
                // fourteen-title else branch. Otherwise the branch depends on
                // Helper.CheckHelper.FileVersionDb returning zero or more when compared with the
                // fixed "C_Ver1_41_2019" string.
                if (!string.IsNullOrEmpty(dataVersion) && Helper.CheckHelper.FileVersionDb(dataVersion, "C_Ver1_41_2019") >= 0)
                {
                    // These nine titles, 第二节 through 第十节, are identical to the 园林绿化 list and to
                    // the first nine titles of the 水利 list.
                    sgszZjList.Add("第二节 工程概况及重难点分析");
                    sgszZjList.Add("第三节 施工总体部署");
                    sgszZjList.Add("第四节 主要施工方案及技术措施");
                    sgszZjList.Add("第五节 施工现场平面布置");
                    sgszZjList.Add("第六节 施工进度计划及保障措施");
                    sgszZjList.Add("第七节 资源配置方案");
                    sgszZjList.Add("第八节 质量保证体系及措施");
                    sgszZjList.Add("第九节 安全文明施工与环保措施");
                    sgszZjList.Add("第十节 新技术应用与创新");
                }
                else
                {
                    // The section numbers in this list skip 第十一节, 第十二节 and 第十七节, so each title
                    // carries its own number rather than its position in the list.
                    sgszZjList.Add("第三节 施工方案及技术措施");
                    sgszZjList.Add("第四节 施工现场总平面布置");
                    sgszZjList.Add("第五节 质量保证措施和创优计划");
                    sgszZjList.Add("第六节 施工安全措施计划");
                    sgszZjList.Add("第七节 文明施工措施计划");
                    sgszZjList.Add("第八节 施工场地治安保卫管理计划");
                    sgszZjList.Add("第九节 施工环保及信息保护措施计划");
                    sgszZjList.Add("第十节 施工总进度计划及保证措施");
                    sgszZjList.Add("第十三节 主要材料及劳动力计划表");
                    sgszZjList.Add("第十四节 特殊气候条件下施工方案");
                    sgszZjList.Add("第十五节 成品保护和工程保修工作的管理措施和承诺");
                    sgszZjList.Add("第十六节 任何可能的紧急情况的处理措施、预案以及抵抗风险的措施");
                    sgszZjList.Add("第十八节 与发包人、项目管理单位（如有）、监理（包括财务监理）及设计人的配合");
                    sgszZjList.Add("第十九节 投标人认为需要补充的其他内容");
                }
            }
            else if (sgZyType == EnumClass.ZyType.园林绿化)
            {
                // This list matches the 房建市政 list chosen when the version check succeeds, but 园林绿化
                // ignores dataVersion entirely.
                sgszZjList.Add("第二节 工程概况及重难点分析");
                sgszZjList.Add("第三节 施工总体部署");
                sgszZjList.Add("第四节 主要施工方案及技术措施");
                sgszZjList.Add("第五节 施工现场平面布置");
                sgszZjList.Add("第六节 施工进度计划及保障措施");
                sgszZjList.Add("第七节 资源配置方案");
                sgszZjList.Add("第八节 质量保证体系及措施");
                sgszZjList.Add("第九节 安全文明施工与环保措施");
                sgszZjList.Add("第十节 新技术应用与创新");
            }
            else if (sgZyType == EnumClass.ZyType.水利)
            {
                // 水利 takes the same nine shared titles and adds two more, giving eleven in total.
                sgszZjList.Add("第二节 工程概况及重难点分析");
                sgszZjList.Add("第三节 施工总体部署");
                sgszZjList.Add("第四节 主要施工方案及技术措施");
                sgszZjList.Add("第五节 施工现场平面布置");
                sgszZjList.Add("第六节 施工进度计划及保障措施");
                sgszZjList.Add("第七节 资源配置方案");
                sgszZjList.Add("第八节 质量保证体系及措施");
                sgszZjList.Add("第九节 安全文明施工与环保措施");
                sgszZjList.Add("第十节 新技术应用与创新");
                sgszZjList.Add("第十一节 应急预案与风险管理");
                sgszZjList.Add("第十二节 投标人认为需要补充的其他内容");
            }
            return sgszZjList;
        }
    }
}
