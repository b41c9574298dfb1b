using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessGCZCB : ICheckOther
    {
        /// <summary>
        /// 特殊检测项目：V1.3整体规则
        /// </summary>
        /// <remarks>
        /// No file of this code holds the rules of version 1.3, so this set adds no message; it
        /// only keeps the place the version switch of CheckOther gives it.
        /// </remarks>
        public string CheckOtherForV13(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            return string.Empty;
        }

        /// <summary>
        /// 特殊检测项目：V1.5整体规则
        /// </summary>
        /// <remarks>
        /// No file of this code holds the rules of version 1.5, so this set adds no message; it
        /// only keeps the place the version switch of CheckOther gives it.
        /// </remarks>
        public string CheckOtherForV15(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            return string.Empty;
        }

        /// <summary>
        /// 检验多选数据项的值：逗号分隔的每一项都须在局部枚举中，且不能重复
        /// </summary>
        /// <param name="code">数据项代码</param>
        /// <param name="mjbh">枚举编号</param>
        /// <param name="validateConfig">校验配置</param>
        /// <param name="dataList">数据值集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="err">检查结果，出错时为false</param>
        private void CheckEnumMultiple(string code, string mjbh, ValidateConfig validateConfig, List<XElement> dataList, ref StringBuilder errMsg, ref bool err)
        {
            List<string> dicList = validateConfig.EnumDataList.Where(p => p.Id == mjbh).FirstOrDefault().valueList.Select(c => c.Value).ToList();

            string msg = "";
            XElement item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code);
            // An absent or empty item is left to the required check; only a filled value is split.
            if (item != null && !string.IsNullOrEmpty(item.Value))
            {
                List<string> selValue = item.Value.Split(',').ToList();
                if (selValue.Any(c => !dicList.Contains(c)) || selValue.Count != selValue.Distinct().Count())
                {
                    Data enumData = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        errMsg.AppendLine(msg);
                        err = false;
                    }
                    if (enumData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2", true));
                    err = false;
                }
            }
        }

        /// <summary>
        /// 检验数据项不能为空，为空则记录检验失败原因
        /// </summary>
        /// <param name="code">数据项代码</param>
        /// <param name="dataList">数据值集合</param>
        /// <param name="validateConfig">校验配置</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="err">检查结果，出错时为false</param>
        private void CheckSjxBwk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            string msg = "";
            // The item fails when no item with this code has a value, which includes an absent item.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                Data data = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                    err = false;
                }
                if (data != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                err = false;
            }
        }
    }
}
