/*
 * Checks the bid data items of an RZB package against one another and returns every problem as
 * text. Direct mismatches are appended to the StringBuilder at once, while some failures are only
 * recorded as item codes in a list. At the end, each code is turned into a configured message
 * through CheckHelper, and the config is chosen by the code's "RP" prefix. The evaluation method
 * (RP01 or RP02) is worked out from the data items and selects which tables BidReviewChecker
 * inspects. For RTB and any other package type the result holds only whatever the code list
 * produces, which is nothing here.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessCLSB : ICheckOther
    {

        #region 其它校验

        /// <summary>
        /// Every element named 数据项子目 must carry a 数据项代码 attribute, and every 数据表子目 a 数据表代码
        /// attribute, because the filters read .Value straight off Attribute(...). An empty return
        /// string means the data passed.
        /// </summary>
        public string CheckOtherForV17(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            ValidateData.Data v = null;
            XElement xe = null;
            string tableCode = "";
            // Collects item codes whose failure message comes from configuration rather than
            // inline text; these are resolved in the loop at the end, so their messages always
            // follow the inline ones.
            List<string> validateErrorList = new List<string>();
            List<XElement> itemList = null;

            if (packInfo.PackageType == WjType.RZB)
            {
                // RZ01010109 and RZ01010111 must be opposites. If 109 is "是", then 111 must be
                // "否"; if 109 is anything else or absent, then 111 must be "是". An absent 111
                // fails either way.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010109" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010111" && c.Value == "否") == 0)
                        validateErrorList.Add("RZ01010111");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010111" && c.Value == "是") == 0)
                        validateErrorList.Add("RZ01010111");
                }

                // The wording of RZ01010112 must mirror that of RZ01010093: the materials sentence
                // pairs with the materials text and the equipment sentence with the equipment
                // text. Any other RZ01010093 value skips this check.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010093" && c.Value == "一个制造商对同一品牌同一型号的材料，仅能委托一个代理商参加投标") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010112" && c.Value == "与本招标项目其他投标人代理同一个制造商同一品牌同一型号的材料投标") == 0)
                        validateErrorList.Add("RZ01010112");
                }
                else if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010093" && c.Value == "一个制造商对同一品牌同一型号的设备，仅能委托一个代理商参加投标") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010112" && c.Value == "与本招标项目其他投标人代理同一个制造商同一品牌同一型号的设备投标") == 0)
                        validateErrorList.Add("RZ01010112");
                }

                string pfbm = "";
                string pfbmName = "";
                // The method is inferred from which marker item exists, and RP010005 wins if both
                // are present. If neither exists, pfbm and pfbmName stay empty, so any non-empty
                // RZ01030094 or RZ01030096 is reported as a mismatch.
                XElement xePub1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RP010005");
                XElement xePub2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RP020005");
                if (xePub1 != null)
                {
                    pfbm = "RP01";
                    pfbmName = "综合评估法";
                }
                else if (xePub2 != null)
                {
                    pfbm = "RP02";
                    pfbmName = "经评审的最低投标价法";
                }
                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01030094");
                if (xe != null && xe.Value != pfbm)
                {
                    // The doubled braces in the interpolated string print a literal {RZ01030082}.
                    sb.AppendLine($"数据项【评标办法编号（RZ01030094）】的值（{xe.Value}）应与{{RZ01030082}}中定义的评标办法保持一致（{pfbm}）。");
                }
                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01030096");
                if (xe != null && xe.Value != pfbmName)
                {
                    sb.AppendLine($"数据项【评标办法名称（RZ01030096）】的值（{xe.Value}）应与{{RZ01030082}}中定义的评标办法保持一致（{pfbmName}）。");
                }

                #region 评标办法特殊校验
                // mJX is the base value and mJS is the value that must equal half of it. Both
                // default to 0 when their item is missing or empty, so two missing items pass.
                decimal mJX = 0;
                decimal mJS = 0;
                string pscxTableCode = "";
                string fjpsTableCode = "";
                string xxpsTableCode = "";
                string xxpssmTableCode = "";

                string lyxxpsTableCode = "";
                string lyxxpssmTableCode = "";
                if (pfbm == "RP01")
                {
                    pscxTableCode = "RP010001";
                    fjpsTableCode = "RP010002";
                    xxpsTableCode = "RP010004";
                    xxpssmTableCode = "RP010009";
                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RP010008");
                    // decimal.Parse uses the current culture and throws on non-numeric text, which
                    // aborts the whole check.
                    if (xe != null && !string.IsNullOrEmpty(xe.Value)) mJX = decimal.Parse(xe.Value);
                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RP010007");
                    if (xe != null && !string.IsNullOrEmpty(xe.Value)) mJS = decimal.Parse(xe.Value);
                    // Half of the base, rounded to one decimal with midpoints away from zero. For
                    // example, 15 gives 7.5, 7.25 gives 3.625 and then 3.6, and 2.5 gives 1.25 and
                    // then 1.3. The decimal comparison ignores trailing zeros, so 7.50 equals 7.5.
                    mJX = decimal.Round(mJX * 0.5M, 1, MidpointRounding.AwayFromZero);
                    if (mJS != mJX) validateErrorList.Add("RP010007");
                }
                else if (pfbm == "RP02")
                {
                    pscxTableCode = "RP020001";
                    fjpsTableCode = "RP020002";
                    xxpsTableCode = "RP020004";
                    xxpssmTableCode = "RP020003";

                    // Only RP02 has the extra quotation and performance tables. For RP01 these
                    // codes stay empty and their blocks below are skipped.
                    lyxxpsTableCode = "RP020009";
                    lyxxpssmTableCode = "RP020008";

                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RP020011");
                    if (xe != null && !string.IsNullOrEmpty(xe.Value)) mJX = decimal.Parse(xe.Value);
                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RP020010");
                    if (xe != null && !string.IsNullOrEmpty(xe.Value)) mJS = decimal.Parse(xe.Value);
                    mJX = decimal.Round(mJX * 0.5M, 1, MidpointRounding.AwayFromZero);
                    // This is the same halving rule as RP01, read from the RP02 items and reported
                    // under RP020010.
                    if (mJS != mJX) validateErrorList.Add("RP020010");
                }
                // The checker is built even when pfbm is empty. In that case every table code is
                // empty, so none of its methods run.
                BidReviewChecker clsbPfbzHelper = new BidReviewChecker(packInfo.verInfo.dataVersion, pfbm);

                XElement xeBasic1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010088");
                // These basic items are read once here and feed only the rejection review check
                // below.
                XElement xeBasic2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010093");

                if (!string.IsNullOrEmpty(pscxTableCode))
                {
                    // Each block below selects the rows of one table by its 数据表代码. When the
                    // checker returns text, the block writes a header line followed by that text.
                    itemList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == pscxTableCode).ToList();
                    string s1 = clsbPfbzHelper.CheckPscx(itemList, pscxTableCode);
                    if (!string.IsNullOrEmpty(s1))
                    {
                        sb.AppendLine($"数据表【评审程序具体内容（{pscxTableCode}）】下的数据校验不通过：");
                        sb.Append(s1);
                    }
                }
                if (!string.IsNullOrEmpty(fjpsTableCode))
                {
                    itemList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == fjpsTableCode).ToList();
                    // A missing RZ01010088 is reported and the check runs with an empty value.
                    // The flag passed on is true only when RZ01010093
                    // exists and is non-empty.
                    if (xeBasic1 == null) validateErrorList.Add("RZ01010088");
                    string s2 = clsbPfbzHelper.CheckCbps(itemList, xeBasic1?.Value ?? "", xeBasic2 != null && !string.IsNullOrEmpty(xeBasic2.Value), fjpsTableCode);
                    if (!string.IsNullOrEmpty(s2))
                    {
                        sb.AppendLine($"数据表【否决评审（{fjpsTableCode}）】下的数据校验不通过：");
                        sb.Append(s2);
                    }
                }
                if (!string.IsNullOrEmpty(xxpsTableCode))
                {
                    itemList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == xxpsTableCode).ToList();
                    // The last argument is false for the main detailed review tables and true for
                    // the quotation and performance tables further down.
                    string s3 = clsbPfbzHelper.CheckXxps(itemList, xxpsTableCode, false);
                    if (!string.IsNullOrEmpty(s3))
                    {
                        sb.AppendLine($"数据表【{(pfbm == "QP02" ? "技术标" : "")}详细评审（{xxpsTableCode}）】下的数据校验不通过：");
                        sb.Append(s3);
                    }
                }
                if (!string.IsNullOrEmpty(xxpssmTableCode))
                {
                    itemList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == xxpssmTableCode).ToList();
                    // This is the explanation table that belongs with the detailed review table
                    // above, and it takes the same false flag.
                    string s4 = clsbPfbzHelper.CheckPssm(itemList, xxpssmTableCode, false);
                    if (!string.IsNullOrEmpty(s4))
                    {
                        sb.AppendLine($"数据表【{(pfbm == "QP02" ? "技术标" : "")}详细评审说明表（{xxpssmTableCode}）】下的数据校验不通过：");
                        sb.Append(s4);
                    }
                }
                if (!string.IsNullOrEmpty(lyxxpsTableCode))
                {
                    itemList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == lyxxpsTableCode).ToList();
                    // This block runs only for RP02, since lyxxpsTableCode is set only there.
                    string s5 = clsbPfbzHelper.CheckXxps(itemList, lyxxpsTableCode, true);
                    if (!string.IsNullOrEmpty(s5))
                    {
                        sb.AppendLine($"数据表【投标报价和履约能力详细评审（{lyxxpsTableCode}）】下的数据校验不通过：");
                        sb.Append(s5);
                    }
                }
                if (!string.IsNullOrEmpty(lyxxpssmTableCode))
                {
                    itemList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == lyxxpssmTableCode).ToList();
                    string s6 = clsbPfbzHelper.CheckPssm(itemList, lyxxpssmTableCode, true);
                    if (!string.IsNullOrEmpty(s6))
                    {
                        sb.AppendLine($"数据表【投标报价和履约能力详细评审说明表（{lyxxpssmTableCode}）】下的数据校验不通过：");
                        sb.Append(s6);
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.RTB)
            {

            }


            // Codes starting with "RP" are resolved against the evaluation-method config and all
            // others against the general config. vc is reassigned on every pass, so one item never
            // affects the next.
            ValidateConfig vc = validateConfig;
            foreach (string item in validateErrorList)
            {
                if (!string.IsNullOrEmpty(item) && item.StartsWith("RP")) vc = validateConfig_Pbbf;
                else vc = validateConfig;
                // GetColumnValidateData returns the item's definition and, through the out
                // parameter, a table code. A non-empty table code is written on its own line
                // before the item's message.
                v = CheckHelper.GetColumnValidateData(item, vc, out tableCode);
                if (!string.IsNullOrEmpty(tableCode))
                {
                    sb.AppendLine(tableCode);
                }

                // A code with no configured definition adds no message, though its table code line
                // may still have been written.
                if (v != null) sb.AppendLine(CheckHelper.GetCheckDataInfo(v, vc.EnumDataList, "2", true, null));
            }
            // Inline messages come first, in check order, followed by the messages for the
            // collected codes in the order they were added.
            return sb.ToString();
        }

        #endregion
    }
}
