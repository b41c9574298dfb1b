/*
 * Pairs each error code with a display message. ERR_CODE constants hold the codes and ERR_MSG
 * constants hold the matching text. A codes cover file access, unpacking and conversion. B codes
 * cover validation, tampering, missing files, size limits, parameters, sealing and versions.
 * GetMessageByCode turns a code into its message and returns the input unchanged when no case
 * matches.
 */
namespace Selrivik.EbidFile
{
     /// <summary>
     /// 系统异常代码
     /// </summary>
    public class MsgConstant
    {
        /// <summary>
        /// 正常状态
        /// </summary>
        public const string ERR_CODE_000 = "000";
        /// <summary>
        /// Each ERR_MSG constant follows the code it belongs to and is what GetMessageByCode
        /// returns for that code.
        /// </summary>
        public const string ERR_MSG_000 = "";
        /// <summary>
        ///文件读取失败，权限不够
        /// </summary>
        public const string ERR_CODE_A001 = "A001";
        public const string ERR_MSG_A001 = "文件读取失败，权限不够";
        /// <summary>
        ///文件写入失败，权限不够
        /// </summary>
        public const string ERR_CODE_A002 = "A002";
        public const string ERR_MSG_A002 = "文件写入失败，权限不够";
        /// <summary>
        ///文件被占用
        /// </summary>
        public const string ERR_CODE_A003 = "A003";
        public const string ERR_MSG_A003 = "文件被占用";
        /// <summary>
        ///拆包失败，文件损坏
        /// </summary>
        public const string ERR_CODE_A004 = "A004";
        public const string ERR_MSG_A004 = "拆包失败，文件损坏";
        /// <summary>
        ///文件转换为xml失败
        /// </summary>
        public const string ERR_CODE_A005 = "A005";
        /// <summary>
        /// A005 to A008 have no case in GetMessageByCode, so looking up these codes returns the
        /// code string itself, not these constants.
        /// </summary>
        public const string ERR_MSG_A005 = "";
        /// <summary>
        ///短格式转长格式失败
        /// </summary>
        public const string ERR_CODE_A006 = "A006";
        public const string ERR_MSG_A006 = "";
        /// <summary>
        ///通过xml生产excel文件失败
        /// </summary>
        public const string ERR_CODE_A007 = "A007";
        public const string ERR_MSG_A007 = "";
        /// <summary>
        ///通过XSLT将XML转换excel失败
        /// </summary>
        public const string ERR_CODE_A008 = "A008";
        public const string ERR_MSG_A008 = "";
        /// <summary>
        ///XSD检验失败
        /// </summary>
        public const string ERR_CODE_B001 = "B001";
        /// <summary>
        /// B001 and B002 separate schema failures from business-rule failures on the same data.
        /// </summary>
        public const string ERR_MSG_B001 = "XSD检验失败";
        /// <summary>
        ///数据业务检验失败
        /// </summary>
        public const string ERR_CODE_B002 = "B002";
        public const string ERR_MSG_B002 = "数据业务检验失败";
        /// <summary>
        ///文件在封包过程中被篡改
        /// </summary>
        public const string ERR_CODE_B003 = "B003";
        public const string ERR_MSG_B003 = "文件在封包过程中被篡改";
        /// <summary>
        ///文件缺失
        /// </summary>
        public const string ERR_CODE_B004 = "B004";
        public const string ERR_MSG_B004 = "文件缺失";
        /// <summary>
        ///未知错误
        /// </summary>
        public const string ERR_CODE_B005 = "B005";
        public const string ERR_MSG_B005 = "未知错误";
        /// <summary>
        ///PDF大小超出限制
        /// </summary>
        public const string ERR_CODE_B006 = "B006";
        public const string ERR_MSG_B006 = "PDF大小超出限制";
        /// <summary>
        ///参数错误
        /// </summary>
        public const string ERR_CODE_B007 = "B007";
        public const string ERR_MSG_B007 = "参数错误";
        /// <summary>
        ///封包失败
        /// </summary>
        public const string ERR_CODE_B008 = "B008";
        public const string ERR_MSG_B008 = "封包失败";
        /// <summary>
        ///文件结构错误
        /// </summary>
        public const string ERR_CODE_B009 = "B009";
        public const string ERR_MSG_B009 = "文件结构错误";
        /// <summary>
        ///版本号错误
        /// </summary>
        public const string ERR_CODE_B010 = "B010";
        /// <summary>
        /// The B010 text is narrower than its summary: it reports a standard-text version that is
        /// not supported, while B011 covers a version that could not be read at all.
        /// </summary>
        public const string ERR_MSG_B010 = "不支持的标准文本版本号";
        /// <summary>
        ///文件版本号读取失败
        /// </summary>
        public const string ERR_CODE_B011 = "B011";
        public const string ERR_MSG_B011 = "文件版本号读取失败";
        /// <summary>
        ///未选择文件
        /// </summary>
        public const string ERR_CODE_B012 = "B012";
        /// <summary>
        /// The B012 text names the tender e-file specifically, not any selected file.
        /// </summary>
        public const string ERR_MSG_B012 = "未选择招标电子文件";
        /// <summary>
        ///文件大小超出限制
        /// </summary>
        public const string ERR_CODE_B013 = "B013";
        public const string ERR_MSG_B013 = "文件大小超出限制";

        /// <summary>
        /// Matching is exact and case-sensitive, because a switch on string compares ordinally, so
        /// "a001" is not found and comes back as "a001". A null code also falls to default and
        /// returns null.
        /// </summary>
        public static string GetMessageByCode(string code)
        {
            switch (code)
            {
                // The cases use the constants rather than literals, so changing a code's value
                // keeps its lookup in step.
                case MsgConstant.ERR_CODE_000:
                    return MsgConstant.ERR_MSG_000;
                case MsgConstant.ERR_CODE_A001:
                    return MsgConstant.ERR_MSG_A001;
                case MsgConstant.ERR_CODE_A002:
                    return MsgConstant.ERR_MSG_A002;
                case MsgConstant.ERR_CODE_A003:
                    return MsgConstant.ERR_MSG_A003;
                case MsgConstant.ERR_CODE_A004:
                    return MsgConstant.ERR_MSG_A004;
                case MsgConstant.ERR_CODE_B001:
                    return MsgConstant.ERR_MSG_B001;
                case MsgConstant.ERR_CODE_B002:
                    return MsgConstant.ERR_MSG_B002;
                case MsgConstant.ERR_CODE_B003:
                    return MsgConstant.ERR_MSG_B003;
                case MsgConstant.ERR_CODE_B004:
                    return MsgConstant.ERR_MSG_B004;
                case MsgConstant.ERR_CODE_B005:
                    return MsgConstant.ERR_MSG_B005;
                case MsgConstant.ERR_CODE_B006:
                    return MsgConstant.ERR_MSG_B006;
                case MsgConstant.ERR_CODE_B007:
                    return MsgConstant.ERR_MSG_B007;
                case MsgConstant.ERR_CODE_B008:
                    return MsgConstant.ERR_MSG_B008;
                case MsgConstant.ERR_CODE_B009:
                    return MsgConstant.ERR_MSG_B009;
                case MsgConstant.ERR_CODE_B010:
                    return MsgConstant.ERR_MSG_B010;
                case MsgConstant.ERR_CODE_B011:
                    return MsgConstant.ERR_MSG_B011;
                case MsgConstant.ERR_CODE_B012:
                    return MsgConstant.ERR_MSG_B012;
                // A new code needs both its constant pair and a case here; without the case it
                // falls to default.
                case MsgConstant.ERR_CODE_B013:
                    return MsgConstant.ERR_MSG_B013;
                default:
                    // Echoing the input means an unknown code, or text passed in place of a code,
                    // is returned as is rather than lost.
                    return code;
            }
        }
        
    }
}
