/*
 * Runs the extra data checks for a 园林 construction package according to its data version. The
 * exact version string picks which version rule sets run, and their returned texts are joined. Any
 * non-empty result is written to errMsg and turns the result into "B002".
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.ValidateData;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 园林工程施工企业数据其他业务检验
    /// </summary>
    public partial class CheckOtherBussinessSgForYL : ICheckOther
    {
        /// <summary>
        /// 其他数据校验
        /// </summary>
        /// <param name="dataList">数据项和数据表集合</param>
        /// <param name="validateConfig">校验配置</param>
        /// <param name="validateConfig_Pbbf">评标办法校验配置</param>
        /// <param name="packInfo">包对象</param>
        /// <param name="err">返回true/false 代表成功或者失败</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <param name="isNotZbr">返回true/false 代表招标代理</param>
        /// <returns>B002-校验未通过，000-校验通过</returns>
        public virtual string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            // No YL file names the item that carries the agent-delegation wording, so nothing here
            // sets isNotZbr to true.
            isNotZbr = false;
            // err starts true, and only the version text below can turn it false.
            err = true;
            errMsg = new StringBuilder();

            // The version rule sets add up: each listed version runs every set from V38 up to its
            // own. Each set picks its own rules by package type. Versions before C_Ver3_8_2021 run
            // none of them.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                // version gathers the text that every called set returns; it stays empty when the
                // sets report nothing or no case matches.
                string version = "";
                // The match is on the exact string with no default branch, so any version not
                // listed, later ones included, runs no checks and passes.
                switch (packInfo.verInfo.dataVersion)
                {
                    case "C_Ver3_8_2021":
                        version += CheckOtherForV38(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    // V3_9 to V3_13 all run the same two sets; the next set joins only from
                    // C_Ver3_14_2021.
                    case "C_Ver3_9_2021":
                    case "C_Ver3_10_2021":
                    case "C_Ver3_11_2021":
                    case "C_Ver3_12_2021":
                    case "C_Ver3_13_2021":
                        version += CheckOtherForV38(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV39(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    // Each later case repeats all earlier calls in the same order before adding
                    // its own set, so a rule in CheckOtherForV38 runs for every listed version.
                    case "C_Ver3_14_2021":
                        version += CheckOtherForV38(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV39(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV314(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    // C_Ver3_15_2021 adds CheckOtherForV315 as the fourth set.
                    case "C_Ver3_15_2021":
                        version += CheckOtherForV38(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV39(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV314(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV315(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    // C_Ver3_16_2021 is the only version that stops at CheckOtherForV316.
                    case "C_Ver3_16_2021":
                        version += CheckOtherForV38(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV39(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV314(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV315(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV316(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    // V3_17 and V3_18 share the same six sets.
                    case "C_Ver3_17_2021":
                    case "C_Ver3_18_2021":
                        version += CheckOtherForV38(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV39(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV314(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV315(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV316(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    // V3_19 to V3_23 run all seven sets; these cases call no set of their own for
                    // V3_20 to V3_23.
                    case "C_Ver3_19_2021":
                    case "C_Ver3_20_2021":
                    case "C_Ver3_21_2021":
                    case "C_Ver3_22_2021":
                    case "C_Ver3_23_2021":
                        version += CheckOtherForV38(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV39(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV314(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV315(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV316(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV319(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                }
                // The version sets return their messages as text, so any text fails the file.
                if (!string.IsNullOrEmpty(version))
                {
                    // The joined text goes in as one AppendLine, with nothing added between the
                    // sets' texts, so any line breaks come from the texts themselves.
                    errMsg.AppendLine(version);
                    err = false;
                }
            }

            // With an empty version string the switch is skipped entirely, and the package passes
            // with "000".
            return err ? "000" : "B002";
        }
    }
}
