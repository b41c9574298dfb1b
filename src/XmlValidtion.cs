/*
 * Validates XML packages in stages and reports each stage as a string code plus an out bool that
 * is true when checks passed and an out message. XsdValidation checks a stream against an XSD
 * embedded in this assembly, with the resource name built from PackageType, Xmlb and the version
 * info. BussinessValidation loads an embedded ValidateConfig and runs XMLBaseValidate over the
 * 数据项子目 and 数据表子目 elements under 正文. It repeats that for the XML text nested inside one
 * evaluation-method data item, then hands the collected elements to an ICheckOther object for
 * content, file-name and signer checks. BussinessValidationForGclqd routes quantity-list streams
 * either to a QdCheck class or to the same base check plus CheckOtherForGCLQD. CheckData,
 * CheckTable and CheckTableColumn share one StringBuilder, so each failed rule adds its own line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.XMLData;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// Holds only static methods, so there is no instance state to share between calls; each method
    /// works on its own locals and on the streams, paths and PackageInfo it is given.
    /// </summary>
    public class XmlValidtion
    {
        /// <summary>
        /// Loads the stream into an XmlDocument, picks an embedded XSD name and validates the whole
        /// document against it. A null tswjlx means the package file itself, with the name chosen
        /// from PackageType; 1 means the evaluation-method fragment and its fixed pbbf.xsd; 2
        /// selects a ZBQDFile or TBQDFile schema by package type. The return value only reports
        /// loading: a parse failure gives "A001" with Err false, while schema errors still return
        /// "000" and show up as Err false plus the numbered text in ErrMsg.
        /// </summary>
        public static string XsdValidation(System.IO.Stream stream, PackageInfo packInfo, out bool Err, out string ErrMsg, int? tswjlx = null)
        {
            ErrMsg = "";
            XmlDocument xDoc = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities the
            // document refers to, so loading depends only on the bytes of the stream.
            xDoc.XmlResolver = null;
            StringBuilder sb = new StringBuilder();
            string error = "";
            string errorPosin = "";
            // Starts true and flips to false on the first schema error; it becomes the Err output
            // and makes sure the header in fileErrMsg is appended only once, ahead of the numbered
            // lines.
            bool bolErr = true;
            int i = 0;
            // Default header for failures, which tswjlx 1 or 2 replaces below; the same text
            // serves as the whole message on a parse failure and as the first line before numbered
            // schema errors.
            string fileErrMsg = "检验不通过：该文件不符合XML规范！";
            if (tswjlx.HasValue)
            {
                switch (tswjlx.Value)
                {
                    case 1:
                        fileErrMsg = "检验不通过：该文件中的评标办法详细参数不符合XML规范！";
                        break;
                    case 2:
                        fileErrMsg = "清单文件检验不通过：该文件不符合XSD规范！";
                        break;
                    default:
                        break;
                }
            }

            try
            {
                // Any load exception, such as malformed XML or a read failure, ends the method
                // here before a schema is looked up.
                xDoc.Load(stream);
            }
            catch (Exception ex)
            {
                sb.Append(fileErrMsg);
                Err = false;
                ErrMsg = sb.ToString();
                LogHelper.WriteError(ex);
                // Returns with only the header text in ErrMsg; the exception detail goes to the
                // log through LogHelper, not to the caller.
                return "A001";
            }

            // Schemas are read from the manifest resources of the assembly that contains this
            // code.
            var assembly = Assembly.GetExecutingAssembly();
            // Stays empty when no branch below matches, for example tswjlx equal to 3 or a
            // PackageType that none of the cases lists.
            var xsdFile = "";
            if (tswjlx.HasValue)
            {
                switch (tswjlx.Value)
                {
                    case 1://评标办法详细
                        xsdFile = "Selrivik.EbidFile.xsd.pbbf.xsd";
                        break;
                    // Example: with Xmlb printing as Construction and qdVersion Ver_1_2_2023, a
                    // CZB or QZB package yields
                    // "Selrivik.EbidFile.xsd.Construction.GCLQD.Ver_1_2_2023.ZBQDFile.xsd"; every
                    // other package type gets the TBQDFile name instead.
                    case 2:
                        //清单文件XSD
                        if (packInfo.PackageType == WjType.CZB || packInfo.PackageType == WjType.QZB)
                            xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + ".GCLQD." + packInfo.verInfo.qdVersion + ".ZBQDFile.xsd";
                        else
                            xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + ".GCLQD." + packInfo.verInfo.qdVersion + ".TBQDFile.xsd";
                        break;
                }
            }
            else
            {
                switch (packInfo.PackageType)
                {
                    case WjType.FZB:
                        // A dataVersion that CheckHelper.FileVersionDb ranks at or above
                        // F_Ver2_0_2020 uses the fileVersion-based name, with dots and hyphens
                        // turned into underscores; example: Supervision, F_Ver2_0_2020 and
                        // fileVersion "2.0-1" give
                        // "...xsd.Supervision.F_Ver2_0_2020.2_0_1_zb.xsd". An empty or older
                        // dataVersion falls back to a name ending in ".zb.xsd".
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_0_2020") >= 0)
                        {
                            xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zb.xsd";
                        }
                        else
                            xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".zb.xsd";
                        break;
                    // These four package types share the Xmlb.dataVersion.fileVersion_zb.xsd
                    // pattern; the QZB and RZB cases below build the identical string in separate
                    // cases.
                    case WjType.CZB:
                    case WjType.AZB:
                    case WjType.BZB:
                    case WjType.UZB:
                        xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zb.xsd";
                        break;
                    case WjType.QZB:
                        xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zb.xsd";
                        break;
                    case WjType.RZB:
                        xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zb.xsd";
                        break;

                    // Same version rule as for FZB, with the _tb suffix: at or above F_Ver2_0_2020
                    // the fileVersion-based name is used, otherwise ".tb.xsd".
                    case WjType.FTB:
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_0_2020") >= 0)
                        {
                            xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_tb.xsd";
                        }
                        else
                            xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".tb.xsd";
                        break;
                    case WjType.CTB:
                    case WjType.ATB:
                    case WjType.BTB:
                    case WjType.UTB:
                    case WjType.RTB:
                    case WjType.QTB:
                        xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_tb.xsd";
                        break;

                    // CZY and QZY end in _zgys.xsd and CYS and QYS in _zgyssq.xsd; the rest of the
                    // name follows the same Xmlb.dataVersion.fileVersion pattern.
                    case WjType.CZY:
                    case WjType.QZY:
                        xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zgys.xsd";
                        break;
                    case WjType.CYS:
                    case WjType.QYS:
                        xsdFile = "Selrivik.EbidFile.xsd." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zgyssq.xsd";
                        break;
                }
            }
            // The name must match the full manifest resource name exactly, including case; if no
            // resource has that name, this call returns null rather than throwing.
            Stream streams = assembly.GetManifestResourceStream(xsdFile);
            // The schema set holds just this one schema, which becomes the rule set used by
            // Validate below.
            XmlSchemaSet xSchemaSet = new XmlSchemaSet();
            xSchemaSet.Add("", XmlReader.Create(streams));
            // Passing a handler makes XmlDocument.Validate report errors through it instead of
            // throwing, so every error in the document is collected; warnings are ignored, so a
            // document that only raises warnings passes.
            ValidationEventHandler onChangedEH = delegate(object sender, ValidationEventArgs e)
                {
                    switch (e.Severity)
                    {
                        case XmlSeverityType.Error:
                            // Cleared for each error so that a position found for an earlier error
                            // is never attached to a later one.
                            errorPosin = "";
                            if (bolErr)
                            {
                                bolErr = false;
                                sb.Append(fileErrMsg);
                            }
                            i++;
                            // Gathers the raw messages back to back; the text the caller sees is
                            // built separately in sb.
                            error += e.Message;

                            try
                            {
                                // The failing node comes from the exception's SourceObject; if the
                                // cast fails, the empty catch leaves errorPosin empty and the line
                                // is written without a position.
                                errorPosin = ((XmlNode)((XmlSchemaValidationException)e.Exception).SourceObject).OuterXml;
                                if (!string.IsNullOrEmpty(errorPosin))
                                {
                                    errorPosin = "错误位置：" + errorPosin;
                                }
                            }
                            catch
                            {
                            }
                            // Example: a second error with message M on node <a>1</a> appends
                            // "2.M" followed by the position prefix and "<a>1</a>", as one line.
                            sb.AppendLine(i.ToString() + "." + e.Message + (string.IsNullOrEmpty(errorPosin) ? "" : errorPosin));
                            break;
                        case XmlSeverityType.Warning:
                            break;
                    }
                };
            xDoc.Schemas = xSchemaSet;
            // The handler runs synchronously for each issue during this call, so sb, i and bolErr
            // hold their final values once it returns.
            xDoc.Validate(onChangedEH);
            // Releases the loaded tree before returning; the method does not close the caller's
            // stream.
            xDoc.RemoveAll();
            xDoc = null;
            Err = bolErr;
            ErrMsg = sb.ToString();
            xSchemaSet = null;
            // "000" only says the schema check ran; whether the document passed is in Err.
            return "000";
        }

        /// <summary>
        /// Pulls the evaluation-method text out of one 数据项子目 in the package, writes it to
        /// pbbfXmlPath and schema-checks that file through XsdValidation with tswjlx 1. The data
        /// item code depends on Xmlb, on zyType for Construction and Design, and for Supervision on
        /// whether dataVersion reaches F_Ver2_0_2020. Deleting the file is attempted in finally,
        /// whether validation returns or throws.
        /// </summary>
        public static string PbbfXsdValidation(Stream stream, string pbbfXmlPath, PackageInfo packageInfo, out bool err, out string errMsg)
        {
            err = false;
            errMsg = "";

            // Unlike XsdValidation, this parse has no catch, so a malformed package stream throws
            // to the caller instead of producing "A001".
            XElement xRoot = XElement.Load(stream);
            string pbbfCode = "";
            //判断文件类型，根据文件类型取TBZB模块中评标办法的数据项代码
            if (packageInfo.Xmlb == EnumClass.XmType.Supervision)
            {
                // Example: a dataVersion of F_Ver2_0_2020 or later picks FZ01030080; an empty or
                // older dataVersion picks FZ030080.
                if (!string.IsNullOrEmpty(packageInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(
                        packageInfo.verInfo.dataVersion, "F_Ver2_0_2020") >=
                    0)
                    pbbfCode = "FZ01030080";
                else
                    pbbfCode = "FZ030080";
            }
            else if (packageInfo.Xmlb == EnumClass.XmType.Construction)
            {
                // Each listed Construction zyType has its own data item code; any zyType not
                // listed falls through to CZ01020142.
                if (packageInfo.zyType == EnumClass.ZyType.公路养护)
                    pbbfCode = "CZ02030054";
                else if (packageInfo.zyType == EnumClass.ZyType.园林绿化)
                    pbbfCode = "CZ03030099";
                else if (packageInfo.zyType == EnumClass.ZyType.水利)
                    pbbfCode = "CZ04030110";
                else if (packageInfo.zyType == EnumClass.ZyType.通用)
                    pbbfCode = "CZ05030104";
                else if (packageInfo.zyType == EnumClass.ZyType.公路)
                    pbbfCode = "CZ07030053";
                else
                    pbbfCode = "CZ01020142";
            }
            else if (packageInfo.Xmlb == EnumClass.XmType.Survey)
            {
                pbbfCode = "AZ01030063";
            }
            else if (packageInfo.Xmlb == EnumClass.XmType.Design)
            {
                // A Design package whose zyType is neither of the two listed values leaves
                // pbbfCode empty, so no data item matches below.
                if (packageInfo.zyType == EnumClass.ZyType.设计通用)
                    pbbfCode = "BZ01020074";
                else if (packageInfo.zyType == EnumClass.ZyType.设计建筑师负责制)
                    pbbfCode = "BZ02020095";
            }
            else if (packageInfo.Xmlb == EnumClass.XmType.SurveyDesign)
            {
                pbbfCode = "UZ01030086";
            }
            else if (packageInfo.Xmlb == EnumClass.XmType.EquipmentMaterial)
            {
                pbbfCode = "RZ01030082";
            }
            else if (packageInfo.Xmlb == EnumClass.XmType.GeneralContracting)
            {
                pbbfCode = "QZ01030108";
            }

            // Takes the first 数据项子目 under 正文 whose 数据项代码 equals the chosen code; several items
            // with that code are possible, but only the first is used.
            XElement pbbfXelement = xRoot.Element("正文").Elements("数据项子目").Where(p => p.Attribute("数据项代码").Value == pbbfCode)
                .FirstOrDefault();
            // When no item matches, an empty line is written, so the file holds only a line break
            // and XsdValidation reports a load failure with "A001".
            string pbbfWjhz = "";
            if (pbbfXelement != null)
                pbbfWjhz = pbbfXelement.Value.Trim();
            try
            {
                // Append mode keeps any content already at pbbfXmlPath in front of the new text;
                // with Encoding.UTF8 the writer also writes a byte order mark when the file is
                // new.
                using (StreamWriter sw = new StreamWriter(pbbfXmlPath, true, Encoding.UTF8))
                {
                    sw.WriteLine(pbbfWjhz);
                }

                FileInfo myFile = new FileInfo(pbbfXmlPath);
                // The writer is disposed before this point, so its buffer is flushed to disk
                // before the file is reopened for reading.
                using (FileStream fs = myFile.Open(FileMode.Open))
                {
                    // Passing 1 selects the pbbf.xsd schema and the evaluation-method error text
                    // in XsdValidation.
                    return XsdValidation(fs, packageInfo, out err, out errMsg, 1);
                }
            }
            finally
            {
                // Cleanup errors are swallowed so they cannot replace the validation result or an
                // exception that is already leaving the method.
                try
                {
                    if (File.Exists(pbbfXmlPath))
                        File.Delete(pbbfXmlPath);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 业务文件其他性校验
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="packInfo"></param>
        /// <param name="dstPath"></param>
        /// <param name="qzrStr"></param>
        /// <param name="err"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static string BussinessValidation(System.IO.Stream stream, System.IO.Stream qdStream, PackageInfo packInfo, string dstPath, string jsbTbwjPath, out string qzrStr, out bool err, out string errMsg)
        {
            // Runs the full content check for a package. It chooses an ICheckOther class and
            // embedded ValidateConfig resources from Xmlb, zyType, TbwjlType and PackageType, then
            // validates the main data with XMLBaseValidate. For the FZB to QZB package types it
            // also validates the nested evaluation-method XML; then it runs CheckOther,
            // CheckFileName and signer collection. Each stage returns early with its own code and
            // err false when it fails, and qzrStr is filled only when CheckFileName passes.
            errMsg = "";
            err = false;
            qzrStr = "";
            StringBuilder sb = new StringBuilder();
            var assembly = Assembly.GetExecutingAssembly();
            ICheckOther checkxxData = null;
            // Set only for Supervision packages whose dataVersion is at least F_Ver2_0_2020; later
            // it also selects code FZ01030080 and the fileVersion-based config names for FZB and
            // FTB.
            bool bolFor2_0_2020 = false; //版本号大于等于2.0-2020才会置true
            // checkxxData stays null when Xmlb matches none of the branches below, or when a
            // Design package has a zyType other than the two listed.
            if (packInfo.Xmlb == EnumClass.XmType.Supervision)
            {
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(
                        packInfo.verInfo.dataVersion, "F_Ver2_0_2020") >=
                    0)
                {
                    bolFor2_0_2020 = true;
                    //监理文件的班子信息和其他性校验与其他文件不同，需要特殊处理
                    checkxxData = new CheckOtherBussinessJL();
                }
                else
                    checkxxData = new CheckOtherBussiness();
            }
            else if (packInfo.Xmlb == EnumClass.XmType.Construction)
            {
                // Within Construction the zyType picks the class; the 园林绿化, 水利 and fallback
                // branches split further by TbwjlType into 技术标, 商务标 and a combined variant for
                // anything else.
                if (packInfo.zyType == EnumClass.ZyType.公路养护)
                    checkxxData = new CheckOtherBussinessSgForGLYH();
                else if (packInfo.zyType == EnumClass.ZyType.园林绿化)
                {
                    if (packInfo.TbwjlType == EnumClass.TbwjType.技术标)
                    {
                        checkxxData = new CheckOtherBussinessSgForYLJs();
                    }
                    else if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                    {
                        checkxxData = new CheckOtherBussinessSgForYLSw();
                    }
                    else
                    {
                        checkxxData = new CheckOtherBussinessSgForYL();
                    }
                }
                else if (packInfo.zyType == EnumClass.ZyType.水利)
                {
                    if (packInfo.TbwjlType == EnumClass.TbwjType.技术标)
                    {
                        checkxxData = new CheckOtherBussinessSgForSLJs();
                    }
                    else if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                    {
                        checkxxData = new CheckOtherBussinessSgForSLSw();
                    }
                    else
                    {
                        checkxxData = new CheckOtherBussinessSgForSL();
                    }
                }
                else if (packInfo.zyType == EnumClass.ZyType.通用)
                {
                    checkxxData = new CheckOtherBussinessSgForTY();
                }
                else if (packInfo.zyType == EnumClass.ZyType.公路)
                {
                    checkxxData = new CheckOtherBussinessSgForGL();
                }
                else
                {
                    if (packInfo.TbwjlType == EnumClass.TbwjType.技术标)
                    {
                        checkxxData = new CheckOtherBussinessSgJs();
                    }
                    else if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                    {
                        checkxxData = new CheckOtherBussinessSgSw();
                    }
                    else
                    {
                        checkxxData = new CheckOtherBussinessSg();
                    }
                }
            }
            else if (packInfo.Xmlb == EnumClass.XmType.Survey)
            {
                checkxxData = new CheckOtherBussinessKC();
            }
            else if (packInfo.Xmlb == EnumClass.XmType.Design)
            {
                if (packInfo.zyType == EnumClass.ZyType.设计通用)
                    checkxxData = new CheckOtherBussinessSJ();
                else if (packInfo.zyType == EnumClass.ZyType.设计建筑师负责制)
                    checkxxData = new CheckOtherBussinessSJForJzs();
            }
            else if (packInfo.Xmlb == EnumClass.XmType.SurveyDesign)
            {
                checkxxData = new CheckOtherBussinessKCSJ();
            }
            else if (packInfo.Xmlb == EnumClass.XmType.EquipmentMaterial)
            {
                checkxxData = new CheckOtherBussinessCLSB();
            }
            else if (packInfo.Xmlb == EnumClass.XmType.GeneralContracting)
            {
                checkxxData = new CheckOtherBussinessGCZCB();
            }

            var configFile = "";
            var pbbfConfigFile = "";

            // Flags RZB packages at or above R_Ver1_7_2021 and QZB packages at or above
            // Q_Ver1_7_2023; for these no evaluation-method config is chosen up front, and it is
            // picked later from the codes inside the nested XML, as for CZB.
            bool bolIs2025Rz =
                packInfo.PackageType == WjType.RZB &&
                !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) &&
                CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "R_Ver1_7_2021") >= 0;
            bool bolIs2025Qz =
                packInfo.PackageType == WjType.QZB &&
                !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) &&
                CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_7_2023") >= 0;

            // Config names follow the same Xmlb.dataVersion.fileVersion pattern as the schema
            // names, under the Config prefix and ending in .xml; example: Construction,
            // dataVersion V1 and fileVersion "1.0-2" give
            // "Selrivik.EbidFile.Config.Construction.V1.1_0_2_zb.xml".
            switch (packInfo.PackageType)
            {
                case WjType.FZB:
                    if (bolFor2_0_2020)
                    {
                        configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zb.xml";
                    }
                    else
                        configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_zb.xml";

                    // FZB gets the fixed DataTemplateConfig_pbbf.xml for the evaluation-method
                    // part, whatever its version.
                    pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf.xml";
                    break;

                case WjType.CZB:
                case WjType.AZB:
                case WjType.BZB:
                case WjType.UZB:
                case WjType.RZB:
                case WjType.QZB:
                    configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zb.xml";
                    // CZB is left out of this test, so its pbbfConfigFile stays empty here and is
                    // chosen later from the nested XML; RZB and QZB take the same route when their
                    // version flags are set.
                    if (
                        packInfo.PackageType == WjType.AZB ||
                        packInfo.PackageType == WjType.BZB ||
                        packInfo.PackageType == WjType.UZB ||
                        packInfo.PackageType == WjType.RZB || packInfo.PackageType == WjType.QZB
                        )
                    {
                        if (!bolIs2025Rz && !bolIs2025Qz)
                            pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf.xml";
                    }

                    break;

                case WjType.FTB:

                    if (bolFor2_0_2020)
                    {
                        configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_tb.xml";
                    }
                    else
                        configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_tb.xml";
                    break;

                case WjType.ATB:
                case WjType.BTB:
                case WjType.UTB:
                case WjType.RTB:
                    configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_tb.xml";
                    break;
                case WjType.CTB:
                case WjType.QTB:
                    // CTB and QTB split by TbwjlType: _tb_js.xml for 技术标, _tb_sw.xml for 商务标,
                    // plain _tb.xml otherwise.
                    if (packInfo.TbwjlType == EnumClass.TbwjType.技术标)
                        configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_tb_js.xml";
                    else if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                        configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_tb_sw.xml";
                    else
                        configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_tb.xml";
                    break;
                case WjType.CZY:
                case WjType.QZY:
                    configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zgys.xml";
                    break;
                case WjType.CYS:
                case WjType.QYS:
                    configFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + "_zgyssq.xml";
                    break;
            }

            // The main config is always looked up; the evaluation-method config only when a name
            // was set above, so pbbfCfgStream and cfgPbbfData can stay null.
            Stream cfgStream = assembly.GetManifestResourceStream(configFile);
            Stream pbbfCfgStream = null;
            if (!string.IsNullOrEmpty(pbbfConfigFile))
                pbbfCfgStream = assembly.GetManifestResourceStream(pbbfConfigFile);

            ValidateData.ValidateConfig cfgData = null;
            ValidateData.ValidateConfig cfgPbbfData = null;
            // Both resource streams are closed in finally, whether deserialization succeeds or
            // throws.
            try
            {
                cfgData = (ValidateData.ValidateConfig)XmlHelper.LoadFromXml(cfgStream, typeof(ValidateData.ValidateConfig));
                if (pbbfCfgStream != null)
                    cfgPbbfData = (ValidateData.ValidateConfig)XmlHelper.LoadFromXml(pbbfCfgStream, typeof(ValidateData.ValidateConfig));
            }
            finally
            {
                if (cfgStream != null) cfgStream.Close();
                if (pbbfCfgStream != null) pbbfCfgStream.Close();
            }

            // With default reader settings DTD processing is prohibited, so a package that carries
            // a DTD throws when it is loaded below.
            using (XmlReader xReader = XmlReader.Create(stream))
            {
                XElement xRoot = XElement.Load(xReader);
                try
                {
                    // Collects every 数据项子目 and 数据表子目 from the main file, then from the nested
                    // evaluation-method XML, and for 商务标 packages from the 技术标 file, so the
                    // business checks see one combined list.
                    List<XElement> allDataList = new List<XElement>();
                    //文件基础性、格式检查
                    List<XElement> xDataItems = null;
                    // Stops at the first failed stage: a "B002" from the base check returns here
                    // with errMsg listing every failed rule.
                    string retCode = XMLBaseValidate(xRoot, cfgData, packInfo.PackageType, out err, out errMsg, out xDataItems);
                    if (!err)
                        return retCode;
                    else if (xDataItems != null)
                        allDataList.AddRange(xDataItems);

                    //拟采用评标办法文件基础性、格式检查
                    if (packInfo.PackageType == WjType.FZB ||
                        packInfo.PackageType == WjType.CZB ||
                        packInfo.PackageType == WjType.AZB ||
                        packInfo.PackageType == WjType.BZB ||
                        packInfo.PackageType == WjType.UZB ||
                        packInfo.PackageType == WjType.RZB ||
                        packInfo.PackageType == WjType.QZB)
                    {
                        // Starting code, which the branches below replace for every type but FZB
                        // before 2.0-2020; a BZB package with an unlisted zyType keeps this value.
                        string pbbfCode = "FZ030080";
                        if (packInfo.PackageType == WjType.CZB)
                        {
                            if (packInfo.zyType == EnumClass.ZyType.公路养护)
                                pbbfCode = "CZ02030054";
                            else if (packInfo.zyType == EnumClass.ZyType.园林绿化)
                                pbbfCode = "CZ03030099";
                            else if (packInfo.zyType == EnumClass.ZyType.水利)
                                pbbfCode = "CZ04030110";
                            else if (packInfo.zyType == EnumClass.ZyType.通用)
                                pbbfCode = "CZ05030104";
                            else if (packInfo.zyType == EnumClass.ZyType.公路)
                                pbbfCode = "CZ07030053";
                            else
                                pbbfCode = "CZ01020142";
                        }
                        else if (packInfo.PackageType == WjType.AZB)
                        {
                            pbbfCode = "AZ01030063";
                        }
                        else if (packInfo.PackageType == WjType.BZB)
                        {
                            if (packInfo.zyType == EnumClass.ZyType.设计通用)
                                pbbfCode = "BZ01020074";
                            else if (packInfo.zyType == EnumClass.ZyType.设计建筑师负责制)
                                pbbfCode = "BZ02020095";
                        }
                        else if (packInfo.PackageType == WjType.UZB)
                        {
                            pbbfCode = "UZ01030086";
                        }
                        else if (packInfo.PackageType == WjType.RZB)
                        {
                            pbbfCode = "RZ01030082";
                        }
                        else if (packInfo.PackageType == WjType.QZB)
                        {
                            pbbfCode = "QZ01030108";
                        }
                        else
                        {
                            if (bolFor2_0_2020)
                            {
                                pbbfCode = "FZ01030080";
                            }
                        }

                        // Same lookup as in PbbfXsdValidation; the text of the matching item is
                        // itself an XML document with 数据项子目 and 数据表子目 as direct children of its
                        // root.
                        XElement pbbfXelement = xRoot.Element("正文").Elements("数据项子目").Where(p => p.Attribute("数据项代码").Value == pbbfCode)
                            .FirstOrDefault();

                        // When the item is missing or blank, the whole evaluation-method stage is
                        // skipped and cfgPbbfData keeps whatever was loaded above, possibly null.
                        if (pbbfXelement != null && !string.IsNullOrEmpty(pbbfXelement.Value.Trim()))
                        {
                            // Parses the item's text as a separate document; the null resolver
                            // keeps the reader from loading external resources named in it.
                            XmlTextReader moreReader = new XmlTextReader(pbbfXelement.Value.Trim(), XmlNodeType.Document, null);
                            moreReader.XmlResolver = null;
                            XElement pbbfRoot = XElement.Load(moreReader);

                            //解析拟采用评标办法
                            try
                            {
                                //如果是设计标和材料设备标、勘察标、工程造价，判断是合理低价法还是其他方法，然后发下不同pbbfCode模板。
                                if (packInfo.PackageType == WjType.CZB | bolIs2025Rz || bolIs2025Qz)
                                {
                                    // The first code found in this chain decides the config; each
                                    // code maps to a DataTemplateConfig_pbbf_ resource with a
                                    // matching suffix, e.g. an item whose 数据项代码 is CP050001
                                    // selects DataTemplateConfig_pbbf_CP05.xml. Order matters only
                                    // when a fragment contains several of these codes.
                                    if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP05.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP06.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP07.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP08.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP090001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP09.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP100001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP10.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP110006"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP11.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP120015"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP12.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP130008"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP13.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP140008"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP14.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP150006"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP15.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP160011"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP16.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP170011"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP17.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180002"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP18.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP210008"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP21.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP220003"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP22.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP230008"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP23.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP240008"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP24.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP250001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP25.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP260001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP26.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP270001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP27.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP280001"))
                                    {
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP28.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RP010005"))
                                    {
                                        //材料设备标只有合理低价法
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_RP01.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RP020005"))
                                    {
                                        //材料设备标只有合理低价法
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_RP02.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP290007"))
                                    {
                                        //工程造价投标函只有合理低价法
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP29.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP300009"))
                                    {
                                        //工程造价投标函只有合理低价法
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_CP30.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QP010001"))
                                    {
                                        //清单文件只有合理低价法
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_QP01.xml";
                                    }
                                    else if (pbbfRoot.Elements("数据项子目").Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QP020001"))
                                    {
                                        //清单文件只有合理低价法
                                        pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_QP02.xml";
                                    }

                                    // No listed code was found, so the suffix is read from a
                                    // second data item in the main file whose code depends on
                                    // zyType; e.g. a value of X there gives
                                    // DataTemplateConfig_pbbf_X.xml. A zyType outside the five
                                    // listed leaves pbbfbmCode empty, so no item matches.
                                    if (string.IsNullOrEmpty(pbbfConfigFile))
                                    {
                                        string pbbfbmCode = "";
                                        if (packInfo.zyType == EnumClass.ZyType.房建市政)
                                            pbbfbmCode = "CZ01020178";
                                        else if (packInfo.zyType == EnumClass.ZyType.公路)
                                            pbbfbmCode = "CZ07030120";
                                        else if (packInfo.zyType == EnumClass.ZyType.园林绿化)
                                            pbbfbmCode = "CZ03030183";
                                        else if (packInfo.zyType == EnumClass.ZyType.水利)
                                            pbbfbmCode = "CZ04030147";
                                        else if (packInfo.zyType == EnumClass.ZyType.通用)
                                            pbbfbmCode = "CZ05030161";

                                        if (!string.IsNullOrEmpty(pbbfCode))
                                        {
                                            XElement pbbfBbmXelement = xRoot.Element("正文").Elements("数据项子目").Where(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == pbbfbmCode)
                                .FirstOrDefault();
                                            if (pbbfBbmXelement != null)
                                            {
                                                pbbfConfigFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + ".DataTemplateConfig_pbbf_" + pbbfBbmXelement.Value + ".xml";

                                            }
                                        }

                                    }

                                    // A missing config name, or a name with no matching resource,
                                    // stops with "B005".
                                    if (!string.IsNullOrEmpty(pbbfConfigFile))
                                        pbbfCfgStream = assembly.GetManifestResourceStream(pbbfConfigFile);
                                    else
                                    {
                                        errMsg = "未读取到【拟采用评标办法】";
                                        err = false;
                                        return "B005";
                                    }
                                    // The stream is closed in finally even if deserialization
                                    // throws.
                                    try
                                    {
                                        if (pbbfCfgStream != null)
                                            cfgPbbfData = (ValidateData.ValidateConfig)XmlHelper.LoadFromXml(pbbfCfgStream, typeof(ValidateData.ValidateConfig));
                                    }
                                    finally
                                    {
                                        if (pbbfCfgStream != null) pbbfCfgStream.Close();
                                    }
                                    if (cfgPbbfData == null)
                                    {
                                        errMsg = "未读取到【拟采用评标办法】";
                                        err = false;
                                        return "B005";
                                    }
                                }

                                // The nested root holds its items directly, so isPbbfwj is true
                                // and PBWJ is passed as the type; xDataItems is reused and now
                                // holds the nested elements.
                                string pbbfRetCode = XMLBaseValidate(pbbfRoot, cfgPbbfData, WjType.PBWJ, out err, out errMsg, out xDataItems, true);
                                if (!err)
                                    return pbbfRetCode;
                                else if (xDataItems != null)
                                    allDataList.AddRange(xDataItems);
                            }
                            finally
                            {
                                // The fragment reader and tree are released whether validation
                                // passed, failed or threw.
                                moreReader.Close();
                                pbbfRoot.RemoveAll();
                                pbbfRoot = null;
                            }
                        }
                    }

                    bool bolOther = false;
                    //文件内容相关性、内容规范性检查,
                    string tmpRetCode = checkxxData.CheckOther(allDataList, cfgData, cfgPbbfData, packInfo, out err, out sb, out bolOther);
                    if (!err)
                    {
                        errMsg = sb.ToString();
                        return tmpRetCode;
                    }

                    //文件命名规范性检查
                    tmpRetCode = checkxxData.CheckFileName(allDataList, packInfo, dstPath, out err, out sb);
                    if (!err)
                    {
                        errMsg = sb.ToString();
                    }
                    else
                    {
                        // For 商务标 packages, the 数据表子目 of the 技术标 file at jsbTbwjPath are added
                        // before signers are collected, so GetLstSigner sees them too.
                        if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                        {
                            //获取技术标招标文件中的数据表数据
                            allDataList.AddRange(GetJsbSjb(jsbTbwjPath));
                        }

                        //获取签章人信息（文件生成者）
                        List<SignerInfo> signers = checkxxData.GetLstSigner(allDataList, packInfo, bolOther);

                        // Signers reach the caller as a JSON array string in qzrStr.
                        JavaScriptSerializer jss = new JavaScriptSerializer();
                        qzrStr = jss.Serialize(signers);
                    }
                    // The code from CheckFileName is returned on both paths; err tells the caller
                    // whether it passed.
                    return tmpRetCode;
                }
                finally
                {
                    // Clears the main tree on every exit from the try, including the early returns
                    // above.
                    xRoot.RemoveAll();
                    xRoot = null;
                }
            }
        }

        /// <summary>
        /// 获取技术标文件中的数据表名称
        /// </summary>
        /// <returns></returns>
        public static List<XElement> GetJsbSjb(string jsbTbwjPath)
        {
            // Loads the whole file at jsbTbwjPath and returns the 数据表子目 children of 正文; the
            // returned elements stay attached to their loaded tree after the reader is disposed.
            List<XElement> xiaodataTable = new List<XElement>();
            using (XmlReader xReader = XmlReader.Create(jsbTbwjPath))
            {
                XElement xRoot = XElement.Load(xReader);
                xiaodataTable = xRoot.Element("正文").Elements("数据表子目").ToList();
            }
            return xiaodataTable;
        }

        /// <summary>
        /// 获取技术标文件中的数据表名称以及技术标中的数据项名称
        /// </summary>
        /// <param name="jsbTbwjPath"></param>
        /// <returns></returns>
        public static List<XElement> GetJsbSjbAndSjx(string jsbTbwjPath)
        {
            // Same load as GetJsbSjb, but appends the 数据项子目 of 正文 after the tables, so all tables
            // come first in the list.
            List<XElement> xiaodataTable = new List<XElement>();
            using (XmlReader xReader = XmlReader.Create(jsbTbwjPath))
            {
                XElement xRoot = XElement.Load(xReader);
                xiaodataTable = xRoot.Element("正文").Elements("数据表子目").ToList();
                xiaodataTable.AddRange(xRoot.Element("正文").Elements("数据项子目").ToList());
            }
            return xiaodataTable;
        }

        /// <summary>
        /// 单独校验工程量清单
        /// </summary>
        /// <param name="qdStream"></param>
        /// <param name="packInfo"></param>
        /// <param name="zbqdPath"></param>
        /// <param name="packPath"></param>
        /// <param name="err"></param>
        /// <param name="errMsg"></param>
        public static string BussinessValidationForGclqd(Stream qdStream, PackageInfo packInfo, string zbqdPath, string packPath, out bool err, out string errMsg)
        {
            // Checks a quantity-list stream on its own. Packages outside 公路养护, 公路, 通用 and
            // GeneralContracting, plus GeneralContracting ones flagged by bolGclqdVer, go to a
            // QdCheck class chosen by zyType and qdVersion. All others are checked against a
            // _qd.xml config with XMLBaseValidate and then CheckOtherForGCLQD on their specialty's
            // class. The stream is rewound first, so it must be seekable.
            qdStream.Seek(0, SeekOrigin.Begin);
            qdStream.Position = 0;


            // Set only for GeneralContracting when qdVersion is one of the values from
            // GetAllQdXSDVersion and the first key found with that value does not contain "Ver";
            // such packages take the QdCheck path.
            bool bolGclqdVer = false;
            //示范文本合同段2.0 公路养护、公路、通用、勘察监理实施的大于等于2.2-2023版本号的清单文件把工码校验规则替换，从QDCheckForNewSG.cs类进行处理 。
            if (packInfo.Xmlb == EnumClass.XmType.GeneralContracting)
            {
                Selrivik.EbidFile.Config.VerConfigGCZCB qdVer = new Config.VerConfigGCZCB();
                Dictionary<string, string> dictQd = qdVer.GetAllQdXSDVersion();
                if (dictQd.ContainsValue(packInfo.verInfo.qdVersion))
                {
                    if (!dictQd.First(c => c.Value == packInfo.verInfo.qdVersion).Key.Contains("Ver"))
                        bolGclqdVer = true;
                }
            }

            // Example: a 水利 package takes the first branch, a 公路 package the else branch, and a
            // GeneralContracting package the first branch only when bolGclqdVer is true.
            if (((packInfo.zyType != EnumClass.ZyType.公路养护 &&
                 packInfo.zyType != EnumClass.ZyType.公路 &&
                 packInfo.zyType != EnumClass.ZyType.通用 &&
                   packInfo.Xmlb != EnumClass.XmType.GeneralContracting) || bolGclqdVer))
            {
                QdCheck.QDCheckBase qdCheckBase = null;
                // 水利 packages and qdVersion Ver_1_0_2018 or Ver_1_1_2024_SL use the SL checkers,
                // Ver_1_1_2024_SL getting the newer one; other packages pick by exact qdVersion
                // and fall back to QDCheckBase.
                if (packInfo.zyType == EnumClass.ZyType.水利 || packInfo.verInfo.qdVersion == "Ver_1_0_2018" || packInfo.verInfo.qdVersion == "Ver_1_1_2024_SL")
                {
                    if (packInfo.verInfo.qdVersion == "Ver_1_1_2024_SL")
                        qdCheckBase = new QdCheck.QDCheckForNewSL();
                    else
                        qdCheckBase = new QdCheck.QDCheckForSL();
                }
                else
                {
                    if (packInfo.verInfo.qdVersion == "Ver_1_2_2023")
                        qdCheckBase = new QdCheck.QDCheckForNewSG();
                    else if (packInfo.verInfo.qdVersion == "Ver_2_0_2025")
                        qdCheckBase = new QdCheck.QDCheckForNewSG2025();
                    else
                        qdCheckBase = new QdCheck.QDCheckBase();

                }
                //水利、示范本文2.0合同段的清单文件需要校验图标才算通过
                if (!qdCheckBase.CheckZtbFile(qdStream, zbqdPath, packInfo.PackageType == WjType.CZB, packPath, out errMsg))
                {
                    // errMsg is the message CheckZtbFile produced, returned with "B002"; its third
                    // argument tells it whether the package is CZB.
                    err = false;
                    return "B002";
                }
                else
                {
                    errMsg = "";
                    err = true;
                    return "000";
                }
            }
            else
            {
                errMsg = "";
                // err starts false here and is set by the base validation below.
                err = false;

                StringBuilder sb = new StringBuilder();
                var assembly = Assembly.GetExecutingAssembly();
                // Suffix is "_qd.xml" by default and "_ty_qd.xml" for GeneralContracting with
                // Ver_1_1_2024; e.g. dataVersion X and fileVersion "1.1-2024" give
                // "...Config.GeneralContracting.X.1_1_2024_ty_qd.xml".
                var qdVersion = "_qd.xml";
                if (packInfo.Xmlb == EnumClass.XmType.GeneralContracting)
                {
                    if (packInfo.verInfo.qdVersion == "Ver_1_1_2024")
                        qdVersion = "_ty_qd.xml";
                }

                var configYfqdFile = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + qdVersion;
                Stream cfgYfqdStream = assembly.GetManifestResourceStream(configYfqdFile);
                ValidateData.ValidateConfig cfgYfqdData = null;
                try
                {
                    //获取清单的校验数据项
                    cfgYfqdData = (ValidateData.ValidateConfig)XmlHelper.LoadFromXml(cfgYfqdStream, typeof(ValidateData.ValidateConfig));
                }
                finally
                {
                    if (cfgYfqdStream != null) cfgYfqdStream.Close();
                }

                // Rewound again so the reader starts at the top whatever CheckZtbFile or earlier
                // code did with the position.
                qdStream.Seek(0, SeekOrigin.Begin);
                qdStream.Position = 0;
                using (XmlReader sjReader = XmlReader.Create(qdStream))
                {
                    List<XElement> allDataList = new List<XElement>();

                    XElement xRoot = XElement.Load(sjReader);
                    try
                    {
                        List<XElement> xDataItems = null;
                        string retCode = "";
                        //文件基础性、格式检查
                        retCode = XMLBaseValidate(xRoot, cfgYfqdData, packInfo.PackageType, out err, out errMsg, out xDataItems);
                        if (!err)
                            return retCode;
                        else if (xDataItems != null)
                            allDataList.AddRange(xDataItems);

                        // zyType is tested before Xmlb, so a GeneralContracting package whose
                        // zyType is 公路养护, 公路 or 通用 uses that specialty's class rather than
                        // CheckOtherBussinessGCZCB.
                        if (packInfo.zyType == EnumClass.ZyType.公路养护)
                        {
                            CheckOtherBussinessSgForGLYH checkBussiness = new CheckOtherBussinessSgForGLYH();
                            retCode = checkBussiness.CheckOtherForGCLQD(allDataList, cfgYfqdData, packInfo, zbqdPath, out err, out sb);
                        }
                        else if (packInfo.zyType == EnumClass.ZyType.公路)
                        {
                            CheckOtherBussinessSgForGL checkBussiness = new CheckOtherBussinessSgForGL();
                            retCode = checkBussiness.CheckOtherForGCLQD(allDataList, cfgYfqdData, packInfo, zbqdPath, out err, out sb);
                        }
                        else if (packInfo.zyType == EnumClass.ZyType.通用)
                        {
                            CheckOtherBussinessSgForTY checkBussiness = new CheckOtherBussinessSgForTY();
                            retCode = checkBussiness.CheckOtherForGCLQD(allDataList, cfgYfqdData, packInfo, zbqdPath, out err, out sb);
                        }
                        else if (packInfo.Xmlb == EnumClass.XmType.GeneralContracting)
                        {
                            CheckOtherBussinessGCZCB checkBussiness = new CheckOtherBussinessGCZCB();
                            retCode = checkBussiness.CheckOtherForGCLQD(allDataList, cfgYfqdData, packInfo, zbqdPath, out err, out sb);
                        }

                        // On failure the messages come from the content check's StringBuilder; on
                        // success errMsg keeps what the base validation wrote, which is empty when
                        // every rule passed.
                        if (!err)
                        {
                            errMsg = sb.ToString();
                            return retCode;
                        }
                        else
                        {
                            return retCode;
                        }
                    }
                    finally
                    {
                        xRoot.RemoveAll();
                        xRoot = null;
                    }
                }
            }
        }

        /// <summary>
        /// 通用的基础性校验
        /// </summary>
        public static string XMLBaseValidate(XElement xRoot, ValidateData.ValidateConfig validateConfig, WjType fileType, out bool err, out string errMsg, out List<XElement> allDataList, bool isPbbfwj = false)
        {
            // Checks the data items and tables of one XML root against a ValidateConfig and
            // returns each element it checked in allDataList. isPbbfwj sets where they live:
            // direct children of the root for the nested evaluation-method XML, children of 正文
            // otherwise. Items and tables are both checked before deciding, so errMsg lists
            // failures from both; the result is "000" when both pass, "B002" otherwise, and "B001"
            // with err false for a null root.
            allDataList = new List<XElement>();
            err = false;
            errMsg = "";
            if (xRoot == null)
                return "B001";

            List<XElement> xDataItems = null;
            if (isPbbfwj) //拟采用评标办法单独处理
            {
                xDataItems = xRoot.Elements("数据项子目").ToList();
            }
            else
                xDataItems = xRoot.Element("正文").Elements("数据项子目").ToList();
            allDataList.AddRange(xDataItems);
            StringBuilder sb = new StringBuilder();

            // The strings "2" for items and "1" for tables are passed through as dataType to
            // CheckHelper's message builders.
            bool errData = CheckData(validateConfig.DataList, validateConfig.EnumDataList, xDataItems, sb, "2");

            List<XElement> xTableItems = null;
            if (isPbbfwj) //拟采用评标办法单独处理
                xTableItems = xRoot.Elements("数据表子目").ToList();
            else
                xTableItems = xRoot.Element("正文").Elements("数据表子目").ToList();

            allDataList.AddRange(xTableItems);
            bool errTable = CheckTable(validateConfig.TableDataList, validateConfig.EnumDataList, xTableItems, sb, "1");

            // Example: items pass and a table fails, so err is false, errMsg holds the table
            // lines, and "B002" is returned.
            err = errData & errTable;
            errMsg = sb.ToString();
            if (!err)
                return "B002";
            return "000";
        }

        /// <summary>
        ///校验数据项
        /// </summary>
        public static bool CheckData(List<ValidateData.Data> checkList, List<ValidateData.EnumData> enumList, List<System.Xml.Linq.XElement> dataList, System.Text.StringBuilder errMsg, string dataType)
        {
            // Walks the config rules, not the document: for each configured code it gathers the
            // matching elements and checks presence, name, regex, date range and uniqueness. Each
            // failed rule appends a message and checking goes on with the next rule, so elements
            // whose codes are absent from the config are never checked. Returns false if any rule
            // failed.
            bool result = true;
            string checkValue = "";
            // Matches one character outside 0x00–0xFF; such characters become two asterisks, so a
            // length limit in a pattern counts them as two. Example: three CJK characters plus
            // "ab" become "******ab", eight characters long.
            string pattern = @"[^\x00-\xff]{1}";
            DateTime result2;
            // Lower bound for dates: a value that parses to anything earlier fails its rule.
            DateTime mindt = DateTime.Parse("1900-01-01");
            foreach (ValidateData.Data data in checkList)
            {
                List<XElement> xDatas = dataList.Where(p => p.Attribute("数据项代码").Value == data.Code).ToList();
                // A missing item fails even when it is not required; IsRequired and "empty" are
                // passed so the message builder can word it, and the rest of the rule is skipped.
                if (xDatas.Count == 0)
                {
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType, data.IsRequired, "empty"));
                    result = false;
                    continue;
                }


                // Names are compared after CheckHelper.ReplaceBrackets on both sides; the first
                // mismatch reports once and ends the name loop, but the regex checks below still
                // run.
                foreach (XElement xd in xDatas)
                {
                    //名称必须一致
                    if (CheckHelper.ReplaceBrackets(data.Name) != CheckHelper.ReplaceBrackets(xd.Attribute("数据项名称").Value))
                    {
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType, data.IsRequired, "mcbyz"));
                        result = false;
                        break;
                    }
                }

                //校验逻辑正则
                if (!string.IsNullOrEmpty(data.RegexPattern))
                {

                    foreach (XElement xd in xDatas)
                    {
                        checkValue = xd.Value; //需要校验的值

                        //非必填项，值为空，则不检查
                        if (string.IsNullOrEmpty(checkValue) && !data.IsRequired)
                            continue;

                        //当不是枚举，且不是固定内容时，将非单字节字符替换为特殊字符后再做正则校验
                        if (data.DataType == "string" && data.Code != "FT020006" && !data.IsEnum && !data.IsFixedContent && !string.IsNullOrEmpty(checkValue))
                        {
                            // Only non-empty string values that are not enums, not fixed content
                            // and not code FT020006 get this rewrite; all others are matched
                            // exactly as written.
                            checkValue = System.Text.RegularExpressions.Regex.Replace(checkValue, pattern, "**");
                            // Carriage returns, line feeds and tabs also become "**", so a pattern
                            // built on "." can match them, since "." does not match a newline by
                            // default.
                            checkValue = checkValue.Replace("\r", "**").Replace("\n", "**").Replace("\t", "**");
                        }

                        // The first failing element reports once and ends this item's loop, so
                        // later elements with the same code are not checked.
                        if (!CheckHelper.IsMatch(checkValue, data.RegexPattern))
                        {
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType));
                            result = false;
                            break;
                        }

                        // Three spellings of the date type are handled; a value that passed the
                        // regex but does not parse is not reported here, and only parsed dates
                        // before 1900-01-01 fail.
                        if (data.DataType == "datetime" || data.DataType == "date" || data.DataType == "dateTime")
                        {
                            // DateTime.TryParse follows the current culture's date formats.
                            if (DateTime.TryParse(xd.Value, out result2)) //只检验日期格式的有效性
                            {
                                if (result2 < mindt)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType) + " 日期或时间格式的需大于等于1900年");
                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Uniqueness means at most one element with this code: two elements with the same
                // code fail even when their values differ.
                if (data.IsUnique && xDatas.Count > 1)
                {
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType));
                    result = false;
                }

            }
            return result;
        }

        /// <summary>
        /// 表格数据检查
        /// </summary>
        /// <param name="checkList">校验list</param>
        /// <param name="enumList">枚举值list</param>
        /// <param name="dataList">数据List</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool CheckTable(List<ValidateData.TableData> checkList, List<ValidateData.EnumData> enumList, List<System.Xml.Linq.XElement> dataList, System.Text.StringBuilder errMsg, string dataType)
        {
            // For each configured table code, a required table that is missing or a unique table
            // that appears more than once is reported and its contents skipped. Otherwise each
            // matching table is name-checked and, when it has rows, its columns go through
            // CheckTableColumn. A table that is neither present nor required passes without a
            // message.
            bool result = true;
            //表所有的列
            List<XElement> columns;
            foreach (ValidateData.TableData data in checkList)
            {
                List<XElement> xDatas = dataList.Where(p => p.Attribute("数据表代码").Value == data.Code).ToList();
                //验证必须有该表
                if (data.IsRequired && xDatas.Count == 0)
                {
                    errMsg.AppendLine(CheckHelper.GetCheckTableDataInfo(data));
                    result = false;
                    continue;
                }
                //验证该表是否唯一
                else if (data.IsUnique && xDatas.Count > 1)
                {
                    errMsg.AppendLine(CheckHelper.GetCheckTableDataInfo(data));
                    result = false;
                    continue;
                }
                else
                {
                    //表校验
                    foreach (XElement xd in xDatas)
                    {
                        // A name mismatch stops checking this code's remaining tables, including
                        // their columns.
                        if (CheckHelper.ReplaceBrackets(data.Name) != CheckHelper.ReplaceBrackets(xd.Attribute("数据表名称").Value))
                        {
                            errMsg.AppendLine(CheckHelper.GetCheckTableDataInfo(data, data.IsRequired, "mcbyz"));
                            result = false;
                            break;
                        }
                        columns = xd.Elements("数据行子目").ToList();
                        if (columns.Count == 0)//如果不存在数据行项则跳过列校验
                            continue;
                        //列校验
                        if (!CheckTableColumn(data.columnData, enumList, xd, errMsg, dataType))
                            result = false;
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// 表列校验
        /// </summary>
        /// <param name="checkList">列校验list</param>
        /// <param name="enumList">枚举值list</param>
        /// <param name="dataTable">数据表Element</param>
        /// <param name="errMsg"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private static bool CheckTableColumn(List<ValidateData.Data> checkList, List<ValidateData.EnumData> enumList, XElement dataTable, System.Text.StringBuilder errMsg, string dataType)
        {
            // For each configured column rule, checks every row of one table: the column is
            // present in each row, required cells are not empty, the column name matches, values
            // fit the regex and date limit, and unique columns have no repeats. A name or regex
            // failure ends that rule's cell loop, but by then the presence check has already
            // covered every row.
            bool result = true;
            string pattern = @"[^\x00-\xff]{1}";
            string checkValue = "";

            DateTime result2;
            DateTime mindt = DateTime.Parse("1900-01-01");
            //数据行
            List<System.Xml.Linq.XElement> rows;
            //列对应的值
            List<System.Xml.Linq.XElement> columns, rowColumns;
            List<GroupCount<string, int>> vals;
            foreach (ValidateData.Data data in checkList)
            {
                // Rows are re-read for each rule; a row without the column adds its own message,
                // so three such rows give three lines.
                rows = dataTable.Elements("数据行子目").ToList();
                //验证每行都有该列，必填列不能为空
                foreach (XElement row in rows)
                {
                    rowColumns = row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == data.Code).ToList();
                    if (rowColumns.Count == 0)
                    {
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType, data.IsRequired, "empty"));
                        result = false;
                    }
                    else if (data.IsRequired && rowColumns.Count(c => string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        // A required column with any empty cell in this row is reported once for
                        // the row.
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType));
                        result = false;
                    }
                }

                // All cells with this code across all rows, in document order, used for the name,
                // value and uniqueness checks below.
                columns = dataTable.Elements("数据行子目").Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == data.Code).ToList();
                foreach (XElement xd in columns)
                {
                    //名称必须一致
                    if (data.Name == "年")
                    {
                        // For the rule named 年 the column name only has to be non-empty and end
                        // with that text, so a prefixed name such as X年 passes.
                        if (string.IsNullOrEmpty(xd.Attribute("数据列名称").Value) ||
                            !xd.Attribute("数据列名称").Value.EndsWith(data.Name))
                        {
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType, data.IsRequired,
                                "mcbyz"));
                            result = false;
                            break;
                        }
                    }
                    else
                    {
                        if (CheckHelper.ReplaceBrackets(xd.Attribute("数据列名称").Value) != CheckHelper.ReplaceBrackets(data.Name))
                        {
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType, data.IsRequired, "mcbyz"));
                            result = false;
                            break;
                        }
                    }

                    //校验逻辑正则
                    if (!string.IsNullOrEmpty(data.RegexPattern))
                    {
                        // An empty cell in a non-required column moves on to the next cell, not
                        // the next rule.
                        checkValue = xd.Value;//需要校验的值

                        //非必填项，值为空，则不检查
                        if (string.IsNullOrEmpty(checkValue) && !data.IsRequired)
                            continue;
                        //当不是枚举，且不是固定内容时，将非单字节字符替换为特殊字符后再做正则校验
                        if (data.DataType == "string" && !data.IsEnum && !data.IsFixedContent && !string.IsNullOrEmpty(checkValue))
                        {
                            // Same byte-length rewrite as in CheckData, without the FT020006
                            // exception.
                            checkValue = System.Text.RegularExpressions.Regex.Replace(checkValue, pattern, "**");
                            checkValue = checkValue.Replace("\r", "**").Replace("\n", "**").Replace("\t", "**");
                        }

                        if (!CheckHelper.IsMatch(checkValue, data.RegexPattern))
                        {
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType));
                            result = false;
                            break;
                        }

                        if (data.DataType == "datetime" || data.DataType == "date" || data.DataType == "dateTime")
                        {
                            if (DateTime.TryParse(xd.Value, out result2)) //只检验日期格式的有效性
                            {
                                if (result2 < mindt)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType) + " 日期或时间格式的需大于等于1900年");
                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                }


                //列中各个值必须不一致
                if (data.IsUnique)
                {
                    // Groups cells by exact text and keeps groups seen more than once; example:
                    // cells A, B, A give one group with Num 2, and the rule fails with a single
                    // message however many values repeat.
                    vals = columns.GroupBy(u => u.Value).Select(g => new GroupCount<string, int>(g.Key, g.Count()))//根据相同的Value值进行分类
                        .Where(p => p.Num > 1).ToList();
                    if (vals.Count > 0)
                    {
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, enumList, dataType));
                        result = false;
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// 校验基础性，包括基础性和简单性检验
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="err"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static string ValidateBaseXML(Stream stream, out bool err, out string errMsg)
        {
            // Reads the stream with XmlTextReader node by node and builds XMLDataItem,
            // XMLDataTable and XMLDataRow objects for the items, tables, rows and columns it
            // meets, so XML that is not well formed throws during reading. On every path that does
            // not throw it returns an empty string, with err false and errMsg empty.
            err = false;
            errMsg = "";
            XMLDataItem dataItem = null;
            XMLDataTable dataTable = null;
            XMLDataRow dataRow = null;

            string dataItemName = "数据项子目";
            string dataTableName = "数据表子目";
            string dataRowName = "数据行子目";
            string colName = "数据列子目";

            // The reader walks the file in a stream without building a tree. The resolver is
            // cleared for the same reason as in XsdValidation.
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            try
            {
                // Puts the reader back to its initial read state before the first Read.
                reader.ResetState();
                while (reader.Read()) //循环读取
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Attributes are read before ReadElementString because that call moves
                            // the reader past the element; an empty element has no content, so its
                            // value is set to an empty string.
                            if (reader.LocalName == dataItemName)
                            {
                                dataItem = new XMLDataItem();
                                if (reader.HasAttributes)
                                {
                                    dataItem.chapIdx = reader.GetAttribute("章节序号");
                                    dataItem.code = reader.GetAttribute("数据项代码");
                                    dataItem.name = reader.GetAttribute("数据项名称");
                                }

                                if (reader.IsEmptyElement)
                                    dataItem.value = "";
                                else
                                    dataItem.value = reader.ReadElementString();
                                dataItem = null;
                            }

                            if (reader.LocalName == dataTableName)
                            {
                                // A table opens a new XMLDataTable; rows are attached only while
                                // one is open, and the EndElement case closes it.
                                dataTable = new XMLDataTable();
                                dataTable.dataRow = new List<XMLDataRow>();
                                if (reader.HasAttributes)
                                {
                                    dataTable.chapIdx = reader.GetAttribute("章节序号");
                                    dataTable.code = reader.GetAttribute("数据表代码");
                                    dataTable.name = reader.GetAttribute("数据表名称");
                                }
                            }

                            // Rows outside an open table are ignored; each row is added to the
                            // table before its attributes are read.
                            if (reader.LocalName == dataRowName && dataTable != null)
                            {
                                dataRow = new XMLDataRow();
                                dataRow.colIdxs = new List<string>();
                                dataRow.colCodes = new List<string>();
                                dataRow.colNames = new List<string>();
                                dataRow.colValues = new List<string>();
                                dataTable.dataRow.Add(dataRow);

                                if (reader.HasAttributes)
                                {
                                    dataRow.idx = reader.GetAttribute("行排序号");
                                    dataRow.code = reader.GetAttribute("结构编码");
                                }
                            }

                            // Column data goes into four parallel lists, so the same index in
                            // colIdxs, colCodes, colNames and colValues describes one column.
                            if (reader.LocalName == colName && dataTable != null && dataRow != null)
                            {
                                if (reader.HasAttributes)
                                {
                                    dataRow.colIdxs.Add(reader.GetAttribute("列排序号"));
                                    dataRow.colCodes.Add(reader.GetAttribute("数据列代码"));
                                    dataRow.colNames.Add(reader.GetAttribute("数据列名称"));
                                }

                                if (reader.IsEmptyElement)
                                    dataRow.colValues.Add("");
                                else
                                    dataRow.colValues.Add(reader.ReadElementString());
                            }
                            break;
                        // Node types other than elements and end elements are read past without
                        // any action.
                        case XmlNodeType.Text:
                            break;
                        case XmlNodeType.CDATA:
                            break;
                        case XmlNodeType.ProcessingInstruction:
                            break;
                        case XmlNodeType.Comment:
                            break;
                        case XmlNodeType.XmlDeclaration:
                            break;
                        case XmlNodeType.Document:
                            break;
                        case XmlNodeType.DocumentType:
                            break;
                        case XmlNodeType.EntityReference:
                            break;
                        case XmlNodeType.Whitespace:
                            break;
                        case XmlNodeType.EndElement:
                            // Closing a row or table clears the current reference, so rows or
                            // columns that follow are not attached to it.
                            if (reader.LocalName == dataRowName && dataTable != null)
                            {
                                dataRow = null;
                            }

                            if (reader.LocalName == dataTableName)
                            {
                                dataTable = null;
                            }

                            break;
                    }
                }
            }
            finally
            {
                reader.Close();
            }

            return "";
        }
    }
}
