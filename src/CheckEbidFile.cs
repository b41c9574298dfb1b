/*
 * Validates, unpacks and repacks electronic 招标/投标 package files, which are zip archives whose
 * extension (such as .CTB or .FZB) selects both the project category Xmlb and the package kind
 * PackageType. Initialize records the package and derives those two values. FileVerify or
 * FileUnPack then unzip the package under the temp root and run the version, schema,
 * bill-of-quantities and business checks, reporting a code such as 000 or B005 together with
 * ErrMsg, LogMsg and the JSON file list LstDoc. A successful FileUnPack keeps the extracted tree
 * and a hash snapshot that FilePack compares with the edited tree before it zips a _Sign package
 * and publishes its name and hash. CheckQdwj checks a standalone bill XML without touching the
 * Initialize state, and the remaining members cover COM object-safety answers, file dialogs, a
 * JSON folder tree and an XSLT-to-HTML view.
 */
namespace Selrivik.EbidFile
{
    using Selrivik.EbidFile.Config;
    using Selrivik.EbidFile.Helper;
    using Selrivik.EbidFile.QdCheck;
    using Selrivik.EbidFile.ValidateData;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.XPath;
    using System.Xml.Xsl;

    /// <summary>
    /// 检验电子文件类
    /// 用于分包电子投标文件
    /// </summary>
    [Guid("6cee29a6-37ec-4075-acd3-271f4b401cc2")]
    public class CheckEbidFile : ICheckEbidFile, IObjectSafety
    {
        /// <summary>
        /// Interface IDs in braced upper-case form, which is exactly what
        /// riid.ToString("B").ToUpperInvariant() produces, so a plain string switch can match them.
        /// The first two form the dispatch group and the last three the persistence group in both
        /// object-safety methods.
        /// </summary>
        private const string _IID_IDispatch = "{00020400-0000-0000-C000-000000000046}";
        private const string _IID_IDispatchEx = "{A6EF9860-C720-11D0-9337-00A0C90DCAA9}";
        private const string _IID_IPersistStorage = "{0000010A-0000-0000-C000-000000000046}";
        private const string _IID_IPersistStream = "{00000109-0000-0000-C000-000000000046}";
        private const string _IID_IPersistPropertyBag = "{37D84F60-42CB-11CE-8135-00AA004BB851}";

        /// <summary>
        /// Option bits of the object-safety masks. GetInterfaceSafetyOptions reports both bits as
        /// supported and enables at most one of them for any interface.
        /// </summary>
        private const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        private const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;
        /// <summary>
        /// HRESULTs returned by the two object-safety methods: S_OK on an accepted IID, E_FAIL when
        /// a recognised IID gets an option set it does not accept, and E_NOINTERFACE for every
        /// other IID.
        /// </summary>
        private const int S_OK = 0;
        private const int E_FAIL = unchecked((int)0x80004005);
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

        /// <summary>
        /// State of the package named by the latest Initialize call. FileValidation fills its ID,
        /// version info, file list and hash. FilePack reads its name, type, zyType, TbwjlType and
        /// verInfo, so Initialize and a successful FileUnPack must come before FilePack. CheckQdwj
        /// declares a local of the same name and leaves this field untouched.
        /// </summary>
        PackageInfo packInfo;
        /// <summary>
        /// Both flags start true and are only read in this class. Each decides whether its option
        /// bit is reported as enabled and whether SetInterfaceSafetyOptions may return S_OK for its
        /// interface group.
        /// </summary>
        private bool _fSafeForScripting = true;
        private bool _fSafeForInitializing = true;
        /// <summary>
        /// Last exception caught by a public operation. Initialize, FileValidation and FilePack
        /// clear it at their start, and every catch overwrites it, including the catches around
        /// temp-folder deletion that do not change the returned code.
        /// </summary>
        private System.Exception _exception;
        /// <summary>
        /// Root working folder set by Initialize. Extraction goes to
        /// &lt;_tempPath&gt;\&lt;PackageID&gt;\&lt;package name without extension&gt;. The 招标 copy
        /// (zbwj) and the PbbfXsdValidation XML sit under &lt;_tempPath&gt;\&lt;PackageID&gt;.
        /// FilePack assembles its output in &lt;_tempPath&gt;\&lt;new GUID&gt;.
        /// </summary>
        private string _tempPath;
        /// <summary>
        /// Snapshot of every file extracted by the last FileValidation, with SHA-1 hash and file
        /// type, tagged with the same PackageID. FilePack refuses to pack unless it exists and its
        /// PackageID equals the one in lstDoc. It then compares the snapshot with the current tree
        /// to find removed, added or altered files. Every FileValidation resets it to null first.
        /// </summary>
        private PackageInfo _jyPackInfo;
        /// <summary>
        /// 组件接口状态设置
        /// </summary>
        /// <param name="riid"></param>
        /// <param name="pdwSupportedOptions"></param>
        /// <param name="pdwEnabledOptions"></param>
        /// <returns></returns>
        public int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            // The E_FAIL start value is always replaced by one of the switch branches, so the
            // result is S_OK for the five known IIDs and E_NOINTERFACE for everything else.
            int retVal = E_FAIL;
            // Guid.ToString gives lower-case hex, so the upper-casing is what lets, for example,
            // {00020400-0000-0000-c000-000000000046} match the IDispatch constant.
            string iid = riid.ToString("B").ToUpperInvariant();
            // Supported options are written before the switch, so the caller receives both bits
            // even for an unknown IID that ends with E_NOINTERFACE.
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;

            switch (iid)
            {
                case _IID_IDispatch:
                case _IID_IDispatchEx:
                    retVal = S_OK;
                    // The enabled mask is cleared and then set to the untrusted-caller bit only
                    // when _fSafeForScripting is true. For the dispatch interfaces the data bit is
                    // never reported as enabled.
                    pdwEnabledOptions = 0;
                    if (_fSafeForScripting == true)
                        pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER;
                    break;
                case _IID_IPersistStorage:
                case _IID_IPersistStream:
                case _IID_IPersistPropertyBag:
                    retVal = S_OK;
                    // Same pattern for the persistence interfaces, with the untrusted-data bit
                    // gated by _fSafeForInitializing. The caller bit is not reported here.
                    pdwEnabledOptions = 0;
                    if (_fSafeForInitializing == true)
                        pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_DATA;
                    break;
                default:
                    // On this path pdwEnabledOptions keeps whatever value the caller passed in.
                    retVal = E_NOINTERFACE;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Nothing is stored by this method, so a later GetInterfaceSafetyOptions answer does not
        /// change. A request succeeds only when the bits selected by dwOptionSetMask are exactly
        /// the one bit of that interface group and the matching field is true. Example for
        /// IDispatch: mask 1 with enabled 3 gives 3 &amp; 1 = 1, which yields S_OK. Mask 3 with
        /// enabled 3 gives 3, which is not 1, so E_FAIL.
        /// </summary>
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            int retVal = E_FAIL;

            switch (riid.ToString("B").ToUpperInvariant())
            {
                case _IID_IDispatch:
                case _IID_IDispatchEx:
                    if (((dwEnabledOptions & dwOptionSetMask) == INTERFACESAFE_FOR_UNTRUSTED_CALLER) && (_fSafeForScripting == true))
                        retVal = S_OK;
                    break;
                case _IID_IPersistStorage:
                case _IID_IPersistStream:
                case _IID_IPersistPropertyBag:
                    // For the persistence IIDs the masked value must be exactly 2. Mask 2 with
                    // enabled 2 passes, but mask 3 with enabled 3 gives 3 and returns E_FAIL.
                    if (((dwEnabledOptions & dwOptionSetMask) == INTERFACESAFE_FOR_UNTRUSTED_DATA) && (_fSafeForInitializing == true))
                        retVal = S_OK;
                    break;
                default:
                    retVal = E_NOINTERFACE;
                    break;
            }

            return retVal;
        }
        #region 属性
        /// <summary>
        /// 输出电子文件包名
        /// </summary>
        public string SignPackageName { get; private set; }
        /// <summary>
        /// 包中的文件
        /// </summary>
        public string LstDoc { get; private set; }
        /// <summary>
        /// 签章文件名
        /// </summary>
        public string LstSigner { get; private set; }
        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrMsg { get; private set; }
        /// <summary>
        /// 日志消息
        /// </summary>
        public string LogMsg { get; private set; }

        /// <summary>
        /// 版本信息
        /// </summary>
        public string Version
        {
            // Evaluated on every read from the assembly that contains this class, and formatted by
            // Version.ToString.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        /// <summary>
        /// 输出电子文件包的hash值
        /// </summary>
        public string SignPackageHash { get; private set; }
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="packageName">包文件路径</param>
        /// <param name="packageType">包类型，0-监理招标;1-监理投标;2-施工招标;3-施工投标</param>
        /// <param name="tempDir">缓存目录</param>
        public void Initialize(string packageName, int packageType, string tempDir)
        {
            // Any exception in this block is logged and swallowed. Initialize therefore gives no
            // result, and a failure shows up only as default PackageType and Xmlb in later calls.
            try
            {
                LogHelper.WriteLog("初始化开始：" + (packageName == null ? "" : packageName));
                _exception = null;
                _tempPath = tempDir;
                // A fresh PackageInfo drops the previous PackageID, version info and file lists,
                // so the next FileValidation generates a new ID and temp folder. _jyPackInfo is
                // not reset here; FileValidation resets it.
                packInfo = new PackageInfo();
                packInfo.PackageName = packageName;
                if (!string.IsNullOrEmpty(packInfo.PackageName))
                {
                    // Type and category come only from the extension, compared lower-cased. For
                    // example D:\in\bid.CTB gives WjType.CTB with XmType.Construction, and .FZB
                    // gives WjType.FZB with XmType.Supervision. An extension not listed leaves
                    // PackageType and Xmlb at their default values.
                    switch (Path.GetExtension(packInfo.PackageName).ToLower())
                    {
                        case ".fzb":
                            packInfo.PackageType = WjType.FZB;
                            packInfo.Xmlb = EnumClass.XmType.Supervision;
                            break;
                        case ".ftb":
                            packInfo.PackageType = WjType.FTB;
                            packInfo.Xmlb = EnumClass.XmType.Supervision;
                            break;
                        case ".czb":
                            packInfo.PackageType = WjType.CZB;
                            packInfo.Xmlb = EnumClass.XmType.Construction;
                            break;
                        case ".ctb":
                            packInfo.PackageType = WjType.CTB;
                            packInfo.Xmlb = EnumClass.XmType.Construction;
                            break;
                        case ".czy":
                            packInfo.PackageType = WjType.CZY;
                            packInfo.Xmlb = EnumClass.XmType.Construction;
                            break;
                        case ".cys":
                            packInfo.PackageType = WjType.CYS;
                            packInfo.Xmlb = EnumClass.XmType.Construction;
                            break;
                        case ".azb":
                            packInfo.PackageType = WjType.AZB;
                            packInfo.Xmlb = EnumClass.XmType.Survey;
                            break;
                        case ".atb":
                            packInfo.PackageType = WjType.ATB;
                            packInfo.Xmlb = EnumClass.XmType.Survey;
                            break;
                        case ".bzb":
                            packInfo.PackageType = WjType.BZB;
                            packInfo.Xmlb = EnumClass.XmType.Design;
                            break;
                        case ".btb":
                            packInfo.PackageType = WjType.BTB;
                            packInfo.Xmlb = EnumClass.XmType.Design;
                            break;
                        case ".uzb":
                            packInfo.PackageType = WjType.UZB;
                            packInfo.Xmlb = EnumClass.XmType.SurveyDesign;
                            break;
                        case ".utb":
                            packInfo.PackageType = WjType.UTB;
                            packInfo.Xmlb = EnumClass.XmType.SurveyDesign;
                            break;
                        case ".rzb":
                            packInfo.PackageType = WjType.RZB;
                            packInfo.Xmlb = EnumClass.XmType.EquipmentMaterial;
                            break;
                        case ".rtb":
                            packInfo.PackageType = WjType.RTB;
                            packInfo.Xmlb = EnumClass.XmType.EquipmentMaterial;
                            break;
                        case ".qzb":
                            packInfo.PackageType = WjType.QZB;
                            packInfo.Xmlb = EnumClass.XmType.GeneralContracting;
                            break;
                        case ".qtb":
                            packInfo.PackageType = WjType.QTB;
                            packInfo.Xmlb = EnumClass.XmType.GeneralContracting;
                            break;
                        case ".qzy":
                            packInfo.PackageType = WjType.QZY;
                            packInfo.Xmlb = EnumClass.XmType.GeneralContracting;
                            break;
                        case ".qys":
                            packInfo.PackageType = WjType.QYS;
                            packInfo.Xmlb = EnumClass.XmType.GeneralContracting;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("初始化异常，信息：" + ex.Message);
            }
            LogHelper.WriteLog("初始化结束：" + (packageName == null ? "" : packageName));
        }
        /// <summary>
        /// 获取文件的hash值
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public string GetFileHashByPath(string filePath)
        {
            // Returns the text from FileHelper.SHA1File for an existing file. A missing path, null
            // or empty string gives an empty string, because File.Exists returns false for all of
            // them.
            if (File.Exists(filePath))
                return FileHelper.SHA1File(filePath);
            return "";
        }
        /// <summary>
        /// 文件格式校验
        /// </summary>
        public string FileVerify()
        {
            // Check mode skips both package size limits and the PDF size check, and passes isCheck
            // on to the version and schema checks. Its outer finally always deletes
            // <_tempPath>\<PackageID>, so it leaves nothing that FilePack could use.
            return FileValidation(true);
        }
        /// <summary>
        /// 文件校验
        /// </summary>
        /// <param name="isCheck">指示方法是用于检验，还是拆包，true:检验;false:拆包</param>
        /// <param name="crZbwjPath">对应的招标文件路径，在监理投标施工投标时存在</param>
        /// <returns></returns>
        private string FileValidation(bool isCheck, string crZbwjPath = "")
        {
            // Outputs and the unpack snapshot are cleared first, so after an early return no
            // LstDoc, LstSigner or snapshot from a previous run remains. ErrMsg and LogMsg then
            // describe this run only.
            _exception = null;
            //初始化返回值
            SignPackageName = null;
            LstDoc = null;
            LstSigner = null;
            ErrMsg = null;
            LogMsg = null;
            SignPackageHash = null;
            _jyPackInfo = null;

            // The ID is created once per Initialize and reused afterwards. Repeated checks of the
            // same package therefore extract into the same folder, and FilePack later finds that
            // folder through the PackageID carried in LstDoc.
            if (string.IsNullOrEmpty(packInfo.PackageID))
                packInfo.PackageID = Guid.NewGuid().ToString();
            // Example: with _tempPath C:\t, PackageID g and package D:\in\bid.CTB, the archive is
            // extracted to C:\t\g\bid.
            string tempDir = _tempPath + "\\" + packInfo.PackageID + "\\" + Path.GetFileNameWithoutExtension(packInfo.PackageName);
            // errCode is also the stage status. Each stage's finally records IsPass as errCode ==
            // "000". The outer finally derives resultData.Result and the temp cleanup from the
            // final value.
            string errCode = "000";//电子文件自定义异常代码 000-校验成功
            // Collects one ProcessInfo per stage reached. The outer finally serialises it into
            // LogMsg; the method returns only the code.
            ResultData resultData = new ResultData();
            resultData.Result = true;
            resultData.ProcessList = new List<ProcessInfo>();
            // The main data XML stream and the bill stream are opened in the format stage and
            // shared by all later stages, each of which rewinds them before reading. They are
            // closed in the stage catches, in the business-stage finally and again in the outer
            // finally.
            Stream xmlstream = null;
            Stream qdstream = null;
            string errMsg = "";
            packInfo.verInfo = new VerInfo();
            string packTypeName = "";//包类型名称
            string zbwjPath = "";//对应的招标文件路径
            // Measured only in the unpack size branch. In check mode it stays 0, and check mode
            // also skips the tender limit that reads it.
            long packsize = 0;//投标包大小
            // When true, this raises the tender size limit to 100 MB and is passed to
            // CheckHelper.CheckPDFSize.
            bool isSpecialWj = false;//是否为特殊文件（补正文件，澄清文件）
            try
            {
                FileInfo packfileinfo = null;
                List<FileInfo> fileinfos = null;
                VerConfig verConfig = null;
                // Each category picks its VerConfig subclass and a display name used in messages
                // and stage names. For the 投标 kinds the branch also resolves zbwjPath, the
                // matching 招标 package. That path comes from crZbwjPath, which must exist or B012
                // is returned, or else from a file dialog, where cancelling also gives B012.
                if (packInfo.Xmlb == EnumClass.XmType.Supervision)
                {
                    // Supervision asks for no 招标 file here. FTB asks for it later, and only once
                    // the data version is known.
                    packTypeName = packInfo.PackageType == WjType.FZB ? "监理电子招标" : "监理电子投标";
                    verConfig = new VerConfigJl();
                }
                else if (packInfo.Xmlb == EnumClass.XmType.Construction)
                {
                    if (packInfo.PackageType == WjType.CZB)
                        packTypeName = "施工电子招标";
                    else if (packInfo.PackageType == WjType.CTB)
                    {
                        packTypeName = "施工电子投标";
                        if (string.IsNullOrEmpty(crZbwjPath))
                        {
                            // An empty crZbwjPath, as always passed by FileVerify, makes this
                            // interactive: a message box and then an OpenFileDialog filtered to
                            // *.CZB. A cancelled dialog leaves FileName empty, which gives B012.
                            MessageBox.Show("请选择投标文件对应的招标文件");
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Title = "请选择投标文件对应的招标文件";
                            dlg.Filter = "施工电子招标文件|*.CZB";
                            dlg.Multiselect = false;
                            dlg.ShowDialog();
                            zbwjPath = dlg.FileName;
                            if (string.IsNullOrEmpty(zbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "未选择施工招标电子文件";
                                // Returning here still runs the outer finally. It writes B012 into
                                // LogMsg, deletes the ID folder and logs the attempt. No stage
                                // ProcessInfo is added because no stage has started.
                                return errCode;
                            }
                        }
                        else
                        {
                            if (!File.Exists(crZbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "招标文件不存在，路径：" + crZbwjPath;
                                return errCode;
                            }
                            zbwjPath = crZbwjPath;
                        }
                    }
                    else if (packInfo.PackageType == WjType.CZY)
                        packTypeName = "施工电子资格预审";
                    else if (packInfo.PackageType == WjType.CYS)
                        packTypeName = "施工电子资格预审申请";
                    // VerConfigSg serves all four construction kinds. CZY and CYS need no 招标 file,
                    // and CZB sets only its name.
                    verConfig = new VerConfigSg();

                }
                else if (packInfo.Xmlb == EnumClass.XmType.Survey)
                {
                    //文件包类型检查
                    if (packInfo.PackageType == WjType.AZB)
                        packTypeName = "勘察电子招标";
                    else if (packInfo.PackageType == WjType.ATB)
                    {
                        // Survey, design, survey-design, equipment-material and
                        // general-contracting follow the construction pattern. Each has its own
                        // dialog filter, message text and VerConfig subclass; only the 投标 kind of
                        // each needs the 招标 file.
                        packTypeName = "勘察电子投标";
                        if (string.IsNullOrEmpty(crZbwjPath))
                        {
                            MessageBox.Show("请选择投标文件对应的招标文件");
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Title = "请选择投标文件对应的招标文件";
                            dlg.Filter = "勘察电子招标文件|*.AZB";
                            dlg.Multiselect = false;
                            dlg.ShowDialog();
                            zbwjPath = dlg.FileName;
                            if (string.IsNullOrEmpty(zbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "未选择勘察招标电子文件";
                                return errCode;
                            }
                        }
                        else
                        {
                            if (!File.Exists(crZbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "招标文件不存在，路径：" + crZbwjPath;
                                return errCode;
                            }
                            zbwjPath = crZbwjPath;
                        }
                    }
                    verConfig = new VerConfigKc();
                }
                else if (packInfo.Xmlb == EnumClass.XmType.Design)
                {
                    //文件包类型检查
                    if (packInfo.PackageType == WjType.BZB)
                        packTypeName = "设计电子招标";
                    else if (packInfo.PackageType == WjType.BTB)
                    {
                        packTypeName = "设计电子投标";
                        if (string.IsNullOrEmpty(crZbwjPath))
                        {
                            MessageBox.Show("请选择投标文件对应的招标文件");
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Title = "请选择投标文件对应的招标文件";
                            dlg.Filter = "设计电子招标文件|*.BZB";
                            dlg.Multiselect = false;
                            dlg.ShowDialog();
                            zbwjPath = dlg.FileName;
                            if (string.IsNullOrEmpty(zbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "未选择设计招标电子文件";
                                return errCode;
                            }
                        }
                        else
                        {
                            if (!File.Exists(crZbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "招标文件不存在，路径：" + crZbwjPath;
                                return errCode;
                            }
                            zbwjPath = crZbwjPath;
                        }
                    }
                    verConfig = new VerConfigSj();
                }
                else if (packInfo.Xmlb == EnumClass.XmType.SurveyDesign)
                {
                    //文件包类型检查
                    if (packInfo.PackageType == WjType.UZB)
                        packTypeName = "勘察设计合并电子招标";
                    else if (packInfo.PackageType == WjType.UTB)
                    {
                        packTypeName = "勘察设计合并电子投标";
                        if (string.IsNullOrEmpty(crZbwjPath))
                        {
                            MessageBox.Show("请选择投标文件对应的招标文件");
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Title = "请选择投标文件对应的招标文件";
                            dlg.Filter = "勘察设计合并电子招标文件|*.UZB";
                            dlg.Multiselect = false;
                            dlg.ShowDialog();
                            zbwjPath = dlg.FileName;
                            if (string.IsNullOrEmpty(zbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "未选择勘察设计合并招标电子文件";
                                return errCode;
                            }
                        }
                        else
                        {
                            if (!File.Exists(crZbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "招标文件不存在，路径：" + crZbwjPath;
                                return errCode;
                            }
                            zbwjPath = crZbwjPath;
                        }
                    }
                    verConfig = new VerConfigKcsj();
                }
                else if (packInfo.Xmlb == EnumClass.XmType.EquipmentMaterial)
                {
                    //文件包类型检查
                    if (packInfo.PackageType == WjType.RZB)
                        packTypeName = "材料设备电子招标";
                    else if (packInfo.PackageType == WjType.RTB)
                    {
                        packTypeName = "材料设备电子投标";
                        if (string.IsNullOrEmpty(crZbwjPath))
                        {
                            MessageBox.Show("请选择投标文件对应的招标文件");
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Title = "请选择投标文件对应的招标文件";
                            dlg.Filter = "材料设备电子招标文件|*.RZB";
                            dlg.Multiselect = false;
                            dlg.ShowDialog();
                            zbwjPath = dlg.FileName;
                            if (string.IsNullOrEmpty(zbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "未选择材料设备招标电子文件";
                                return errCode;
                            }
                        }
                        else
                        {
                            if (!File.Exists(crZbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "招标文件不存在，路径：" + crZbwjPath;
                                return errCode;
                            }
                            zbwjPath = crZbwjPath;
                        }
                    }
                    verConfig = new VerConfigCLSB();
                }
                else if (packInfo.Xmlb == EnumClass.XmType.GeneralContracting)
                {
                    //文件包类型检查
                    if (packInfo.PackageType == WjType.QZB)
                        packTypeName = "工程总承包电子招标";
                    else if (packInfo.PackageType == WjType.QTB)
                    {
                        packTypeName = "工程总承包电子投标";
                        if (string.IsNullOrEmpty(crZbwjPath))
                        {
                            MessageBox.Show("请选择投标文件对应的招标文件");
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Title = "请选择投标文件对应的招标文件";
                            dlg.Filter = "工程总承包电子招标文件|*.QZB";
                            dlg.Multiselect = false;
                            dlg.ShowDialog();
                            zbwjPath = dlg.FileName;
                            if (string.IsNullOrEmpty(zbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "未选择工程总承包招标电子文件";
                                return errCode;
                            }
                        }
                        else
                        {
                            if (!File.Exists(crZbwjPath))
                            {
                                errCode = "B012";
                                ErrMsg = "招标文件不存在，路径：" + crZbwjPath;
                                return errCode;
                            }
                            zbwjPath = crZbwjPath;
                        }
                    }
                    else if (packInfo.PackageType == WjType.QZY)
                        packTypeName = "工程总承包电子资格预审";
                    else if (packInfo.PackageType == WjType.QYS)
                        packTypeName = "工程总承包电子资格预审申请";
                    verConfig = new VerConfigGCZCB();
                }
                //正式开始
                try
                {

                    //文件是否存在检查
                    if (!File.Exists(packInfo.PackageName))
                    {
                        // A missing package file fails the format stage with B004 before anything
                        // is extracted.
                        errCode = "B004";
                        ErrMsg = "包文件不存在";
                        return errCode;
                    }

                    //文件包大小检查
                    if (!isCheck && (packInfo.Xmlb == EnumClass.XmType.Supervision || packInfo.Xmlb == EnumClass.XmType.Survey || packInfo.Xmlb == EnumClass.XmType.Design || packInfo.Xmlb == EnumClass.XmType.SurveyDesign || packInfo.Xmlb == EnumClass.XmType.EquipmentMaterial || packInfo.Xmlb == EnumClass.XmType.GeneralContracting || packInfo.Xmlb == EnumClass.XmType.Construction))
                    {
                        // Unpack mode caps every listed category at 1024 * 1024 * 200 =
                        // 209,715,200 bytes. A file of exactly that size passes because the test
                        // is strictly greater than. The length is kept in packsize for the tender
                        // limit further down.
                        FileInfo fileinfobao = new FileInfo(packInfo.PackageName);
                        if (fileinfobao.Length > 1024 * 1024 * 200)//大于200M
                        {
                            errCode = "B013";
                            ErrMsg = packTypeName + "文件大小不能超过200M";
                            return errCode;
                        }
                        packsize = fileinfobao.Length;
                    }

                    try
                    {
                        // Any exception from ZipFileHelper.UnZipFiles becomes A004, with the
                        // exception text in ErrMsg. The outer finally then removes the partly
                        // filled folder.
                        ZipFileHelper.UnZipFiles(packInfo.PackageName, tempDir);
                    }
                    catch (Exception ex)
                    {
                        errCode = "A004";
                        ErrMsg = "文件解压失败，错误：" + ex.Message;
                        _exception = ex;
                        LogHelper.WriteError(ex);
                        return errCode;
                    }
                    //数据文件是否存在检查

                    try
                    {
                        // GetCheckFile locates the main data XML in the extracted tree. Its
                        // message is copied to ErrMsg even when the code stays 000, and errMsg is
                        // reset so the next helper's text is not appended to it. A 000 result with
                        // no file still fails as B004.
                        errCode = CheckHelper.GetCheckFile(tempDir, packInfo, ref errMsg, out packfileinfo);

                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            ErrMsg = errMsg;
                            errMsg = "";
                        }
                        if (errCode != "000")
                        {
                            return errCode;
                        }
                        if (packfileinfo == null)
                        {
                            errCode = "B004";
                            ErrMsg = "校验的文件不存在";
                            return errCode;
                        }
                        // FileInfo.Open with only a FileMode asks for read/write access and no
                        // sharing. The stream stays open until one of the closing points after the
                        // stages.
                        xmlstream = packfileinfo.Open(FileMode.Open);
                    }
                    catch (Exception ex)
                    {
                        errCode = "B005";
                        ErrMsg = ex.Message;
                        _exception = ex;
                        LogHelper.WriteError(ex);
                        return errCode;
                    }

                    /*** 格式文件版本校验 ***/
                    verConfig.GetFileVsesion(packInfo, xmlstream, out errMsg);
                    // After GetFileVsesion reads from xmlstream into packInfo, an error message or
                    // a still-empty verInfo.dataVersion fails as B011. Later size limits and
                    // branches compare this dataVersion through CheckHelper.FileVersionDb.
                    if (!string.IsNullOrEmpty(errMsg) || string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
                    {
                        ErrMsg = errMsg;
                        errCode = "B011";
                        return errCode;
                    }

                    // CheckFileVsesion also receives the package kind and isCheck, so check and
                    // unpack may accept different versions. Any message it returns fails as B010.
                    errMsg = verConfig.CheckFileVsesion(packInfo.verInfo, packInfo.PackageType, isCheck);
                    if (!string.IsNullOrEmpty(errMsg) || string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
                    {
                        ErrMsg = errMsg;
                        errCode = "B010";
                        return errCode;
                    }

                    try
                    {
                        // CheckFileHave fills fileinfos, which later feeds the bill lookup and
                        // packInfo.Fileinfos. A non-000 code is returned as is, and an exception
                        // becomes B005.
                        errCode = CheckHelper.CheckFileHave(tempDir, packInfo, ref errMsg, out fileinfos);

                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            ErrMsg = errMsg;
                            errMsg = "";
                        }
                        if (errCode != "000")
                        {
                            return errCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        errCode = "B005";
                        ErrMsg = ex.Message;
                        _exception = ex;
                        LogHelper.WriteError(ex);
                        return errCode;
                    }
                    if (packInfo.IsHaveGclqd)
                    {
                        // The bill is the first listed file in a folder whose path contains 工程量清单
                        // and whose upper-cased name contains ZBQD or TBQD. For example
                        // ...\工程量清单\tbqd_a.xml qualifies. No match gives B004.
                        FileInfo qdfile = fileinfos.FirstOrDefault(c => c.DirectoryName.Contains("工程量清单") && (c.Name.ToUpper().Contains("ZBQD") || c.Name.ToUpper().Contains("TBQD")));
                        if (qdfile == null)
                        {
                            errCode = "B004";
                            ErrMsg = "清单文件不存在";
                            return errCode;
                        }
                        qdstream = qdfile.Open(FileMode.Open);
                    }
                    //投标文件大小检查
                    if (!isCheck && (packInfo.PackageType == WjType.CTB || packInfo.PackageType == WjType.CYS || packInfo.PackageType == WjType.ATB || packInfo.PackageType == WjType.BTB || packInfo.PackageType == WjType.FTB || packInfo.PackageType == WjType.QTB || packInfo.PackageType == WjType.QYS || packInfo.PackageType == WjType.RTB || packInfo.PackageType == WjType.UTB))
                    {
                        // Tender limit in MB. It starts at 55. For 商务标 it becomes 80 in the listed
                        // CTB and QTB cases and 100 otherwise; the else belongs to the inner if,
                        // so 100 applies only to 商务标. QTB 投标文件 or 技术标 at Q_Ver1_7_2023 or later
                        // becomes 80. CTB 房建市政 at C_Ver1_39_2019 or later becomes 75, overriding
                        // any 商务标 value.
                        int packsizeStandard = 55;
                        if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                            if ((packInfo.PackageType == WjType.CTB && packInfo.zyType == EnumClass.ZyType.房建市政 && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_33_2019") >= 0) || (packInfo.PackageType == WjType.QTB && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_2_2023") >= 0 && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_7_2023") < 0) || (packInfo.PackageType == WjType.CTB && (packInfo.zyType == EnumClass.ZyType.园林绿化 || packInfo.zyType == EnumClass.ZyType.水利)))
                                packsizeStandard = 80;
                            else
                                packsizeStandard = 100;
                        if (packInfo.PackageType == WjType.QTB && (packInfo.TbwjlType == EnumClass.TbwjType.投标文件 || packInfo.TbwjlType == EnumClass.TbwjType.技术标) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_7_2023") >= 0)//工程总承包2023技术标修改为80M
                            packsizeStandard = 80;
                        if (packInfo.PackageType == WjType.CTB && packInfo.zyType == EnumClass.ZyType.房建市政 && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_39_2019") >= 0)
                            packsizeStandard = 75;
                        if (isSpecialWj)
                            packsizeStandard = 100;
                        // bzz is only the figure shown in the message: 55 is shown as 50 and 75 as
                        // 70. The comparison itself uses packsizeStandard. For example, a 75 MB
                        // limit lets up to 75 * 1024 * 1024 = 78,643,200 bytes through.
                        string bzz = "";
                        if (packsizeStandard == 55)
                            bzz = "50";
                        else if (packsizeStandard == 75)
                            bzz = "70";
                        else
                            bzz = packsizeStandard.ToString();
                        if (packsize > packsizeStandard * 1024 * 1024)
                        {
                            errCode = "B013";
                            ErrMsg = packTypeName + "文件大小不能超过" + bzz + "M";
                            return errCode;
                        }
                    }

                    //获取最高投标限价特殊情况
                    if (packInfo.Xmlb == EnumClass.XmType.Supervision && packInfo.PackageType == WjType.FTB)//监理投标
                    {
                        // Only FTB packages whose data version FileVersionDb ranks at or after
                        // F_Ver2_0_2020 need the supervision 招标 file. It is unzipped and compared
                        // in the business stage. Older FTB packages continue without it.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_0_2020") >= 0)
                        {
                            if (string.IsNullOrEmpty(crZbwjPath))
                            {
                                MessageBox.Show("请选择投标文件对应的招标文件");
                                OpenFileDialog dlg = new OpenFileDialog();
                                dlg.Title = "请选择投标文件对应的招标文件";
                                dlg.Filter = "监理电子招标文件|*.FZB";
                                dlg.Multiselect = false;
                                dlg.ShowDialog();
                                zbwjPath = dlg.FileName;
                                if (string.IsNullOrEmpty(zbwjPath))
                                {
                                    errCode = "B012";
                                    ErrMsg = "未选择监理招标电子文件";
                                    return errCode;
                                }
                            }
                            else
                            {
                                if (!File.Exists(crZbwjPath))
                                {
                                    errCode = "B012";
                                    ErrMsg = "招标文件不存在，路径：" + crZbwjPath;
                                    return errCode;
                                }

                                zbwjPath = crZbwjPath;
                            }
                        }
                    }
                    // Unpack only: CheckHelper.CheckPDFSize checks the extracted PDFs under
                    // tempDir. A non-000 code is returned with its message, and an exception
                    // becomes B005.
                    if (!isCheck)
                    {
                        try
                        {
                            errCode = CheckHelper.CheckPDFSize(tempDir, packInfo, isSpecialWj, out errMsg);

                            if (!string.IsNullOrEmpty(errMsg))
                            {
                                ErrMsg = errMsg;
                                errMsg = "";
                            }
                            if (errCode != "000")
                            {
                                return errCode;
                            }

                        }
                        catch (Exception ex)
                        {
                            errCode = "B005";
                            ErrMsg = ex.Message;
                            _exception = ex;
                            LogHelper.WriteError(ex);
                            return errCode;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The streams are closed here because this return skips the later stages. The
                    // outer finally closes them again, which is harmless for a closed stream.
                    if (xmlstream != null)
                        xmlstream.Close();
                    if (qdstream != null)
                        qdstream.Close();
                    errCode = "B005";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    LogHelper.WriteError(ex);
                    return errCode;
                }
                finally
                {
                    // Runs on success and on every return inside the format stage, so the first
                    // ProcessInfo always records that stage. IsPass is false for any code other
                    // than 000.
                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = packTypeName + "文件格式检查";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }

                /*** 清单文件校验 ***/
                if (packInfo.IsHaveGclqd)
                {
                    try
                    {
                        // Bill checker by specialty: QDCheckForGLYH for 公路养护, 公路, 通用 and every
                        // general-contracting package, QDCheckForSL for 水利, and the base checker
                        // for everything else.
                        QdCheck.QDCheckBase qdCheck = null;
                        if (packInfo.zyType == EnumClass.ZyType.公路养护 || packInfo.zyType == EnumClass.ZyType.公路 || packInfo.zyType == EnumClass.ZyType.通用 || packInfo.Xmlb == EnumClass.XmType.GeneralContracting)
                            qdCheck = new QdCheck.QDCheckForGLYH();
                        else if (packInfo.zyType == EnumClass.ZyType.水利)
                            qdCheck = new QdCheck.QDCheckForSL();
                        else
                            qdCheck = new QdCheck.QDCheckBase();
                        qdstream.Seek(0, SeekOrigin.Begin);
                        qdstream.Position = 0;
                        // The bill is schema-checked with isCheck and a false last argument.
                        // Failure gives B001, and the return skips every later stage.
                        if (!qdCheck.XsdValidation(qdstream, packInfo, isCheck, out errMsg, false))
                        {
                            ErrMsg = errMsg;
                            errCode = "B001";
                            return errCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (xmlstream != null)
                            xmlstream.Close();
                        if (qdstream != null)
                            qdstream.Close();
                        errCode = "B005";
                        ErrMsg = ex.Message;
                        _exception = ex;
                        LogHelper.WriteError(ex);
                        return errCode;
                    }
                    finally
                    {
                        ProcessInfo processInfo = new ProcessInfo();
                        processInfo.Name = packTypeName + "工程量清单文件符合性检查";
                        processInfo.IsPass = errCode == "000";
                        processInfo.Message = ErrMsg;
                        resultData.ProcessList.Add(processInfo);
                    }
                }

                /*** 符合性校验 ***/
                //校验获取的数据是否正确
                try
                {
                    // xmlstream was already read by GetFileVsesion, so it has to be rewound before
                    // the schema check. The same rewind is repeated before PbbfXsdValidation and
                    // the business check.
                    xmlstream.Seek(0, SeekOrigin.Begin);
                    xmlstream.Position = 0;
                    bool err;
                    XmlValidtion.XsdValidation(xmlstream, packInfo, out err, out errMsg);
                    if (!err)
                    {
                        ErrMsg = errMsg;
                        errCode = "B001";
                        return errCode;
                    }
                    // The seven 招标 kinds also go through PbbfXsdValidation, which gets a
                    // GUID-named .xml path under <_tempPath>\<PackageID>. That file is removed
                    // with the folder whenever cleanup runs.
                    if (packInfo.PackageType == WjType.FZB || packInfo.PackageType == WjType.CZB || packInfo.PackageType == WjType.AZB || packInfo.PackageType == WjType.BZB
                    || packInfo.PackageType == WjType.UZB || packInfo.PackageType == WjType.RZB || packInfo.PackageType == WjType.QZB)//上传xsd校验
                    {
                        string xmlpath = _tempPath + "\\" + packInfo.PackageID + "\\" + Guid.NewGuid() + ".xml";
                        xmlstream.Seek(0, SeekOrigin.Begin);
                        xmlstream.Position = 0;
                        XmlValidtion.PbbfXsdValidation(xmlstream, xmlpath, packInfo, out err, out errMsg);
                        if (!err)
                        {
                            ErrMsg = errMsg;
                            errCode = "B001";
                            return errCode;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (xmlstream != null)
                        xmlstream.Close();
                    if (qdstream != null)
                        qdstream.Close();
                    errCode = "B005";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    LogHelper.WriteError(ex);
                    return errCode;
                }
                finally
                {
                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = packTypeName + "XML数据文件符合性检查";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }
                //验证清单合法性
                if (packInfo.IsHaveGclqd)
                {
                    try
                    {
                        // For CTB, the matching 招标 package is unzipped to
                        // <_tempPath>\<PackageID>\zbwj, and the first file Directory.GetFiles
                        // returns from its 工程量清单 folder becomes zbqdpath. An empty folder gives
                        // B009; a missing folder or an unzip exception gives B005 with the
                        // message. Other kinds pass an empty zbqdpath.
                        string unpackPath = _tempPath + "\\" + packInfo.PackageID;
                        string zbqdpath = "";
                        if (packInfo.PackageType == WjType.CTB)
                        {
                            try
                            {
                                ZipFileHelper.UnZipFiles(zbwjPath, unpackPath + "\\zbwj");
                                string[] zbqd = Directory.GetFiles(unpackPath + "\\zbwj\\工程量清单");
                                if (zbqd.Length == 0)
                                {
                                    errCode = "B009";
                                    ErrMsg = (packInfo.PackageType == WjType.QTB ? "工程总承包" : "施工") + "招标电子文件中招标工程量清单不存在";
                                    return errCode;
                                }
                                zbqdpath = zbqd[0];
                            }
                            catch (Exception ex)
                            {
                                errCode = "B005";
                                ErrMsg = "解压" + (packInfo.PackageType == WjType.QTB ? "工程总承包" : "施工") + "招标电子文件出现异常，信息：" + ex.Message;
                                return errCode;
                            }
                        }
                        bool err = false;
                        // XmlValidtion.BussinessValidationForGclqd returns its own code, which
                        // replaces errCode on failure. The extraction root is passed so it can
                        // read the zbwj copy.
                        string errcode1 = XmlValidtion.BussinessValidationForGclqd(qdstream, packInfo, zbqdpath, unpackPath, out err, out errMsg);
                        if (!err)
                        {
                            ErrMsg = errMsg;
                            errCode = errcode1;
                            return errCode;
                        }
                        // These two bill/data version pairs pass the content check but are still
                        // refused with B005. The message says the content check passed and that
                        // this bill version is not in use yet.
                        if (packInfo.verInfo.qdVersion == "Ver_1_2_2023" && packInfo.verInfo.dataVersion == "C_Ver1_24_2019")
                        {
                            ErrMsg = packTypeName + "工程量清单文件内容检查通过，工程量清单文件版本号“1.2(2023)”尚未启用。";
                            errCode = "B005";
                            return errCode;
                        }
                        //2025年新格式未启用错误信息
                        if (packInfo.verInfo.qdVersion == "Ver_2_0_2025" && packInfo.verInfo.dataVersion == "C_Ver1_41_2019")
                        {
                            ErrMsg = packTypeName + "工程量清单文件内容检查通过，工程量清单文件版本号“2.0(2025)”尚未启用。";
                            errCode = "B005";
                            return errCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (xmlstream != null)
                            xmlstream.Close();
                        if (qdstream != null)
                            qdstream.Close();
                        errCode = "B005";
                        ErrMsg = ex.Message;
                        _exception = ex;
                        LogHelper.WriteError(ex);
                        return errCode;
                    }
                    finally
                    {
                        ProcessInfo processInfo = new ProcessInfo();
                        processInfo.Name = packTypeName + "工程量清单文件内容检查";
                        processInfo.IsPass = errCode == "000";
                        processInfo.Message = ErrMsg;
                        resultData.ProcessList.Add(processInfo);
                    }
                }

                //验证业务逻辑
                try
                {
                    bool err = false;
                    string stdSigner = "";
                    string sginPath = "";
                    if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                    {
                        // For 商务标, GetJsbZwFile supplies sginPath. That path goes to
                        // BussinessValidation and to the construction and general-contracting
                        // cross checks. Any message from it fails as B009.
                        sginPath = CheckHelper.GetJsbZwFile(tempDir, packInfo, out errMsg);
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            ErrMsg = errMsg;
                            errCode = "B009";
                            return errCode;
                        }

                    }
                    xmlstream.Seek(0, SeekOrigin.Begin);
                    xmlstream.Position = 0;
                    // BussinessValidation also returns stdSigner. It is copied to LstSigner only
                    // after every check in this stage has passed.
                    string errcode1 = XmlValidtion.BussinessValidation(xmlstream, qdstream, packInfo, tempDir, sginPath, out stdSigner, out err, out errMsg);
                    if (!err)
                    {
                        ErrMsg = errMsg;
                        errCode = errcode1;
                        return errCode;
                    }
                    // For CZB and the listed 投标 kinds, a category-specific CheckXmyzx compares the
                    // package with the unpacked 招标 file under zbwj. For FTB below F_Ver2_0_2020
                    // nothing runs here, and err keeps the value from BussinessValidation.
                    if (packInfo.PackageType == WjType.CZB || packInfo.PackageType == WjType.CTB || packInfo.PackageType == WjType.FTB || packInfo.PackageType == WjType.ATB || packInfo.PackageType == WjType.BTB || packInfo.PackageType == WjType.UTB || packInfo.PackageType == WjType.RTB || packInfo.PackageType == WjType.QTB)
                    {
                        string unpackPath = "";
                        if (packInfo.PackageType == WjType.FTB)//解压验证最高投标限价文件的监理招标文件
                        {
                            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_0_2020") >= 0)
                            {
                                unpackPath = _tempPath + "\\" + packInfo.PackageID;
                                try
                                {
                                    ZipFileHelper.UnZipFiles(zbwjPath, unpackPath + "\\zbwj");
                                }
                                catch (Exception ex)
                                {
                                    errCode = "B005";
                                    ErrMsg = "解压监理招标电子文件出现异常，信息：" + ex.Message;
                                    return errCode;
                                }
                                errcode1 = CheckOtherBussinessJL.CheckXmyzx(xmlstream, packInfo, _tempPath + "\\" + packInfo.PackageID, out err, out errMsg);
                            }
                        }
                        else if (packInfo.PackageType == WjType.ATB)
                        {
                            unpackPath = _tempPath + "\\" + packInfo.PackageID;
                            try
                            {
                                ZipFileHelper.UnZipFiles(zbwjPath, unpackPath + "\\zbwj");
                            }
                            catch (Exception ex)
                            {
                                errCode = "B005";
                                ErrMsg = "解压勘察招标电子文件出现异常，信息：" + ex.Message;
                                return errCode;
                            }
                            errcode1 = CheckOtherBussinessKC.CheckXmyzx(xmlstream, packInfo, _tempPath + "\\" + packInfo.PackageID, out err, out errMsg);
                        }
                        else if (packInfo.PackageType == WjType.BTB)
                        {
                            unpackPath = _tempPath + "\\" + packInfo.PackageID;
                            try
                            {
                                ZipFileHelper.UnZipFiles(zbwjPath, unpackPath + "\\zbwj");
                            }
                            catch (Exception ex)
                            {
                                errCode = "B005";
                                ErrMsg = "解压设计招标电子文件出现异常，信息：" + ex.Message;
                                return errCode;
                            }
                            errcode1 = CheckOtherBussinessSJ.CheckXmyzx(xmlstream, packInfo, _tempPath + "\\" + packInfo.PackageID, out err, out errMsg);
                        }
                        else if (packInfo.PackageType == WjType.UTB)
                        {
                            unpackPath = _tempPath + "\\" + packInfo.PackageID;
                            try
                            {
                                ZipFileHelper.UnZipFiles(zbwjPath, unpackPath + "\\zbwj");
                            }
                            catch (Exception ex)
                            {
                                errCode = "B005";
                                ErrMsg = "解压勘察设计合并招标电子文件出现异常，信息：" + ex.Message;
                                return errCode;
                            }
                            errcode1 = CheckOtherBussinessKCSJ.CheckXmyzx(xmlstream, packInfo, _tempPath + "\\" + packInfo.PackageID, out err, out errMsg);
                        }
                        else if (packInfo.PackageType == WjType.RTB)
                        {
                            unpackPath = _tempPath + "\\" + packInfo.PackageID;
                            try
                            {
                                ZipFileHelper.UnZipFiles(zbwjPath, unpackPath + "\\zbwj");
                            }
                            catch (Exception ex)
                            {
                                errCode = "B005";
                                ErrMsg = "解压材料设备招标电子文件出现异常，信息：" + ex.Message;
                                return errCode;
                            }
                            errcode1 = CheckOtherBussinessCLSB.CheckXmyzx(xmlstream, packInfo, _tempPath + "\\" + packInfo.PackageID, out err, out errMsg);
                        }
                        else if (packInfo.PackageType == WjType.QTB)
                        {
                            unpackPath = _tempPath + "\\" + packInfo.PackageID;
                            try
                            {
                                ZipFileHelper.UnZipFiles(zbwjPath, unpackPath + "\\zbwj");
                            }
                            catch (Exception ex)
                            {
                                errCode = "B005";
                                ErrMsg = "解压工程总承包招标电子文件出现异常，信息：" + ex.Message;
                                return errCode;
                            }
                            errcode1 = CheckOtherBussinessGCZCB.CheckXmyzx(xmlstream, qdstream, packInfo, _tempPath + "\\" + packInfo.PackageID, sginPath, out err, out errMsg);
                        }
                        else
                        {
                            // A CTB with a bill already unzipped the 招标 file in the bill stage; a
                            // CTB without one unzips it here, outside an inner try, so a failure
                            // lands in the stage catch as B005. CZB also reaches this branch, does
                            // no unzip, and passes qdstream, which is null when the package has no
                            // bill.
                            if (!packInfo.IsHaveGclqd && packInfo.PackageType == WjType.CTB)
                            {
                                unpackPath = _tempPath + "\\" + packInfo.PackageID;
                                ZipFileHelper.UnZipFiles(zbwjPath, unpackPath + "\\zbwj");
                            }
                            errcode1 = CheckOtherBussinessSg.CheckXmyzx(xmlstream, qdstream, packInfo, _tempPath + "\\" + packInfo.PackageID, sginPath, out err, out errMsg);
                        }

                        if (!err)
                        {
                            ErrMsg = errMsg;
                            errCode = errcode1;
                            return errCode;
                        }
                    }
                    LstSigner = stdSigner;
                }
                catch (Exception ex)
                {
                    errCode = "B005";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    LogHelper.WriteError(ex);
                    return errCode;
                }
                finally
                {
                    // Runs whether the business stage passed or not. It closes the streams, then
                    // rebuilds packInfo.Fileinfos from fileinfos with SHA-1 hashes and file types.
                    // It also hashes the package into PackageHash and serialises packInfo into
                    // LstDoc, which FilePack expects back as its lstDoc argument.
                    if (xmlstream != null)
                        xmlstream.Close();
                    if (qdstream != null)
                        qdstream.Close();
                    if (packInfo.Fileinfos == null)
                        packInfo.Fileinfos = new List<DocInfo>();
                    else
                        packInfo.Fileinfos.Clear();
                    packInfo.PackageHash = FileHelper.SHA1File(packInfo.PackageName);

                    for (int i = 0; i < fileinfos.Count; i++)
                    {
                        FileInfo file = fileinfos[i];
                        DocInfo item = new DocInfo();
                        item.FilePath = file.FullName;
                        item.FileHash = FileHelper.SHA1File(file.FullName);
                        CheckHelper.GetFileType(file, item, packInfo.PackageType);
                        packInfo.Fileinfos.Add(item);
                    }

                    LstDoc = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(packInfo);

                    //获取解压的所有文件,用于拆包是返回对比用
                    DirectoryInfo root = new DirectoryInfo(tempDir);
                    // The snapshot covers every file under tempDir, not just those in fileinfos,
                    // so FilePack can notice any file added, removed or changed in the tree. The
                    // zbwj copy sits beside tempDir rather than inside it and is not included.
                    List<FileInfo> uzipfileinfos = root.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    _jyPackInfo = new PackageInfo();
                    _jyPackInfo.PackageID = packInfo.PackageID;
                    _jyPackInfo.Fileinfos = new List<DocInfo>();
                    foreach (FileInfo file in uzipfileinfos)
                    {
                        DocInfo item = new DocInfo();
                        item.FilePath = file.FullName;
                        item.FileHash = FileHelper.SHA1File(file.FullName);
                        CheckHelper.GetFileType(file, item, packInfo.PackageType);
                        _jyPackInfo.Fileinfos.Add(item);
                    }

                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = packTypeName + "XML数据文件内容检查";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }
            }
            catch (Exception ex)
            {
                // Exceptions outside the stage handlers become B005. The outer finally still logs
                // the attempt and deletes the ID folder.
                errCode = "B005";
                ErrMsg = ex.Message;
                _exception = ex;
                LogHelper.WriteError(ex);
            }
            finally
            {
                if (errCode != "000")
                    resultData.Result = false;
                resultData.ErrorCode = errCode;
                // CodeMessage is looked up from the final code by MsgConstant.GetMessageByCode.
                // The whole resultData is then serialised into LogMsg for the caller and the log.
                resultData.CodeMessage = MsgConstant.GetMessageByCode(resultData.ErrorCode);
                LogMsg = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(resultData);
                if (xmlstream != null)
                    xmlstream.Close();
                if (qdstream != null)
                    qdstream.Close();
                /*** 是否需要清空解压的临时文件 ***/
                if (isCheck || errCode != "000")//预校验或校验失败时，删除临时文件
                {
                    // Check mode, and any failure, deletes the whole <_tempPath>\<PackageID>
                    // folder, including the zbwj copy and the PbbfXsdValidation output. A
                    // successful unpack keeps it for FilePack. A deletion error is only logged and
                    // stored in _exception.
                    if (Directory.Exists(_tempPath + "\\" + packInfo.PackageID))
                    {
                        try
                        {
                            Directory.Delete(_tempPath + "\\" + packInfo.PackageID, true);
                        }
                        catch (Exception ex)
                        {
                            _exception = ex;
                            LogHelper.WriteError(ex);
                        }
                    }
                }
                /*** 是否需要清空解压的临时文件 ***/
                LogHelper.WriteLog(string.Format("操作类型：{0}\r\n电子招投标文件类型：{1}\r\n源文件路径：{2}\r\n临时解压路径：{3}\r\n过程信息：{4}\r\n签章文件列表：{5}\r\n签章列表：{6}"
                    , isCheck ? "电子招投标文件格式检验" : "电子招投标文件拆包", packInfo.PackageType, packInfo.PackageName, tempDir, LogMsg, LstDoc == null ? "" : LstDoc, LstSigner == null ? "" : LstSigner));
            }
            return errCode;
        }
        /// <summary>
        /// 清单文件检验
        /// </summary>
        /// <param name="filePath">工程量清单文件,需要验证的文件</param>
        /// <param name="qdVersion">工程量清单文件的版本</param>
        /// <param name="isZbqd">是否为招标清单文件,true-是招标清单,false-投标清单</param>
        /// <param name="zbqdPath">招标清单文件路径,如果isZbqd值为false,且zbqdPath不为空,则与投标清单文件进行相关的内容对比验证</param>
        public string CheckQdwj(string filePath, string qdVersion, bool isZbqd, string zbqdPath = "")
        {
            // Passes empty dataVersion and fileVersion. Construction 房建市政 is therefore assumed,
            // and a bill version that falls through to QDCheckForGLYH fails the content stage with
            // B002, because the private BussinessValidationForGclqd requires dataVersion.
            return CheckQdwj(filePath, qdVersion, isZbqd, "", "", zbqdPath);
        }

        /// <summary>
        /// 最高投标限价清单检验
        /// </summary>
        /// <param name="filePath">工程量清单文件,需要验证的文件</param>
        /// <param name="qdVersion">工程量清单文件的版本</param>
        /// <param name="zbqdPath">招标清单文件路径</param>
        public string CheckZgxjQdwj(string filePath, string qdVersion,string zbqdPath = "")
        {
            // Checks the file as a non-招标 bill, so the matching 招标 bill comes from zbqdPath or
            // from a dialog. It passes iszgxjwj true, which changes the dialog texts and is handed
            // to the schema check.
            return CheckQdwj(filePath, qdVersion, false, "", "", zbqdPath,true);
        }

        /// <summary>
        /// 清单文件检验
        /// </summary>
        /// <param name="filePath">工程量清单文件,需要验证的文件</param>
        /// <param name="qdVersion">工程量清单文件的版本</param>
        /// <param name="isZbqd">是否为招标清单文件,true-是招标清单,false-投标清单</param>
        /// <param name="fileVersion">数据标准版本号    </param>
        /// <param name="dataVersion">应用文本版本号</param>
        /// <param name="zbqdPath">招标清单文件路径,如果zbqdPath不为空,则与投标清单文件进行相关的内容对比验证</param>
        /// <param name="iszgxjwj">指示验证的文件是否为最高限价文件,默认是false.传入true时,清单版本可传入空</param>
        public string CheckQdwj(string filePath, string qdVersion, bool isZbqd, string dataVersion, string fileVersion, string zbqdPath = "",bool iszgxjwj=false)
        {
            //电子文件自定义异常代码 000-校验成功
            string errCode = "000";
            // Runs apart from Initialize. It reports only through the return code, ErrMsg, LogMsg
            // and _exception, and LogMsg holds one ProcessInfo per stage reached.
            ResultData resultData = new ResultData();
            resultData.Result = true;
            resultData.ProcessList = new List<ProcessInfo>();
            try
            {

                QdCheck.QDCheckBase qdCheck = null;
                Dictionary<string, string> dic = null;
                try
                {
                    //文件是否存在检查
                    if (!File.Exists(filePath))
                    {
                        errCode = "B004";
                        ErrMsg = "预校验的清单文件不存在：" + filePath;
                        return errCode;
                    }
                    if (string.IsNullOrEmpty(qdVersion))
                    {
                        errCode = "B007";
                        ErrMsg = "清单版本号不能为空qdVersion";
                        return errCode;
                    }
                    // qdVersion must be a key of the map from VerConfigSg.GetXSDVersionForTbQd, in
                    // the display form used by the switch below, such as 1.2(2023). The mapped
                    // value later becomes verInfo.qdVersion. An unknown key gives B007.
                    VerConfigSg verConfig = new VerConfigSg();
                    dic = verConfig.GetXSDVersionForTbQd();
                    if (!dic.Keys.Contains(qdVersion))
                    {
                        errCode = "B007";
                        ErrMsg = "不能识别的清单版本号：" + qdVersion;
                        return errCode;
                    }
                    // A 投标 or highest-price bill needs a 招标 bill: zbqdPath if it is given,
                    // otherwise a dialog filtered to *.xml. Cancelling gives B012, and a path that
                    // does not exist gives B004.
                    if (!isZbqd)
                    {
                        if (string.IsNullOrEmpty(zbqdPath))
                        {
                            if (iszgxjwj)
                                MessageBox.Show("请选择最高限价清单文件对应的招标工程量清单文件");
                            else
                                MessageBox.Show("请选择投标工程量清单文件对应的招标工程量清单文件");
                            OpenFileDialog dlg = new OpenFileDialog();
                            dlg.Title = iszgxjwj? "请选择最高限价清单文件对应的招标工程量清单文件": "请选择投标工程量清单文件对应的招标工程量清单文件";
                            dlg.Filter = iszgxjwj ? "最高限价清单文件|*.xml" : "招标工程量清单文件|*.xml";
                            dlg.Multiselect = false;
                            dlg.ShowDialog();
                            zbqdPath = dlg.FileName;
                            if (string.IsNullOrEmpty(zbqdPath))
                            {
                                errCode = "B012";
                                ErrMsg = "未选择招标工程量清单文件";
                                return errCode;
                            }
                        }
                        if (!File.Exists(zbqdPath))
                        {
                            errCode = "B004";
                            ErrMsg = "选入的招标清单文件不存在：" + zbqdPath;
                            return errCode;
                        }
                    }
                    // The checker follows the display version, and every accepted key not listed
                    // falls to QDCheckForGLYH. That class is later routed to the private
                    // BussinessValidationForGclqd rather than to its own CheckZtbFile.
                    switch (qdVersion)
                    {
                        case "1.1(2016)":
                            qdCheck = new QDCheckBase();
                            break;
                        case "1.2(2023)":
                            qdCheck = new QDCheckForNewSG();
                            break;
                        case "1.0(2018)":
                            qdCheck = new QDCheckForSL();
                            break;
                        case "1.1(2024)":
                            qdCheck = new QDCheckForNewSL();
                            break;
                        case "2.0(2025)":
                            qdCheck = new QDCheckForNewSG2025();
                            break;
                        default:
                            qdCheck = new QDCheckForGLYH();
                            break;
                    }
                    if (qdCheck == null)
                    {
                        errCode = "B007";
                        ErrMsg = "不能识别的清单版本号：" + qdVersion;
                        return errCode;
                    }

                }
                catch (Exception ex)
                {
                    errCode = "B005";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    return errCode;
                }
                finally
                {
                    // Added for every outcome of the basic checks, including early returns and the
                    // B005 catch.
                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = "基础信息检查";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }

                /*** 清单文件校验 ***/

                PackageInfo packInfo = new PackageInfo();
                // The local packInfo declared just above shadows the field, so nothing here
                // changes the Initialize state. A dataVersion containing Q marks general
                // contracting. Otherwise it is construction, with zyType set from a Ver2., Ver5.
                // or Ver7. marker, 房建市政 for an empty version, and the enum default for any other
                // text.
                if (!string.IsNullOrEmpty(dataVersion) && dataVersion.Contains("Q"))
                {
                    packInfo.PackageType = isZbqd ? WjType.QZB : WjType.QTB;
                    packInfo.Xmlb = EnumClass.XmType.GeneralContracting;
                }
                else
                {
                    packInfo.Xmlb = EnumClass.XmType.Construction;
                    //施工存在不同专业类型方式的判别
                    if (!string.IsNullOrEmpty(dataVersion))
                    {
                        if (dataVersion.Contains("Ver2."))
                            packInfo.zyType = EnumClass.ZyType.公路养护;
                        else  if (dataVersion.Contains("Ver5."))
                            packInfo.zyType = EnumClass.ZyType.通用;
                        else if (dataVersion.Contains("Ver7."))
                            packInfo.zyType = EnumClass.ZyType.公路;
                    }
                    else
                    {
                        packInfo.zyType = EnumClass.ZyType.房建市政;
                    }
                    packInfo.PackageType = isZbqd ? WjType.CZB : WjType.CTB;
                }
                packInfo.verInfo = new VerInfo();
                // Dots and hyphens become underscores, the spelling used by the version constants
                // and resource names. For example C_Ver5.9_2021 becomes C_Ver5_9_2021. fileVersion
                // is converted under the same dataVersion test.
                if(!string.IsNullOrEmpty(dataVersion))
                    packInfo.verInfo.dataVersion = dataVersion.Replace("-", "_").Replace(".","_");
                if (!string.IsNullOrEmpty(dataVersion))
                    packInfo.verInfo.fileVersion = fileVersion.Replace("-", "_").Replace(".", "_");
                packInfo.verInfo.qdVersion = dic[qdVersion];
                Stream qdstream = null;
                string errMsg = "";
                try
                {
                    // Each stage opens the file in its own using block. The schema check always
                    // runs with isCheck true and forwards iszgxjwj.
                    using (qdstream = File.Open(filePath, FileMode.Open))
                    {
                        if (!qdCheck.XsdValidation(qdstream, packInfo, true, out errMsg,iszgxjwj))
                        {
                            ErrMsg = errMsg;
                            errCode = "B001";
                            return errCode;
                        }
                    }
                }
                catch (Exception ex)
                {
                    errCode = "B005";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    return errCode;
                }
                finally
                {
                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = "工程量清单文件校验方法";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }

                //验证业务
                string tempDir = "";
                try
                {
                    using (qdstream = File.Open(filePath, FileMode.Open))
                    {
                        // A temp folder is created beside the bill file for CheckZtbFile. The
                        // finally deletes it recursively together with anything it already held,
                        // and deletion errors are ignored.
                        tempDir = Path.Combine(Path.GetDirectoryName(filePath), "temp");
                        if (!Directory.Exists(tempDir))
                            Directory.CreateDirectory(tempDir);
                        qdstream.Seek(0, SeekOrigin.Begin);
                        qdstream.Position = 0;
                        // QDCheckForGLYH bills get their content checked by the private
                        // BussinessValidationForGclqd with the 招标 bill path. All other checkers
                        // use their own CheckZtbFile with the temp folder. Either failure gives
                        // B002.
                        if (qdCheck is QdCheck.QDCheckForGLYH)
                        {
                            bool err;
                            BussinessValidationForGclqd(qdstream, packInfo, zbqdPath, out err, out errMsg);
                            if (!err)
                            {
                                ErrMsg = errMsg;
                                errCode = "B002";
                                return errCode;
                            }
                        }
                        else
                        {
                            if (!qdCheck.CheckZtbFile(qdstream, zbqdPath, isZbqd, tempDir, out errMsg))
                            {
                                ErrMsg = errMsg;
                                errCode = "B002";
                                return errCode;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    errCode = "B005";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    return errCode;
                }
                finally
                {
                    /*** 是否需要清空解压的临时文件 ***/
                    try
                    {
                        if (Directory.Exists(tempDir))
                        {
                            Directory.Delete(tempDir, true);
                        }
                    }
                    catch
                    {

                    }
                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = "工程量清单文件内容检查";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }
            }
            catch (Exception ex)
            {
                // Reached by exceptions outside the inner try blocks, for example while building
                // the local packInfo or reading the version map. It adds an extra 未知异常 stage
                // before returning B005.
                errCode = "B005";
                ErrMsg = ex.Message;
                _exception = ex;
                ProcessInfo processInfo = new ProcessInfo();
                processInfo.Name = "未知异常";
                processInfo.IsPass = errCode == "000";
                processInfo.Message = ErrMsg;
                resultData.ProcessList.Add(processInfo);
                return errCode;
            }
            finally
            {
                if (errCode != "000")
                    resultData.Result = false;
                resultData.ErrorCode = errCode;
                resultData.CodeMessage = MsgConstant.GetMessageByCode(resultData.ErrorCode);
                LogMsg = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(resultData);
            }
            return errCode;
        }
        /// <summary>
        /// 清单业务验证
        /// </summary>
        /// <param name="qdStream">工程量清单文件流</param>
        /// <param name="packInfo"></param>
        /// <param name="zbqdPath">招标清单文件</param>
        /// <param name="err"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private void BussinessValidationForGclqd(Stream qdStream, PackageInfo packInfo, string zbqdPath, out bool err, out string errMsg)
        {
            // err starts false. The two version checks and a missing config resource therefore
            // report failure with only errMsg set, and callers must test err.
            errMsg = "";
            err = false;
            StringBuilder message = new StringBuilder();
            if (string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
                errMsg = "数据标准版本号不能为空dataVersion";
            else if (string.IsNullOrEmpty(packInfo.verInfo.fileVersion))
                errMsg = "应用文本版本号不能为空fileVersion";
            else
            {
                Assembly _assemblyTemp = Assembly.GetExecutingAssembly();
                // The 1.1-2024 general-contracting bill has the 通用 layout and its own config, as in
                // XmlValidtion.BussinessValidationForGclqd.
                string datastr = packInfo.Xmlb == EnumClass.XmType.GeneralContracting && packInfo.verInfo.qdVersion == "Ver_1_1_2024" ? "_ty_qd.xml" : "_qd.xml";
                // The config resource name joins category, data version and normalised file
                // version. For example Construction, C_Ver5_9_2021 and fileVersion 1-0 give
                // Selrivik.EbidFile.Config.Construction.C_Ver5_9_2021.1_0_qd.xml.
                string resouceName = "Selrivik.EbidFile.Config." + packInfo.Xmlb + "." + packInfo.verInfo.dataVersion + "." + packInfo.verInfo.fileVersion.Replace(".", "_").Replace("-", "_") + datastr;
                Stream valueConfigStream = _assemblyTemp.GetManifestResourceStream(resouceName);
                if (valueConfigStream == null)
                    errMsg = "工程量清单内容配置文件不存在：" + resouceName;
                else
                {
                    /*** 加载字段配置 ***/
                    ValidateData.ValidateConfig validateConfig;
                    try
                    {
                        // The config stream is closed whether or not XmlHelper.LoadFromXml
                        // succeeds. A load failure propagates to CheckQdwj, which reports B005.
                        validateConfig = (ValidateData.ValidateConfig)XmlHelper.LoadFromXml(valueConfigStream, typeof(ValidateData.ValidateConfig));
                    }
                    finally
                    {
                        if (valueConfigStream != null)
                            valueConfigStream.Close();
                    }

                    /*** 基础校验 ***/
                    qdStream.Seek(0, SeekOrigin.Begin);
                    qdStream.Position = 0;
                    using (XmlReader xmlreader = XmlReader.Create(qdStream))
                    {
                        List<System.Xml.Linq.XElement> errNode = new List<System.Xml.Linq.XElement>();
                        List<System.Xml.Linq.XElement> preverror;
                        // The whole bill is loaded into an XElement. XMLBaseValidate returns
                        // preverror nodes, which are gathered into errNode and passed to the
                        // specialty check.
                        System.Xml.Linq.XElement xElement = System.Xml.Linq.XElement.Load(xmlreader);
                        try
                        {

                            string errcode = XmlValidtion.XMLBaseValidate(xElement, validateConfig, packInfo.PackageType, out err, out errMsg, out preverror, false);
                            if (!err)
                                return;
                            if (preverror != null)
                                errNode.AddRange(preverror);
                            // Specialty checks are tried in order: 公路养护, 公路, 通用, then general
                            // contracting. In any other case, such as 水利 or 房建市政, the base result
                            // stands with err true and errMsg as XMLBaseValidate left it.
                            if (packInfo.zyType == EnumClass.ZyType.公路养护)
                            {
                                //验证其他逻辑
                                CheckOtherBussinessSgForGLYH gLYH = new CheckOtherBussinessSgForGLYH();
                                errcode = gLYH.CheckOtherForGCLQD(errNode, validateConfig, packInfo, zbqdPath, out err, out message);
                            }
                            else if (packInfo.zyType == EnumClass.ZyType.公路)
                            {
                                //验证其他逻辑
                                CheckOtherBussinessSgForGL gl = new CheckOtherBussinessSgForGL();
                                errcode = gl.CheckOtherForGCLQD(errNode, validateConfig, packInfo, zbqdPath, out err, out message);
                            }
                            else if (packInfo.zyType == EnumClass.ZyType.通用)
                            {
                                //验证其他逻辑
                                CheckOtherBussinessSgForTY ty = new CheckOtherBussinessSgForTY();
                                errcode = ty.CheckOtherForGCLQD(errNode, validateConfig, packInfo, zbqdPath, out err, out message);
                            }
                            else if (packInfo.Xmlb==EnumClass.XmType.GeneralContracting)
                            {
                                CheckOtherBussinessGCZCB cont = new CheckOtherBussinessGCZCB();
                                errcode = cont.CheckOtherForGCLQD(errNode, validateConfig, packInfo, zbqdPath, out err, out message);
                            }
                            if (!err)
                            {
                                // On failure the specialty checker's StringBuilder text replaces
                                // errMsg. The returned errcode is not passed out, because
                                // CheckQdwj maps every failure from here to B002.
                                errMsg = message.ToString();
                                return;
                            }
                            else
                                return;
                        }
                        finally
                        {
                            // Clears the loaded tree even when a check throws. The exception still
                            // reaches the caller.
                            xElement.RemoveAll();
                            xElement = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 文件拆包，解压并校验电子文件
        /// </summary>
        /// <param name="zbwjPath">对应的招标文件路径</param>
        public string FileUnPack(string zbwjPath = "")
        {
            // Unpack mode enforces the 200 MB and tender size limits and the PDF size check. On
            // success it keeps the extracted folder and _jyPackInfo for FilePack. Passing the 招标
            // package path for 投标 kinds avoids the file dialog.
            return FileValidation(false, zbwjPath);//电子文件自定义异常代码 000-校验成功
        }
        /// <summary>
        /// 文件封包
        /// </summary>
        /// <param name="lstDoc">必要参数，拆包后的文件列表</param>
        /// <returns>电子文件自定义异常代码</returns>
        public string FilePack(string lstDoc)
        {
            _exception = null;
            ResultData resultData = new ResultData();
            resultData.Result = true;
            resultData.ProcessList = new List<ProcessInfo>();
            //电子文件自定义异常代码 000-校验成功
            string errCode = "000";
            PackageInfo packInfoTemp = null;
            string tempDir = "";//解压后的根目录
            // The output layout is built in a fresh GUID folder. The outer finally deletes that
            // folder after zipping, whether or not the zipping succeeded.
            string temppackpath = _tempPath + "\\" + Guid.NewGuid();
            // Version flags are read from packInfo as left by FileUnPack. With 商务标, isxinban,
            // islv, istownspeical or istownspeicalForGCZCB set, the whole 其他附件资料文件 folder is moved
            // instead of loose files being collected. isTyNewVersion decides whether a 通用 bill is
            // a required 工程量清单 file or a spreadsheet under 其他附件资料文件.
            bool isTyNewVersion = packInfo.zyType == EnumClass.ZyType.通用 && !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_9_2021") >= 0;
            bool isSpecialWj = false;//特殊文件包打包，可大于50M
            bool isxinban = packInfo.zyType == EnumClass.ZyType.房建市政 && !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_39_2019") >= 0;
            bool islv = packInfo.zyType == EnumClass.ZyType.园林绿化 && !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_19_2021") >= 0;
            bool istownspeical = packInfo.zyType == EnumClass.ZyType.水利 && !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_19_2021") >= 0;
            bool istownspeicalForGCZCB = packInfo.PackageType == WjType.QTB && !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_7_2023") >= 0;
            try
            {
                try
                {
                    if (string.IsNullOrEmpty(lstDoc))
                    {
                        errCode = "B007";
                        ErrMsg = "文件列表参数为空";
                        return errCode;
                    }
                    try
                    {
                        // lstDoc is normally the LstDoc JSON from FileUnPack, possibly with
                        // changed file paths and hashes. JavaScriptSerializer maps it back to
                        // PackageInfo. A null result or an exception gives B007 with the raw text
                        // in ErrMsg.
                        packInfoTemp = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<PackageInfo>(lstDoc);
                        if (packInfoTemp == null)
                        {
                            errCode = "B007";
                            ErrMsg = "反序列化文件列表数据失败，参数值：" + lstDoc;
                            return errCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        errCode = "B007";
                        ErrMsg = "反序列化文件列表数据异常，" + ex.Message + "  参数值：" + lstDoc;
                        _exception = ex;
                        LogHelper.WriteError(ex);
                        return errCode;
                    }
                    if (string.IsNullOrEmpty(packInfoTemp.PackageID))
                    {
                        errCode = "B007";
                        ErrMsg = "文件列表中的PackageID值为空  参数值：" + lstDoc;
                        return errCode;
                    }
                    if (packInfoTemp.Fileinfos == null || packInfoTemp.Fileinfos.Count == 0)
                    {
                        errCode = "B007";
                        ErrMsg = "文件列表中的文件信息为空  参数值：" + lstDoc;
                        return errCode;
                    }
                    if (packInfoTemp.Fileinfos.Count(c => string.IsNullOrEmpty(c.FilePath) || string.IsNullOrEmpty(c.FileHash)) > 0)
                    {
                        errCode = "B007";
                        ErrMsg = "文件列表中文件信息FilePath或FileHash为空  参数值：" + lstDoc;
                        return errCode;
                    }
                    // The extracted folder is found from the PackageID in lstDoc plus the name of
                    // the Initialize package, for example C:\t\g\bid. After a failed or check-mode
                    // validation that folder has been deleted, so B004 is returned.
                    tempDir = _tempPath + "\\" + packInfoTemp.PackageID + "\\" + Path.GetFileNameWithoutExtension(packInfo.PackageName);
                    if (!Directory.Exists(tempDir))
                    {
                        errCode = "B004";
                        ErrMsg = "需封包的文件夹不存在，文件夹路径：" + tempDir;
                        return errCode;
                    }
                    string fileHash = "";
                    // Each listed file must exist and still match the SHA-1 hash given in the
                    // list. A difference gives B003 with both hashes in ErrMsg.
                    foreach (DocInfo file in packInfoTemp.Fileinfos)
                    {
                        if (!File.Exists(file.FilePath))
                        {
                            errCode = "B004";
                            ErrMsg = "文件不存在，文件路径：" + file.FilePath;
                            return errCode;
                        }
                        fileHash = FileHelper.SHA1File(file.FilePath);
                        if (file.FileHash != fileHash)
                        {
                            errCode = "B003";
                            ErrMsg = "文件被篡改，文件路径：" + file.FilePath + "，传入的文件hash值：" + file.FileHash + "，文件hash值：" + fileHash;
                            return errCode;
                        }
                    }

                    //数据完整性校验
                    if (_jyPackInfo == null || _jyPackInfo.PackageID != packInfoTemp.PackageID)
                    {
                        // Reached when this instance has no snapshot from a FileValidation run, or
                        // when lstDoc belongs to a different package ID.
                        errCode = "B003";
                        ErrMsg = "原文件信息不存在或文件列表中的PackageID值与原PackageID不一致";
                        return errCode;
                    }
                    // The current tree is scanned recursively and typed exactly as the snapshot
                    // was in FileValidation, so the three comparisons below can be made entry by
                    // entry.
                    DirectoryInfo root = new DirectoryInfo(tempDir);
                    List<FileInfo> fileinfos = root.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    List<DocInfo> localfileinfos = new List<DocInfo>();
                    foreach (FileInfo file in fileinfos)
                    {
                        DocInfo item = new DocInfo();
                        item.FilePath = file.FullName;
                        item.FileHash = FileHelper.SHA1File(file.FullName);
                        CheckHelper.GetFileType(file, item, packInfo.PackageType);
                        localfileinfos.Add(item);
                    }

                    /*** 
                     * 比对拆包前与封包前的数据
                     * 1.是否新增新的数据
                     * 2.是否数据被修改
                     * 3.是否删除数据
                     * ***/
                    //删除数据
                    List<DocInfo> d1 = _jyPackInfo.Fileinfos.Except(localfileinfos, new DocInfoEquality()).ToList();
                    // Snapshot entries with no DocInfoEquality match in the current tree are
                    // reported as missing, one line each with parent folder and file name. errCode
                    // becomes the text 文件缺失 rather than a B code, and that text is both the return
                    // value and the key given to GetMessageByCode.
                    if (d1.Count > 0)
                    {
                        errCode = "文件缺失";
                        ErrMsg = string.Join("\r\n", d1.Select(c => string.Format("文件夹【{0}】下的文件【{1}】缺失，由于该文件在拆包时存在"
                            , Path.GetFileName(Path.GetDirectoryName(c.FilePath)), Path.GetFileName(c.FilePath))));
                        return errCode;
                    }
                    //新增数据
                    d1 = localfileinfos.Except(_jyPackInfo.Fileinfos, new DocInfoEquality()).ToList();
                    // Files present now but absent from the snapshot are reported with the same
                    // 文件缺失 code.
                    if (d1.Count > 0)
                    {
                        errCode = "文件缺失";
                        ErrMsg = string.Join("\r\n", d1.Select(c => string.Format("文件夹【{0}】下的文件【{1}】不是需封包的文件，由于该文件在拆包时不存在"
                            , Path.GetFileName(Path.GetDirectoryName(c.FilePath)), Path.GetFileName(c.FilePath))));
                        return errCode;
                    }
                    //修改数据
                    d1 = _jyPackInfo.Fileinfos.Where(c => c.FileType != EnumClass.FileType.MainFile).Except(localfileinfos.Where(c => c.FileType != EnumClass.FileType.MainFile), new DocInfoHashEquality()).ToList();
                    // Hashes are compared with DocInfoHashEquality on every entry except MainFile
                    // entries, so a MainFile may differ from its unpack-time hash. The message
                    // pairs each old hash with the current one, found by case-insensitive path.
                    if (d1.Count > 0)
                    {
                        errCode = "文件在封包过程中被篡改";
                        ErrMsg = string.Join("\r\n", d1.Select(c => string.Format("文件夹【{0}】下的文件【{1}】被篡改，拆包时文件hash值：{2}，现文件hash值：{3}"
                            , Path.GetFileName(Path.GetDirectoryName(c.FilePath)), Path.GetFileName(c.FilePath), c.FileHash, localfileinfos.First(d => d.FilePath.ToLower() == c.FilePath.ToLower()).FileHash)));
                        return errCode;
                    }
                }
                catch (Exception ex)
                {
                    errCode = "B005";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    LogHelper.WriteError(ex);
                    return errCode;
                }
                finally
                {
                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = "参数格式检查";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }
                /*** 封包 ***/
                //检查文件夹是否包含所有必填文件
                try
                {
                    // CheckHelper.GetVerifyInfo supplies the expected directories and files for
                    // this package. Required files are searched only among list entries whose
                    // SignType is not NoSign.
                    VerifyInfo verifyInfo = CheckHelper.GetVerifyInfo(packInfo);
                    List<DocInfo> files = packInfoTemp.Fileinfos.Where(c => c.SignType != EnumClass.SignType.NoSign).ToList();
                    DocInfo newfile = null;
                    foreach (VerifyDirectory item in verifyInfo.DirectoryList)
                    {
                        if (item.Required)
                        {
                            foreach (VerifyFile file in item.FileList)
                            {
                                if (file.Name != "TBGS" && file.Name != "YSGS" && item.Name != "最高投标限价文件" && file.Required)
                                {
                                    if (item.Name != "工程量清单" || packInfo.zyType != EnumClass.ZyType.通用 || isTyNewVersion)
                                    {
                                        // The match is a suffix test of the upper-cased file name
                                        // against file.Name + file.Extension exactly as
                                        // configured. For example a configured name N with
                                        // extension .PDF matches any listed file whose upper-cased
                                        // name ends in N.PDF. TBGS, YSGS and the 最高投标限价文件 folder
                                        // are exempt because they are taken from the extracted
                                        // tree later.
                                        newfile = files.FirstOrDefault(c => Path.GetFileName(c.FilePath).ToUpper().EndsWith(file.Name + file.Extension));
                                        if (newfile == null)
                                        {
                                            errCode = "B007";
                                            ErrMsg = file.Bz + "信息未传入";
                                            return errCode;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In older 通用 packages the bill travels as a spreadsheet under
                            // 其他附件资料文件: ZBQD.XLSX for CZB and TBQD.XLSX otherwise. It must be
                            // present in the list.
                            if (item.Name == "其他附件资料文件" && packInfo.zyType == EnumClass.ZyType.通用 && !isTyNewVersion)
                            {
                                string newFileName = packInfo.PackageType == WjType.CZB ? "ZBQD.XLSX" : "TBQD.XLSX";
                                newfile = files.FirstOrDefault(c => Path.GetFileName(c.FilePath).ToUpper().EndsWith(newFileName));
                                if (newfile == null)
                                {
                                    errCode = "B007";
                                    ErrMsg = (packInfo.PackageType == WjType.CZB ? "招标" : "投标") + "工程量清单非XML数据文件信息未传入";
                                    return errCode;
                                }
                            }
                        }
                    }
                    //检查完毕通过则开始封包
                    if (Directory.Exists(temppackpath))
                        Directory.Delete(temppackpath, true);
                    // appendpath ends up as the folder of the last optional directory other than
                    // 补正说明文件, in config order. Leftover files, or the whole 其他附件资料文件 folder, are
                    // moved there after the loop.
                    string filepath = "";
                    string appendpath = "";
                    foreach (VerifyDirectory verdir in verifyInfo.DirectoryList)
                    {
                        // Folders are created in config order, with two exceptions. 补正说明文件 is
                        // moved whole if present. In the special layouts 其他附件资料文件 is also skipped,
                        // because Directory.Move below requires that its destination does not
                        // exist yet.
                        filepath = Path.Combine(temppackpath, verdir.Name);
                        if (!Directory.Exists(filepath) && verdir.Name != "补正说明文件" &&
                            (packInfo.TbwjlType != EnumClass.TbwjType.商务标 && !isxinban && !islv && !istownspeical && !istownspeicalForGCZCB || verdir.Name != "其他附件资料文件"))
                            Directory.CreateDirectory(filepath);
                        if (verdir.Required)
                        {
                            // Older 通用 packages skip the files of the required 工程量清单 folder, which
                            // stays empty; their bill goes with 其他附件资料文件.
                            if (verdir.Name == "工程量清单" && packInfo.zyType == EnumClass.ZyType.通用 && !isTyNewVersion)
                            {
                                continue;
                            }
                            foreach (VerifyFile file in verdir.FileList)
                            {
                                if (file.Name != "TBGS" && file.Name != "YSGS" && verdir.Name != "最高投标限价文件")
                                {
                                    if (file.Required)
                                    {
                                        newfile = files.FirstOrDefault(c => Path.GetFileName(c.FilePath).ToUpper().EndsWith(file.Name + file.Extension));
                                        // Required files are moved, not copied, from the paths
                                        // given in lstDoc. Once moved they are gone from tempDir,
                                        // so the leftover sweep below cannot pick them up a second
                                        // time.
                                        File.Move(newfile.FilePath, Path.Combine(filepath, Path.GetFileName(newfile.FilePath)));
                                    }
                                }
                                else
                                {
                                    // TBGS, YSGS and every file of 最高投标限价文件 are taken from the
                                    // folder of the same name in the extracted tree, matched by
                                    // the suffix of the upper-cased full path. If the file is
                                    // absent, B004 is returned; if the folder itself is missing,
                                    // Directory.GetFiles throws into the B005 catch.
                                    appendpath = Path.Combine(tempDir, verdir.Name);
                                    string[] newfiles = Directory.GetFiles(appendpath);
                                    string newfilepath = newfiles.FirstOrDefault(c => c.ToUpper().EndsWith(file.Name + file.Extension));
                                    if (string.IsNullOrEmpty(newfilepath))
                                    {
                                        errCode = "B004";
                                        ErrMsg = file.Bz + "不存在";
                                        return errCode;
                                    }
                                    File.Move(newfilepath, Path.Combine(filepath, Path.GetFileName(newfilepath)));
                                }
                            }
                        }
                        else
                        {
                            if (verdir.Name == "补正说明文件")
                            {
                                string newfileDir = Path.Combine(tempDir, verdir.Name);
                                if (Directory.Exists(newfileDir))
                                    Directory.Move(newfileDir, filepath);
                            }
                            else
                                appendpath = filepath;
                        }
                    }
                    // Special layouts move the extracted 其他附件资料文件 folder as a whole to appendpath.
                    // Otherwise every file left under tempDir is moved flat into appendpath,
                    // skipping any name already present there. In that case an older 通用 *qd.xlsx
                    // goes into a 招标 or 投标 工程量清单非XML数据文件 subfolder.
                    if (packInfo.TbwjlType == EnumClass.TbwjType.商务标 || isxinban || islv || istownspeical || istownspeicalForGCZCB)
                    {
                        Directory.Move(Path.Combine(tempDir, "其他附件资料文件"), appendpath);
                    }
                    else
                    {
                        List<string> files1 = new List<string>();
                        FileHelper.GetAllFileByDirectoryPath(tempDir, files1);
                        string newfilename = "";
                        foreach (string file in files1)
                        {
                            newfilename = Path.GetFileName(file);
                            if (packInfo.zyType == EnumClass.ZyType.通用 && appendpath.Contains("其他附件资料文件") && newfilename.ToLower().EndsWith("qd.xlsx") && !isTyNewVersion)
                            {
                                string fullpath = Path.Combine(appendpath, packInfo.PackageType == WjType.CZB ? "招标工程量清单非XML数据文件" : "投标工程量清单非XML数据文件");
                                if (!File.Exists(Path.Combine(fullpath, newfilename)))
                                {
                                    if (!Directory.Exists(fullpath))
                                        Directory.CreateDirectory(fullpath);
                                    File.Move(file, Path.Combine(fullpath, newfilename));
                                }

                            }
                            else
                            {
                                if (!File.Exists(Path.Combine(appendpath, newfilename)))
                                    File.Move(file, Path.Combine(appendpath, newfilename));
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    errCode = "B005";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    LogHelper.WriteError(ex);
                    return errCode;
                }
                finally
                {
                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = "准备待封包的文件";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }
                try
                {
                    // The output sits beside the source package: D:\in\bid.CTB is zipped from
                    // temppackpath as D:\in\bid_Sign.CTB with optimal compression.
                    string packFileName = Path.GetDirectoryName(packInfo.PackageName) + "\\" + Path.GetFileNameWithoutExtension(packInfo.PackageName) + "_Sign" + Path.GetExtension(packInfo.PackageName);
                    ZipFileHelper.DoZipFiles(temppackpath, packFileName, System.IO.Compression.CompressionLevel.Optimal, false);
                    // The tender size rules repeat those of FileValidation, but here they measure
                    // the zipped output. An oversize result is deleted, with deletion errors
                    // ignored, and B013 is returned with the displayed limit.
                    if (packInfo.PackageType == WjType.CTB || packInfo.PackageType == WjType.CYS || packInfo.PackageType == WjType.ATB || packInfo.PackageType == WjType.BTB || packInfo.PackageType == WjType.FTB || packInfo.PackageType == WjType.RTB || packInfo.PackageType == WjType.QTB || packInfo.PackageType == WjType.QYS || packInfo.PackageType == WjType.UTB)
                    {
                        FileInfo fileinfo = new FileInfo(packFileName);
                        string bzz = "";
                        int packsizeStandard = 55;
                        if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                            if ((packInfo.PackageType == WjType.CTB && packInfo.zyType == EnumClass.ZyType.房建市政 && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_33_2019") >= 0) || (packInfo.PackageType == WjType.QTB && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_2_2023") >= 0 && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_7_2023") < 0) || (packInfo.PackageType == WjType.CTB && (packInfo.zyType == EnumClass.ZyType.园林绿化 || packInfo.zyType == EnumClass.ZyType.水利)))
                                packsizeStandard = 80;
                            else
                                packsizeStandard = 100;
                        if (packInfo.PackageType == WjType.QTB && (packInfo.TbwjlType == EnumClass.TbwjType.投标文件 || packInfo.TbwjlType == EnumClass.TbwjType.技术标) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_7_2023") >= 0)//工程总承包2023技术标修改为80M
                            packsizeStandard = 80;
                        if (packInfo.PackageType == WjType.CTB && packInfo.zyType == EnumClass.ZyType.房建市政 && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_39_2019") >= 0)
                            packsizeStandard = 75;
                        if (isSpecialWj)
                            packsizeStandard = 100;
                        if (packsizeStandard == 55)
                            bzz = "50";
                        else if (packsizeStandard == 75)
                            bzz = "70";
                        else
                            bzz = packsizeStandard.ToString();
                        if (fileinfo.Length > packsizeStandard * 1024 * 1024)//大于packsizeStandard M
                        {
                            try
                            {
                                File.Delete(packFileName);
                            }
                            catch
                            {
                            }
                            errCode = "B013";
                            ErrMsg = "封包后的文件大小不能超过" + bzz + "M";
                            return errCode;
                        }
                    }
                    SignPackageName = packFileName;
                    SignPackageHash = FileHelper.SHA1File(packFileName);
                    if (packInfo.Fileinfos == null)
                        packInfo.Fileinfos = new List<DocInfo>();
                    else
                        packInfo.Fileinfos.Clear();
                    packInfo.PackageHash = SignPackageHash;
                    // Only files directly inside each top-level output folder are listed. Files in
                    // the 工程量清单非XML数据文件 subfolder, or nested inside moved folders, are zipped but
                    // do not appear in LstDoc.
                    string[] filedir = Directory.GetDirectories(temppackpath);
                    foreach (string dir in filedir)
                    {
                        string[] packfiles = Directory.GetFiles(dir);
                        foreach (string packfile in packfiles)
                        {
                            FileInfo file = new FileInfo(packfile);
                            DocInfo item = new DocInfo();
                            item.FilePath = file.FullName;
                            item.FileHash = FileHelper.SHA1File(file.FullName);
                            CheckHelper.GetFileType(file, item, packInfo.PackageType);
                            packInfo.Fileinfos.Add(item);
                        }
                    }
                    LstDoc = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(packInfo);
                }
                catch (Exception ex)
                {
                    // Any exception while zipping, hashing or listing becomes B008. The build
                    // folder is still removed in the outer finally.
                    errCode = "B008";
                    ErrMsg = ex.Message;
                    _exception = ex;
                    LogHelper.WriteError(ex);
                    return errCode;
                }
                finally
                {
                    ProcessInfo processInfo = new ProcessInfo();
                    processInfo.Name = "文件封包";
                    processInfo.IsPass = errCode == "000";
                    processInfo.Message = ErrMsg;
                    resultData.ProcessList.Add(processInfo);
                }
            }
            catch (Exception ex)
            {
                errCode = "B005";
                ErrMsg = ex.Message;
                _exception = ex;
                LogHelper.WriteError(ex);
                return errCode;
            }
            finally
            {
                if (errCode != "000")
                    resultData.Result = false;
                resultData.ErrorCode = errCode;
                resultData.CodeMessage = MsgConstant.GetMessageByCode(resultData.ErrorCode);
                LogMsg = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(resultData);
                try
                {
                    // The unpack folder and the build folder are deleted whatever the result.
                    // Packing again therefore needs another successful FileUnPack first.
                    if (packInfoTemp != null && !string.IsNullOrEmpty(packInfoTemp.PackageID) && Directory.Exists(_tempPath + "\\" + packInfoTemp.PackageID))
                        Directory.Delete(_tempPath + "\\" + packInfoTemp.PackageID, true);
                    if (Directory.Exists(temppackpath))
                        Directory.Delete(temppackpath, true);
                }
                catch (Exception ex)
                {
                    _exception = ex;
                    LogHelper.WriteError(ex);
                }
                LogHelper.WriteLog(string.Format("操作类型：{0}\r\n电子招投标文件类型：{1}\r\n源文件路径：{2}\r\n临时解压路径：{3}\r\n过程信息：{4}\r\n分包后文件信息：{5}\r\n参数信息：{6}"
                    , "电子招投标文件封包", packInfo.PackageType, packInfo.PackageName, tempDir, LogMsg, LstDoc, lstDoc));
            }

            //电子文件自定义异常代码 000-校验成功
            return errCode;
        }
        /// <summary>
        /// 获取目标文件
        /// </summary>
        /// <param name="Filter">过滤条件</param>
        /// <returns></returns>
        public string GetVerifyFilePath(string Filter)
        {
            // Filter uses the OpenFileDialog syntax description|pattern, for example
            // 施工电子招标文件|*.CZB. A malformed filter makes the setter throw ArgumentException, which
            // is not caught here.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = Filter;

            // Any result other than OK, such as a cancel, returns an empty string.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileName;
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取临时解压路径
        /// </summary>
        /// <returns></returns>
        public string GetTempPath()
        {
            // Resolves to %APPDATA%\wjyz without creating the folder. If APPDATA is unset,
            // Path.Combine receives null and throws ArgumentNullException.
            return Path.Combine(Environment.GetEnvironmentVariable("APPDATA"), "wjyz");
        }
        public string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }
        public string GetFileSize(string path)
        {
            if (File.Exists(path))
            {
                // The file is opened only to read its length. FileStream with FileMode.Open asks
                // for read/write access, so a read-only or locked file throws instead of returning
                // a size. A missing file returns an empty string.
                using (System.IO.FileStream filestream = new System.IO.FileStream(path, System.IO.FileMode.Open))
                {
                    return GetFileSizeStr(filestream.Length);
                }
            }
            return "";
        }
        /// <summary>
        /// 将文件值换算为kb，mb
        /// </summary>
        /// <param name="byteCount"></param>
        /// <returns></returns>
        private string GetFileSizeStr(double byteCount)
        {
            // Uses 1024-based thresholds with the format ##.##, which drops trailing zeros: 1536
            // bytes gives 1.5 KB, 1048576 bytes gives 1 MB, 1 to 1023 bytes give 1 KB, and 0 gives
            // an empty string.
            string size = "";
            if (byteCount >= 1073741824.0)
                size = String.Format("{0:##.##}", byteCount / 1073741824.0) + " GB";
            else if (byteCount >= 1048576.0)
                size = String.Format("{0:##.##}", byteCount / 1048576.0) + " MB";
            else if (byteCount >= 1024.0)
                size = String.Format("{0:##.##}", byteCount / 1024.0) + " KB";
            else if (byteCount > 0 && byteCount < 1024.0)
                size = "1 KB";
            return size;
        }

        /// <summary>
        /// Static, so every instance in the process shares the result of the most recent Browse.
        /// GetBrowsePath and GetBrowseTree return null until a Browse call has stored its values.
        /// </summary>
        private static string BrowsePath { get; set; }
        private static string Browsetreejson { get; set; }
        public string Browse(string FilePath, string fileType, string zblb)
        {
            try
            {
                string extension = "";
                // fileType 1 selects the 招标 root label with .FZB or .CZB; any other value selects
                // the 投标 label with .FTB or .CTB. zblb jl picks the supervision extension and sg
                // the construction one.
                if (fileType == "1")
                {
                    fileType = "招标文件";
                    if (zblb == "jl")
                        extension = ".FZB";
                    else if (zblb == "sg")
                        extension = ".CZB";
                }
                else
                {
                    fileType = "投标文件";
                    if (zblb == "jl")
                        extension = ".FTB";
                    else if (zblb == "sg")
                        extension = ".CTB";
                }
                // The extension is removed with a case-sensitive Replace. For example
                // D:\in\bid.CTB with fileType 2 and zblb sg is unzipped into D:\in\bid, and that
                // folder is remembered in BrowsePath.
                string dirPath = FilePath.Replace(extension, "");
                BrowsePath = dirPath;
                if (!System.IO.Directory.Exists(dirPath))
                {
                    System.IO.Directory.CreateDirectory(dirPath);
                }
                // UnZipfolderstr returns the extracted entries as paths. Each path is split on
                // backslashes, empty parts are dropped, and the segments are merged into the tree
                // under the root node with id 1.
                List<string> unzipFiles = Selrivik.EbidFile.Helper.ZipFileHelper.UnZipfolderstr(FilePath, dirPath);
                var tree = new List<tree>();
                var node = new tree { id = 1, text = fileType };

                foreach (string t in unzipFiles)
                {
                    var strs =
                        t.Split(new char[] { '\\' }).ToList();
                    strs.RemoveAll(a => a == "");
                    AddTreeNode(node, strs, "");
                }

                tree.Add(node);
                // The tree JSON is stored in Browsetreejson instead of being returned. The method
                // returns an empty string on success and 错误 followed by the exception message on
                // failure.
                Browsetreejson = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(tree);
            }
            catch (Exception ex)
            {
                return "错误" + ex.Message;
            }
            return "";

        }
        /// <summary>
        /// 添加文件夹和文件
        /// </summary>
        /// <param name="treenode"></param>
        /// <param name="strings"></param>
        /// <param name="partent"></param>
        private void AddTreeNode(Selrivik.EbidFile.tree treenode, List<string> strings, string partent)
        {
            // Merges one split path into the tree recursively. The first segment reuses a child
            // with the same text or creates one with id parent.id * 10 + child count + 1: the root
            // 1 gets children 11 and 12, and the first child of 12 is 121. The remaining segments
            // recurse into that child, and the caller's list is consumed by RemoveAt.
            if (treenode.children == null)
            {
                treenode.children = new List<tree>();
            }
            var paren = treenode.children.FirstOrDefault(a => a.text == strings[0]);
            if (paren == null)
            {
                paren = new tree { id = treenode.id * 10 + treenode.children.Count + 1, text = strings[0] };
            }
            // A node is attached only when no sibling has the same text and partent is empty or
            // equals this node's text. Every recursive call passes the current node's text, so the
            // partent test can only fail on the first call.
            if (treenode.children.Count(a => a.text == strings[0]) <= 0 && (string.IsNullOrEmpty(partent) || partent == treenode.text))
            {
                treenode.children.Add(paren);
            }
            if (strings.Count > 1)
            {
                string par = strings[0];
                strings.RemoveAt(0);
                AddTreeNode(paren, strings, par);
            }
            else
            {
                // A last segment with no dot and no 无 gets a single child named 无, and that child
                // ends the recursion because it contains 无. A segment with a dot stays a leaf.
                if (!strings[0].Contains(".") && !strings[0].Contains("无"))
                {
                    AddTreeNode(paren, new List<string>() { "无" }, strings[0]);
                }
            }
        }

        /// <summary>
        /// 用xsl转换xml为html
        /// </summary>
        /// <param name="path">xml路径</param>
        /// <param name="xslturl">xsl路径</param>
        /// <returns></returns>
        public string Gethtmlforxml(string path, string xslturl)
        {
            // The whole file is read into memory and parsed through XmlTextReader with XmlResolver
            // set to null, so external entities and DTDs referenced by the document are not
            // fetched.
            using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                byte[] bts = new byte[fs.Length];
                fs.Read(bts, 0, (int)fs.Length);
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                System.IO.MemoryStream mm = new System.IO.MemoryStream(bts);
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(mm);
                xmlreader.XmlResolver = null;
                xmlDoc.Load(xmlreader);
                XPathNavigator docNav = xmlDoc.CreateNavigator();
                // Each 数据项子目 whose 数据项代码 is FZ030080 holds XML as text. The node is emptied, and
                // its text is appended as parsed markup to every 正文 element, so the stylesheet
                // sees real elements. Text that is not well-formed XML makes AppendChild throw.
                foreach (XPathNavigator n in docNav.Select("//正文/数据项子目[@数据项代码='FZ030080']"))
                {
                    var v = n.Value;
                    // Only this exact declaration, with double quotes and upper-case UTF-8, is
                    // removed; any other spelling stays in the text.
                    v = v.Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?>", "");
                    n.SetValue("");
                    foreach (XPathNavigator n2 in docNav.Select("//正文"))
                    {
                        n2.AppendChild(v);
                    }
                }
                System.IO.StringWriter writer = new System.IO.StringWriter();
                XslCompiledTransform xslt = new XslCompiledTransform();
                // The stylesheet, unlike the document, is loaded with an XmlUrlResolver, so its
                // imports and includes are resolved. XsltSettings.Default leaves script blocks and
                // the document() function disabled. The HTML is returned as a string.
                xslt.Load(xslturl, XsltSettings.Default, new XmlUrlResolver());
                xslt.Transform(docNav, null, writer);
                return writer.ToString();
            }
        }
        /// <summary>
        /// Returns the folder unpacked by the most recent Browse call in this process, or null
        /// before any call has stored one.
        /// </summary>
        public string GetBrowsePath()
        {
            return BrowsePath;
        }
        /// <summary>
        /// Returns the JSON tree stored by the most recent Browse that reached serialisation.
        /// </summary>
        public string GetBrowseTree()
        {
            return Browsetreejson;
        }
    }
}
