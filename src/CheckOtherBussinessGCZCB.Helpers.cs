/*
 * Validation helpers for the construction qualification form that scan XElement lists of 数据项子目
 * items and 数据表子目 tables, whose rows are 数据行子目 holding 数据列子目 columns, and match entries by their
 * 数据项代码, 数据表代码 or 数据列代码 attribute. Findings reach the caller in three ways: codes added to a
 * caller's list, messages appended to a shared StringBuilder, or a bool result or ref flag set to
 * false. When a check fails, CheckHelper looks up the field's validation data in ValidateConfig so
 * the message can describe the field, and any lookup error text is appended as well. Credit codes
 * are accepted at 18 characters, while 10-character organisation codes are verified by the
 * weighted checksum in CheckJGDMIsValid. Identity numbers are only checked for being exactly 18
 * characters long.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Windows.Forms;
using Selrivik.EbidFile.Dict;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 施工资质表
    /// </summary>
    public partial class CheckOtherBussinessGCZCB : ICheckOther
    {
        #region 数据标签检查
        #region 1.申请人是否为项目业主或其代理人
        /// <summary>
        /// 数据项为申请人是否为项目业主或其代理人为是时的几个数据项是否填写
        /// </summary>
        /// <param name="code">1.申请人是否为项目业主或其代理人数据代码</param>
        /// <param name="dataList">数据值集合</param>
        /// <param name="codeList">需要检核是否填写的数据项的数据代码集合</param>
        /// <param name="isEmpty">代码代表的数据项是否为空，true为空，false为非空</param>
        private void CheckSjxSfwk(string code, List<XElement> dataList, List<string> codeList, bool isEmpty = true)
        {
            // Counts items whose code matches and whose value is empty when isEmpty is true, or
            // non-empty when it is false. Several matches still add the code only once per call,
            // but repeated calls with the same code can add it again.
            int mycount = dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && ((isEmpty && string.IsNullOrEmpty(c.Value)) || (!isEmpty && !string.IsNullOrEmpty(c.Value))));
            if (mycount > 0)
            {
                codeList.Add(code);
            }
        }
        #endregion

        #region 2.资质证书编号
        /// <summary>
        /// 数据项为资质证书编号值为✪时，检查资质证书颁发日期、资质证书有效期是否为空
        /// </summary>
        /// <param name="code">代码（资质证书颁发日期、资质证书有效期）</param>
        /// <param name="dataList">数据值集合</param>
        /// <param name="validateConfig">包含验证方式配置文件和数值类型配置文件的对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="err">检查结果，出错时为false</param>
        private void CheckSjxWk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            // The message is produced only when no item with this code has an empty value, which
            // also holds when the list has no item with this code at all.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && string.IsNullOrEmpty(c.Value)) == 0)
            {
                string errMessage;
                // Looks up the field's validation data; a lookup problem comes back through
                // errMessage and its text is added to errMsg.
                var data = CheckHelper.GetColumnValidateData(code, validateConfig, out errMessage);
                if (!string.IsNullOrEmpty(errMessage))
                {
                    errMsg.AppendLine(errMessage);
                    err = false;
                }
                // The field description is appended only when the lookup found data, and err ends
                // up false in either case.
                if (data != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                err = false;
            }
        }
        #endregion

        /// <summary>
        /// 取数据行中指定数据列的数值，并累加到fzValue
        /// </summary>
        /// <param name="code">数据列代码</param>
        /// <param name="sjh">数据行</param>
        /// <param name="fzValue">累加值</param>
        private static void GetFzValueByCode(string code, XElement sjh, ref decimal? fzValue)
        {
            decimal value;
            // Only the first column with the code is read; a missing column, or a value that
            // decimal.TryParse rejects, leaves fzValue untouched.
            var sjl = sjh.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == code);
            if (sjl != null && decimal.TryParse(sjl.Value, out value))
            {
                // A null total is seeded with the first parsed value rather than added to, so null
                // still means no value was found: starting from null, "3.5" gives 3.5 and then "2"
                // gives 5.5.
                if (fzValue.HasValue)
                    fzValue = fzValue + value;
                else
                    fzValue = value;
            }
        }

        #region 5.填报企业营业执照统一社会信用代码（组织机构代码证号）
        /// <summary>
        /// 检核数据项目录下一企业营业执照统一社会信用代码（组织机构代码证）的长度是否符合要求，如果不符合要求，给出提示
        /// </summary>
        /// <param name="code">一企业营业执照统一社会信用代码（组织机构代码证）数据代码</param>
        /// <param name="dataList">数据值集合</param>
        /// <returns></returns>
        private static bool CheckJgdmzAndXydmForSjx(string code, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            var errMessage = "";
            // A failed configuration lookup ends the check at once with false, before any value is
            // examined.
            var data = CheckHelper.GetColumnValidateData(code, validateConfig, out errMessage);
            if (!string.IsNullOrEmpty(errMessage))
            {
                errMsg.AppendLine(errMessage);
                return false;
            }
            // Every item with the code is checked in order, and the first bad value appends one
            // message and returns false, so later items are not reported.
            var list = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code).ToList();
            foreach (var sjx in list)
            {
                // Empty values are skipped here, and 18-character values are taken as unified
                // social credit codes without any further test.
                if (string.IsNullOrEmpty(sjx.Value))
                    continue;

                else if (sjx.Value.Length == 18)
                    continue;
                else if (sjx.Value.Length == 10)
                {
                    // A 10-character value is treated as an organisation code and passed to the
                    // checksum validator, whose non-empty return is the error text.
                    errMessage = CheckJGDMIsValid(sjx.Value);
                    if (!string.IsNullOrEmpty(errMessage))
                    {
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true) + "。" + errMessage);
                        else
                            errMsg.AppendLine(errMessage);
                        return false;
                    }
                }
                else
                {
                    // Any other length is rejected with Error_LENGTH_JGDMORXYDM, prefixed by the
                    // field description when the config data was found.
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true) + "。" + Error_LENGTH_JGDMORXYDM);
                    else
                        errMsg.AppendLine(Error_LENGTH_JGDMORXYDM);
                    return false;
                }
            }
            // True also when no item with the code exists or all such items are empty.
            return true;
        }
        /// <summary>
        /// 检核数据表目录下填报企业营业执照统一社会信用代码（组织机构代码证号）的长度是否符合
        /// </summary>
        /// <param name="sjbCode">数据表代码</param>
        /// <param name="sjlCode">填报企业营业执照统一社会信用代码（组织机构代码证号）数据代码</param>
        /// <param name="dataList">数据值集合</param>
        /// <returns></returns>
        private static bool CheckJgdmzAndXydmForSjb(string sjbCode, string sjlCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            var sjbList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> sjlList = null;
            Data data = null;
            var errMessage = "";
            // Unlike the item version, a lookup error here is only recorded and the scan still
            // goes on, with data left null so that messages fall back to the bare error text.
            data = CheckHelper.GetTableColumnValidateData(sjbCode, sjlCode, validateConfig, out errMessage);
            if (!string.IsNullOrEmpty(errMessage))
                errMsg.AppendLine(errMessage);
            // Tables with the code are walked row by row, and every column with sjlCode in each
            // row gets the same empty, 18, 10 and other-length rules as the item check; the first
            // failure returns false.
            foreach (var sjb in sjbList)
            {
                if (sjb != null && sjb.HasElements)
                {
                    foreach (var sjh in sjb.Elements("数据行子目"))
                    {
                        sjlList = sjh.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == sjlCode).ToList();
                        foreach (var sjl in sjlList)
                        {
                            if (!string.IsNullOrEmpty(sjl.Value))
                            {
                                if (sjl.Value.Length == 18)
                                    continue;
                                else if (sjl.Value.Length == 10)
                                {
                                    errMessage = CheckJGDMIsValid(sjl.Value);
                                    if (!string.IsNullOrEmpty(errMessage))
                                    {
                                        if (data != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true) + "。" + errMessage);
                                        else
                                            errMsg.AppendLine(errMessage);
                                        return false;
                                    }
                                }
                                else {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true) + "。" + Error_LENGTH_JGDMORXYDM);
                                    else
                                        errMsg.AppendLine(Error_LENGTH_JGDMORXYDM);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // True also when no table with sjbCode exists or every matching column is empty.
            return true;
        }
        /// <summary>
        /// 验证组织机构代码是否合法
        /// </summary>
        /// <param name="jgdmz"></param>
        /// <returns></returns>
        public static string CheckJGDMIsValid(string jgdmz)
        {
            // An empty string returns its own message; other input must be exactly 10 characters
            // and match the regex before the checksum runs.
            if (jgdmz != "")
            {
                if (jgdmz.Length != 10)
                {
                    return "组织机构代码位数不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                }
                else if (!Regex.IsMatch(jgdmz, "^[1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ]{8,8}[-]{1,1}[1234567890X]{1,1}"))
                {
                    // Reached when the first eight characters are not all digits or upper-case
                    // letters, the ninth is not a hyphen, or the tenth is not a digit or X;
                    // lower-case letters fail here.
                    return "组织机构代码格式不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                }
                else
                {
                    //添加对PDY判断
                    if ((jgdmz.Substring(0, 3)) == "PDY" && (jgdmz.Substring(3, 5) != "00000"))
                    {
                        //截取后五位判断是否为数字
                        for (int j = 0; j < 5; j++)
                        {
                            if (!Char.IsDigit(Char.Parse(jgdmz.Substring(3 + j, 1))))
                            {
                                break;
                            }
                        }
                    }

                    //加权因子
                    int[] equation_int = { 3, 7, 9, 10, 5, 8, 4, 2 };
                    string m;//获得字符串中的某一个字符 10进制字符
                    int is_NumOrString = 0;//判断是数字还是字符
                    int n; //把变量m转换为(int型)
                    string str2;

                    int temp, temp_mod;

                    // Each of the first eight characters is turned into a value, digits as
                    // themselves and letters as their char code minus 55 so that A is 10 and Z is
                    // 35, and is multiplied by the weight at the same position in equation_int.
                    for (int i = 0; i < 8; i++)
                    {
                        m = jgdmz.Substring(i, 1);
                        if (Char.IsDigit(Char.Parse(m)))
                        {
                            is_NumOrString += int.Parse(m) * equation_int[i];
                        }
                        else
                        {
                            n = Convert.ToInt32(char.Parse(m)) - 55;
                            is_NumOrString += n * equation_int[i];
                        }
                    }
                    // Worked example: for 12345678 the products are 3, 14, 27, 40, 25, 48, 28 and
                    // 16, which sum to 201; 201 % 11 is 3, so the expected check character is 11 -
                    // 3 = 8 and 12345678-8 passes.
                    temp = is_NumOrString;
                    //校验码余数
                    temp_mod = temp % 11;

                    //求出应该得出的校验码
                    switch (temp_mod)
                    {
                        // A remainder of 1 would give 10, which is written as X, and a remainder
                        // of 0 would give 11, which is written as 0; every other remainder gives a
                        // single digit from 1 to 9.
                        case 1:
                            str2 = "X";
                            break;
                        case 0:
                            str2 = "0";
                            break;
                        default:
                            str2 = (11 - temp_mod).ToString();
                            break;
                    }
                    //判断输入的组织机构代码"-"后面的字符和校验码是否相同
                    if ((jgdmz.Substring(9, 1) == str2))
                    {
                        // An empty string signals a valid code; on a mismatch the message shows
                        // the entered character and the expected one separated by <>.
                        return "";
                    }
                    else
                        return "组织机构代码校验位错误" + jgdmz.Substring(9, 1) + "<>" + str2;
                }
            }
            else
            {
                return "组织机构代码为空！";
            }
        }
        #endregion

        #region 18、身份证长度及合法性检查
        /// <summary>
        /// 数据项的证件类别为身份证时,证件号码位数如果不为18时给出提示
        /// </summary>
        /// <param name="zjlbCode">数据项中证件类别的代码</param>
        /// <param name="zjhmCode">数据项中证件号码的代码</param>
        /// <param name="dataList">数据值集合</param>
        /// <returns></returns>
        public static bool CheckSfzCdForSjx(string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // The pattern accepts any 18 characters, so only the length of the identity number is
            // checked, not its digits or check character.
            string pattern = @"^[\S\s]{18}$";
            var errMessage = "";
            // The gate is document-wide: if any item with zjlbCode holds 身份证, every non-empty item
            // with zjhmCode is checked, without pairing a number with its own type item.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjlbCode && c.Value=="身份证") > 0)
            {
                var list = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjhmCode).ToList();
                foreach (var sjx in list)
                {
                    if (string.IsNullOrEmpty(sjx.Value))
                        continue;
                    if (!CheckHelper.IsMatch(sjx.Value, pattern))
                    {
                        // The config lookup happens only once a bad value is found; its error and
                        // the field description are appended, and the method returns false at the
                        // first failure.
                        var data = CheckHelper.GetColumnValidateData(zjhmCode, validateConfig, out errMessage);
                        if (!string.IsNullOrEmpty(errMessage))
                            errMsg.AppendLine(errMessage);

                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 数据表的证件类别为身份证时,证件号码位数如果不为18时给出提示
        /// </summary>
        /// <param name="sjbCode">数据表代码</param>
        /// <param name="zjlbCode">数据表中证件类别的代码</param>
        /// <param name="zjhmCode">数据表中证件号码的代码</param>
        /// <param name="dataList">数据值集合</param>
        /// <returns></returns>
        public static bool CheckSfzCdForSjb(string sjbCode, string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            string pattern = @"^[\S\s]{18}$";
            var sjbList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> sjlList = null;
            Data data = null;
            var errMessage = "";
            foreach (var sjb in sjbList)
            {
                if (sjb != null && sjb.HasElements)
                {
                    foreach (var sjh in sjb.Elements("数据行子目"))
                    {
                        // Here the type and number are paired within a row: only rows whose
                        // zjlbCode column holds 身份证 have their zjhmCode columns checked, and rows
                        // of other types are skipped.
                        if (sjh.Elements("数据列子目").Count(c => c.Attribute("数据列代码").Value == zjlbCode && c.Value == "身份证") > 0)
                        {
                            sjlList = sjh.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == zjhmCode).ToList();
                            foreach (var sjl in sjlList)//判断位数 
                            {
                                if (!string.IsNullOrEmpty(sjl.Value))
                                {
                                    if (!CheckHelper.IsMatch(sjl.Value, pattern))
                                    {
                                        // As in the item version, the lookup waits for the first
                                        // failing value, but it uses the table-level variant with
                                        // the table code and passes "1" where the item checks pass
                                        // "2".
                                        data = CheckHelper.GetTableColumnValidateData(sjbCode, zjhmCode, validateConfig, out errMessage);
                                        if (!string.IsNullOrEmpty(errMessage))
                                            errMsg.AppendLine(errMessage);

                                        if (data != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // True means no checked row held a number of the wrong length, including when no table
            // with sjbCode exists.
            return true;
        }
        #endregion
        #endregion 数据标签检查
    }
}
