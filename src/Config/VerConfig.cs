/*
 * Reads the version attributes from a file's XML and derives package settings from them, in a base
 * class whose other four methods throw unless a subclass overrides them. GetFileVsesion loads the
 * stream, copies the root version attributes into a new VerInfo, and for some project types works
 * out the specialty and the TbwjType from the document body. It then decides IsHaveGclqd.
 * Everything is written onto packInfo or into errMsg rather than returned, so callers should check
 * errMsg before reading packInfo.verInfo.
 */
using Selrivik.EbidFile.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using Selrivik.EbidFile;


namespace Selrivik.EbidFile.Config
{
    /// <summary>
    /// Both subclasses shown here override all four throwing methods; only GetFileVsesion has a
    /// working body in this base.
    /// </summary>
    public class VerConfig
    {


        /// <summary>
        /// <para>16-2023-3版</para>
        /// 根据招标文件XML，获取文件版本信息
        /// </summary>
        public virtual List<VerInfo> GetFileVersionForZbwj()
        {
            //这个方法在主项目里面要重写

            throw new Exception("方法GetFileVersionForZbwj未重写");
        }

        /// <summary>
        /// 16-2023-3版
        /// 根据投标文件XML，获取文件版本信息,与获取招标文件版本信息区分开
        /// </summary>
        public virtual List<VerInfo> GetFileVersionForTbwj()
        {
            //这个方法在主项目里面要重写

            throw new Exception("方法GetFileVersionForTbwj未重写");
        }

        /// <summary>
        /// 16-2023-3版
        /// 获取所有版本信息
        /// </summary>
        public virtual List<VerInfo> GetAllFileVersion()
        {
            //这个方法在主项目里面要重写

            throw new Exception("方法GetAllFileVersion未重写");
        }


        /// <summary>
        /// 16-2023-3版
        /// 招投标版本+应用文本版本，JSON版本
        /// 获取文件版本
        /// 更新：2023-2-14
        /// 支持读取指定的数据项，而不是固定位置[16-八批 更新]
        /// 
        /// 公路版本说明：
        /// 公路测试版,CT02000025，测试版JSON版本号:2022.06,2024.03
        /// 公路正式版,CT02000039，工程量清单版本号:分离版 应用文本版本号:公路C_Ver15_2024_03  标准文本版本号:CT02000041
        /// </summary>
        public virtual void GetFileVsesion(PackageInfo packInfo, Stream stream, out string errMsg)
        {
            string tbwjCode;

            // errMsg stays empty on success, and a non-empty value means this call did not assign
            // packInfo.verInfo.
            errMsg = "";
            XElement xele = null;
            VerInfo verInfo = new VerInfo();
            try
            {
                // A stream that is not well-formed XML ends the method here, with errMsg set and
                // packInfo left untouched.
                xele = XElement.Load(stream);
            }
            catch (Exception ex)
            {

                errMsg = "读取正文的【标准文本版本号】出现异常，信息：" + ex.Message;
                return;
            }

            // The standard text version attribute is required; the other three attributes are
            // optional and stay unset on VerInfo when absent.
            if(xele.Attribute("标准文本版本号") == null || string.IsNullOrEmpty(xele.Attribute("标准文本版本号").Value))
            {
                errMsg = "根节点的属性【标准文本版本号】为空";
            }
            else
            {
                if (xele.Attribute("XSD版本号") != null)
                    verInfo.xsdVersion = xele.Attribute("XSD版本号").Value;
                if (xele.Attribute("工程量清单文件版本号") != null)
                    verInfo.qdVersion = xele.Attribute("工程量清单文件版本号").Value;
                if (xele.Attribute("应用文本版本号") != null)
                    verInfo.fileVersion = xele.Attribute("应用文本版本号").Value;
                bool isSupportTbwj = false;
                tbwjCode = "";

                // zyType is only recomputed for Construction and Design. For other project types
                // the value already on packInfo is kept and still drives the IsHaveGclqd check
                // below.
                if (packInfo.Xmlb == EnumClass.XmType.Construction || packInfo.Xmlb == EnumClass.XmType.Design)
                {
                    //在校验清单规则时，需要这个判断。如果不知道具体专业，则不去校验清单。
                    //批量查询清单编号有效性时，如果不知道具体类型，则不去查询。

                    packInfo.zyType = CheckHelper.GetZylxForSG(verInfo.fileVersion, packInfo.Xmlb);

                    //投标文件标识 房建、园林、水利 写死了，本方法只能在施工项目下使用
                    if (packInfo.zyType == EnumClass.ZyType.房建市政)
                    {
                        isSupportTbwj = true; tbwjCode = "CT01000044";
                    }
                    else if (packInfo.zyType == EnumClass.ZyType.园林绿化)
                    {
                        isSupportTbwj = true; tbwjCode = "CT03000042";
                    }
                    else if (packInfo.zyType == EnumClass.ZyType.水利)
                    {
                        isSupportTbwj = true; tbwjCode = "CT04000058";
                    }
                }
                else if(packInfo.Xmlb== EnumClass.XmType.GeneralContracting)
                {
                    //公路+设计，也有
                    isSupportTbwj = true;
                    tbwjCode = "QT01000029";
                }

                // The code chosen above selects the first 数据项子目 under 正文 with that 数据项代码, and its
                // text is read as a TbwjType name. Specialties without a code leave TbwjlType as
                // it was.
                if (isSupportTbwj)
                {
                    var data = xele.Element("正文").Elements("数据项子目").Where(p => p.Attribute("数据项代码").Value == tbwjCode).FirstOrDefault();
                    if (data != null && !string.IsNullOrEmpty(data.Value))
                    {
                        EnumClass.TbwjType wjlx;
                        // When the text is not a TbwjType name, TryParse leaves wjlx at the enum's
                        // default value, and that value is still stored.
                        Enum.TryParse(data.Value, out wjlx);
                        packInfo.TbwjlType = wjlx;
                    }
                }

                verInfo.dataVersion = xele.Attribute("标准文本版本号").Value;
                packInfo.verInfo = verInfo;

                // Only CZB, CTB and QTB packages that are not 技术标 reach this block, and it can
                // only set the flag to true.
                if((packInfo.PackageType == WjType.CZB || packInfo.PackageType == WjType.CTB || packInfo.PackageType == WjType.QTB) && packInfo.TbwjlType!= EnumClass.TbwjType.技术标)
                {
                    if(packInfo.zyType == EnumClass.ZyType.通用)
                    {
                        // For example, C-Ver5.9-2021 becomes C_Ver5_9_2021 before it is compared
                        // with C_Ver5_9_2021, and a result of zero or more sets the flag.
                        string fileVer = packInfo.verInfo.dataVersion.Replace("-", "_").Replace(".", "_");
                        if (CheckHelper.FileVersionDb(fileVer, "C_Ver5_9_2021") >= 0)
                            packInfo.IsHaveGclqd = true;
                    }else packInfo.IsHaveGclqd = true;
                }
            }
        }

        /// <summary>
        /// 16-2023-3版
        /// 校验水利、阿里
        /// </summary>
        public virtual string CheckFileVsesion(VerInfo verInfo, WjType packageType, bool isCheck = false)
        {
            //这个方法在主项目里面要重写

            throw new Exception("方法CheckFileVsesion未重写");
        }
    }
}
