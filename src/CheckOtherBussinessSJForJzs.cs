/*
 * Replaces the general design check's evaluation-method step for the 建筑师负责制 variant. One
 * BidScoringRuleHelper is built from two data items and the package's data version, and it
 * validates four scoring-detail tables. All of their messages go into one shared buffer, which is
 * returned as text.
 */
using Selrivik.EbidFile.Dict;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 设计行业（建筑师负责制）业务部分核验接口。代码前缀为BZ02/BT02，其余检验同设计通用
    /// </summary>
    public class CheckOtherBussinessSJForJzs : CheckOtherBussinessSJ
    {
        /// <summary>
        /// 评标办法中的评分细则表与应用文本比对（BP020009~BP020012）。工程类别决定技术标标准，
        /// 详细评审办法决定是否检查分值合计
        /// </summary>
        /// <param name="dataList">标书数据（含评标办法中的数据）</param>
        /// <param name="packInfo">文件包信息</param>
        /// <returns>检验失败原因</returns>
        protected override string CheckPbbf(List<XElement> dataList, PackageInfo packInfo)
        {
            StringBuilder errMsg = new StringBuilder();
            // The first item's code is the package's code prefix, from GetCodePrefix with true,
            // followed by 020082.
            BidScoringRuleHelper jzsPfbz = new BidScoringRuleHelper(GetSjxValue(dataList, GetCodePrefix(packInfo, true) + "020082"), GetSjxValue(dataList, "BP020001"), packInfo.verInfo.dataVersion);
            // The four calls share errMsg, so the returned string is empty only when none of them
            // appended a message.
            CheckPbbfTable(dataList, "BP020009", "建筑师团队综合评估法技术标评分细则", c => jzsPfbz.ValidateArchitectTechCriteria(c), errMsg);
            CheckPbbfTable(dataList, "BP020010", "建筑师团队综合评估法商务标评分细则", c => jzsPfbz.ValidateArchitectBusinessCriteria(c), errMsg);
            CheckPbbfTable(dataList, "BP020011", "设计方案综合评估法技术标评分细则", c => jzsPfbz.ValidateDesignPlanTechCriteria(c), errMsg);
            CheckPbbfTable(dataList, "BP020012", "设计方案综合评估法商务标评分细则", c => jzsPfbz.ValidateDesignPlanBusinessCriteria(c), errMsg);
            return errMsg.ToString();
        }
    }
}
