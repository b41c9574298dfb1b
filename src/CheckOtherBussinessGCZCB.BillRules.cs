using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.ValidateData;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessGCZCB : ICheckOther
    {
        /// <summary>
        /// 检查工程量清单（数据模板格式的清单）
        /// </summary>
        /// <param name="dataList">清单的数据项和数据表</param>
        /// <param name="validateConfig">清单校验配置</param>
        /// <param name="packInfo">包对象</param>
        /// <param name="zbqdPath">招标工程量清单路径，投标时与之比对</param>
        /// <param name="err">是否通过</param>
        /// <param name="errMsg">提示信息</param>
        /// <returns>B002-校验未通过，000-校验通过</returns>
        public string CheckOtherForGCLQD(List<XElement> dataList, ValidateConfig validateConfig, PackageInfo packInfo, string zbqdPath, out bool err, out StringBuilder errMsg)
        {
            // A general-contracting bill in the data-template form has the 通用 layout (QD05…) when
            // its version is Ver1.1-2024 and the 公路养护 layout (QD02…) otherwise, and it is checked
            // by the rules of that checker. Those checkers take CZB as the tender bill, so a QZB is
            // handed to them as CZB and any other package as CTB; a bid bill is compared with the
            // tender bill at zbqdPath only when one is given (CheckQdwj: a .QZB carries no bill).
            PackageInfo qdPackInfo = new PackageInfo
            {
                PackageID = packInfo.PackageID,
                PackageName = packInfo.PackageName,
                zyType = packInfo.zyType,
                Xmlb = packInfo.Xmlb,
                TbwjlType = packInfo.TbwjlType,
                IsHaveGclqd = packInfo.IsHaveGclqd,
                PackageType = packInfo.PackageType == WjType.QZB ? WjType.CZB : WjType.CTB,
                verInfo = new VerInfo
                {
                    dataVersion = packInfo.verInfo.dataVersion,
                    fileVersion = packInfo.verInfo.fileVersion,
                    qdVersion = packInfo.verInfo.qdVersion,
                    qdType = packInfo.verInfo.qdType,
                    xsdVersion = packInfo.verInfo.xsdVersion
                }
            };

            if (packInfo.verInfo.qdVersion == "Ver_1_1_2024")
            {
                // The 通用 checker gates its bill rules on its own data versions (all of them from
                // C_Ver5_12_2021 on). Every Q version takes that bill, so the rules are applied as
                // the latest 通用 version applies them.
                qdPackInfo.verInfo.dataVersion = VerConfigSg.Ver_5_16_2021;
                return new CheckOtherBussinessSgForTY().CheckOtherForGCLQD(dataList, validateConfig, qdPackInfo, zbqdPath, out err, out errMsg);
            }

            return new CheckOtherBussinessSgForGLYH().CheckOtherForGCLQD(dataList, validateConfig, qdPackInfo, zbqdPath, out err, out errMsg);
        }
    }
}
