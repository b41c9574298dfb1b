/*
 * Declares the checks run on a package's parsed XML elements: validation against one or two
 * configs, collecting signers, and resolving the correct file name. CheckOther and CheckFileName
 * report failure through an err flag plus an errMsg builder, alongside their string result.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using Selrivik.EbidFile.ValidateData;

namespace Selrivik.EbidFile.Business
{
    /// <summary>
    /// CheckOther also outputs isNotZbr, and GetLstSigner takes an isNotZbr argument, so a caller
    /// can pass the value from one into the other.
    /// </summary>
    public interface ICheckOther
    {

        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="validateConfig_Pbbf">可空，正文+技术包</param>
        string CheckOther(
            List<XElement> dataList,
            ValidateConfig validateConfig,
            ValidateConfig validateConfig_Pbbf,
            PackageInfo packInfo,
            out bool err,
            out StringBuilder errMsg,
            out bool isNotZbr);


        /// <summary>
        /// 获取所有项目专家组
        /// </summary>
        List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNotZbr);

        /// <summary>
        /// 获取文件正确的名称
        /// </summary>
        string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg);
    }
}
