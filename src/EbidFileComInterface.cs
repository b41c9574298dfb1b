/*
 * Declares the COM surface of the ebid file library. It imports the IObjectSafety contract,
 * defines numeric codes for file kinds (WjType) and list types (QDType), and exposes
 * ICheckEbidFile. Through ICheckEbidFile a COM client initializes the library, unpacks, checks
 * list files, packs, verifies and browses package contents. Every method returns a string, and
 * read-only properties expose the package name and hash, signers, document list, log and version.
 */
using System;
using System.Runtime.InteropServices;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// ComImport with this IID binds to the existing native IObjectSafety interface.
    /// InterfaceIsIUnknown makes it vtable-only, so the method order here must match the native
    /// declaration.
    /// </summary>
    [ComImport]
    [Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectSafety
    {
        /// <summary>
        /// PreserveSig makes the call return the HRESULT as an Int32 instead of turning failures
        /// into exceptions. The U4 marshalling passes the option flags as 32-bit unsigned values.
        /// </summary>
        [PreserveSig]
        Int32 GetInterfaceSafetyOptions(
                                          ref Guid riid,
                                          [MarshalAs(UnmanagedType.U4)]
				                          ref Int32 pdwSupportedOptions,
                                          [MarshalAs(UnmanagedType.U4)]
				                          ref Int32 pdwEnabledOptions);
        /// <summary>
        /// dwOptionSetMask selects which option bits to change, and dwEnabledOptions gives the new
        /// values for those bits.
        /// </summary>
        [PreserveSig]
        Int32 SetInterfaceSafetyOptions(
                                         ref Guid riid,
                                         [MarshalAs(UnmanagedType.U4)]
				                         Int32 dwOptionSetMask,
                                         [MarshalAs(UnmanagedType.U4)]
				                         Int32 dwEnabledOptions);
    }


    /// <summary>
    /// Most kinds come in consecutive ZB/TB pairs, such as FZB=1/FTB=2 and CZB=3/CTB=4. PBWJ is the
    /// only negative value.
    /// </summary>
    public enum WjType
    {
        //掌上系统的工程情况检查文件
        PBWJ = -1,
        //分包询价明细表-XML文件
        FZB=1,
        //分包数据文件
        FTB=2,
        //总包工程量清单
        CZB=3,
        //总包投标工程量
        CTB=4,
        //工程量查阅浏览文件
        CZY=5,
        //澄清变更记录
        CYS=6,
        AZB=7,
        ATB=8,
        //总包施工组织设计
        BZB = 9,
        //总包施工组织设计标书
        BTB = 10,
        UZB = 11,
        UTB = 12,
        RZB=13,
        RTB=14,
        //渠首安会签清单
        QZB=15,
        QTB=16,
        //渠首总包工程量查阅浏览文件
        QZY=17,
        QYS = 18,
    }

    //清单类型，模板类型，投标文件类型
    public enum QDType
    {
        /// <summary>
        /// Values start at 1, so default(QDType), which is 0, matches no named member.
        /// </summary>
        TYBZ = 1,
        SLBZ = 2,
    }

    /// <summary>
    /// This Guid is the interface's identity for COM clients, so changing it or reordering members
    /// would break clients compiled against it.
    /// </summary>
    [Guid("74B84449-7BF8-48D8-989B-BEFA6DAC1BD1")]
    public interface ICheckEbidFile
    {
        //初始化施工项目文件校验库
        void Initialize(string packageName, int packageType, string tempDir);

        //施工文件解包
        string FileUnPack(string zbwjPath = "");

        //校验清单文件（COM版，专门用来支持Electron校验清单）
        string CheckQdwj(string filePath, string qdVersion, bool isZbqd, string zbqdPath = "");

        /// <summary>
        /// Unlike CheckQdwj, this takes no isZbqd flag.
        /// </summary>
        string CheckZgxjQdwj(string filePath, string qdVersion, string zbqdPath = "");

        //12校验工程量清单文件（招标&投标）
        string CheckQdwj(string filePath, string qdVersion, bool isZbqd, string dataVersion, string fileVersion, string zbqdPath = "", bool iszgxjwj = false);

        //施工文件打包
        string FilePack(string lstDoc);

        //施工文件验证
        string FileVerify();

        //0-基本属性，包含校验包信息、报文类型、版本信息等
        string SignPackageName { get; }
        string SignPackageHash { get; }
        //挂接证书列表
        string LstSigner { get; }
        //签名包包含的文档列表
        string LstDoc { get; }

        //在浏览当前包时，通过指定路径读取服务器上的文件文件路径
        string GetFileName(string path);
        //在浏览当前包时，通过指定路径获取文件大小
        string GetFileSize(string path);
        //浏览时通过XML文件和HTML文件生成HTML进行浏览
        string Browse(string FilePath, string fileType, string xmlb);
        //使用指定Xml文件和Xslt文件生成Html
        string Gethtmlforxml(string path, string xslturl);
        //获取HTML文件在磁盘上的路径
        string GetBrowsePath();
        //20-03获取文件树信息
        string GetBrowseTree();

        //解包、验证日志信息
        string LogMsg { get; }
        //部分成果文件版本信息
        string Version { get; }
    }


}
