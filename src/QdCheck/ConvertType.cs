/*
 * Conversion and formatting utilities. The Convert2 methods turn database cell values into numbers
 * or bools and fall back to a default when the value is missing or bad. CastToLarge spells an
 * amount in Chinese capital-numeral form. Other helpers copy and search WinForms tree nodes, look
 * up DataTable rows, format fee labels, and derive parent codes from dotted row numbers or
 * fixed-width index codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
namespace Selrivik.EbidFile.QdCheck
{
    public class ConvertType
    {
        public ConvertType()
        {
        }

        /// <summary>
        /// 把字符串转换为double
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static double Convert2Double(object o)
        {
            // DBNull and any parse failure both give 0.0. A null argument also ends at 0.0,
            // because its ToString call throws inside the try and is swallowed.
            double d = 0.0;
            if (o != DBNull.Value)
            {
                try
                {
                    // Parsing goes through ToString and the current culture, so a boxed double, a
                    // string or any other object whose text is numeric will convert.
                    d = double.Parse(o.ToString());
                }
                catch
                { }
            }
            return d;
        }

        public static decimal Convert2Decimal(object o)
        {
            // Same fallback rules as Convert2Double, with decimal zero as the default.
            decimal d = new decimal();
            if (o != DBNull.Value)
            {
                try
                {
                    d = decimal.Parse(o.ToString());
                }
                catch
                { }
            }
            return d;
        }

        /// <summary>
        /// 把字符串转换为Int
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static int Convert2Int(object o)
        {
            // A fractional string such as "1.5" fails int.Parse and returns 0; it is not
            // truncated.
            int d = 0;
            if (o != DBNull.Value)
            {
                try
                {
                    d = int.Parse(o.ToString());
                }
                catch
                { }
            }
            return d;
        }
        /// <summary>
        /// 把字符串转换为bool
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool Convert2bool(object o)
        {
            bool b = false;
            if (o != DBNull.Value)
            {
                try
                {
                    // This is an unboxing cast, not a parse, so only a boxed bool converts; the
                    // string "true" or the integer 1 fails and gives false.
                    b = (bool)o;
                }
                catch
                { }
            }
            return b;
        }

        public static bool Convert2bool(object o, bool DefaultValue)
        {
            // Same as the overload above, but DBNull and values that are not bools give the
            // caller's default instead of false.
            bool b = DefaultValue;
            if (o != DBNull.Value)
            {
                try
                {
                    b = (bool)o;
                }
                catch
                { }
            }
            return b;
            
        }

        /// <summary>
        /// 将小写金额转换成大写金额  
        /// </summary>
        /// <param name="m">金额</param>
        /// <returns>大写的金额</returns>
        public static string CastToLarge(double m)
        {
            string strReturn = "";
            if (m < 0)
            {
                m = Math.Abs(m);
                strReturn = "负";
            }
            // Works in whole fen: the amount times 100 is rounded to an integer string, so each
            // digit lines up with one unit character.
            string strLower = string.Format("{0:F0}", m * 100);
            string strUpart = "零壹贰叁肆伍陆柒捌玖";
            string strLastPart = "万仟佰拾亿仟佰拾万仟佰拾元角分";
            int lLen = strLower.Length;
            // The unit table has 15 places, from 万 of 亿 down to 分, so 15 digits of fen is the
            // largest input accepted.
            if (lLen > strLastPart.Length)
                return "金额超出范围";//如果位数超过范围，则返回错误  
            // Keeps the rightmost units so the last digit always maps to 分.
            strLastPart = strLastPart.Substring(strLastPart.Length - lLen, lLen);    //将此单位字符数组的位数调整为与输入金额数组相同的位数  

            char[] a = strUpart.ToCharArray();
            char[] b = strLastPart.ToCharArray();
            char[] l = strLower.ToCharArray();
            string Up;
            string Lp;
            int ZeroFlag = 0;
            // Example: 1005.2 gives "100520" with units 仟佰拾元角分. The loop emits 壹仟, then 零 once for
            // the zero run, then 伍元 and 贰角. The final zero at the 分 place emits 零整, and the
            // replacement below turns it into 整, giving 壹仟零伍元贰角整.
            for (int i = 0; i < l.Length; i++)
            {
                char x = l[i];
                // Converts the digit character to its value, which indexes the capital-numeral
                // string.
                int ax = Convert.ToInt16(x) - Convert.ToInt16('0');
                if (ax != 0)
                {
                    Up = a[ax].ToString();
                    Lp = b[i].ToString();
                    ZeroFlag = 0;
                }
                else
                {
                    // Inside a run of zeros, 零 is written only for the first zero, or when the
                    // digit sits just before the 亿, 万 or 元 place or at the last place.
                    if (ZeroFlag == 0 || (i + 1) == (lLen - 9) || (i + 1) == (lLen - 5) || (i + 1) == (lLen - 1)) Up = "零"; else Up = "";
                    ZeroFlag++;
                    Lp = "";
                    // Zeros at the 亿, 万 and 元 places still emit their unit and reset the run, so
                    // the group name is never lost.
                    if ((i + 1) == (lLen - 10)) { Lp = "亿"; ZeroFlag = 0; }
                    if ((i + 1) == (lLen - 6)) { Lp = "万"; ZeroFlag = 0; }
                    if ((i + 1) == (lLen - 2)) { Lp = "元"; ZeroFlag = 0; }
                    if ((i + 1) == lLen) Lp = "整";
                }
                strReturn = strReturn + Up + Lp;
            }
            // This replacement chain removes doubled units and stray 零 that the digit loop leaves
            // before a unit or 整; reordering it changes the output.
            strReturn = strReturn.Replace("仟仟", "仟");
            strReturn = strReturn.Replace("佰佰", "佰");
            strReturn = strReturn.Replace("零元", "元");
            strReturn = strReturn.Replace("零万", "万");
            strReturn = strReturn.Replace("零亿", "亿");
            strReturn = strReturn.Replace("零整", "整");
            strReturn = strReturn.Replace("零佰", "零");
            strReturn = strReturn.Replace("零仟", "零");
            strReturn = strReturn.Replace("元元", "元");
            return strReturn;
        }

        static public void prepareNode(TreeNodeCollection tnc, int count)
        {
            // Trims from the end, then pads with blank nodes, so afterwards the collection holds
            // exactly count nodes and the surviving ones keep their children.
            for (int i = tnc.Count - 1; i >= count; i--)
                tnc.RemoveAt(i);
            for (int i = tnc.Count; i <= count - 1; i++)
                tnc.Add("");
        }

        /// <summary>
        /// 复制TreeNode
        /// </summary>
        /// <param name="srcTnc"></param>
        /// <param name="dstTnc"></param>
        static public void CopyTreeNodeCollection(TreeNodeCollection srcTnc,TreeNodeCollection dstTnc)
        {
            // Reuses destination nodes in place instead of clearing, then recurses, so the whole
            // subtree ends up the same shape as the source.
            ConvertType.prepareNode(dstTnc, srcTnc.Count);
            for (int i = 0; i < srcTnc.Count; i++)
            {
                dstTnc[i].Text = srcTnc[i].Text;
                dstTnc[i].Tag = srcTnc[i].Tag;
                dstTnc[i].ImageIndex = srcTnc[i].ImageIndex;
                dstTnc[i].SelectedImageIndex = srcTnc[i].SelectedImageIndex;
                CopyTreeNodeCollection(srcTnc[i].Nodes, dstTnc[i].Nodes);
            }

        }
        /// <summary>
        /// 找出下一级的节点
        /// </summary>
        /// <returns></returns>
        static public TreeNode FindSubNode(TreeNodeCollection tnc, object tag)
        {
            // Searches direct children only, comparing Tag values by their string form, and
            // returns the first match or null.
            foreach (TreeNode tn in tnc)
                if (tn.Tag.ToString() == tag.ToString())
                {
                    return tn;
                }
            return null;
        }

        static public DataRow FindRowByID(DataTable tb, string FieldName, object fieldValue)
        {
            // Linear scan comparing string forms of the field and the key; the first matching row
            // wins, and null means none.
            foreach (DataRow dr in tb.Rows)
                if (dr[FieldName].ToString() == fieldValue.ToString())
                {
                    return dr;
                }
            return null;
        }

        /// <summary>
        /// 格式化，如产生"绿化-- 258,571.87"的字符串
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="fee"></param>
        /// <returns></returns>
        static public string FormatFee(object sender, object fee)
        {
            // Example: "绿化" and 258571.87 give "绿化-- 258,571.87". The pattern adds group
            // separators and shows up to two decimals, dropping trailing zeros.
            return string.Format("{0}-- {1:###,##0.##}", sender, fee);
        }
        static public string FormatFee3(object sender, object fee,object zbrfee,object bidfee)
        {
            return string.Format("{0}", sender, fee, zbrfee, bidfee);
        }
        /// <summary>
        /// 上一级节点的序号，如当前节点序号为1.2，则返回值为1
        /// </summary>
        /// <param name="rownum"></param>
        /// <returns></returns>
        static public string GetParentRowNum(string rownum)
        {
            // A row number with no dot, such as "3", has no parent and returns an empty string.
            string[] rs = rownum.Split(new char[] { '.' });
            string result = "";
            //1.2.3 ---> 1.2
            for (int i = 0; i < rs.Length - 1; i++)
            {
                if (result != "") result += ".";
                result += rs[i];
            }
            return result;
        }

        static public string GetParentIdxCode(string IdxCode)
        {
            // Treats the code as three-character levels and drops the last level, so "001002"
            // gives "001"; the trimmed code must have at least three characters.
            string idxcode = IdxCode.Trim().Remove(IdxCode.Trim().Length - 3, 3);
            return idxcode;

        }
        /// <summary>
        /// 把对象转换为指定类型（只针对常见的几种情况）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static public T ConvertDef<T>(object value)
        {

            try
            {
                // Uses the invariant culture, so "1.5" converts to double the same way on every
                // machine; any failure returns default(T), such as 0 or null.
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                return default(T);
            }
        }

        static public string ConvertGLJ2Chs(string value)
        {
            // The match is case-sensitive; any code other than these six, including a differently
            // cased one, maps to an empty string.
            switch (value)
            {
                case "Rg":
                    return "人工";
                case "Cl":
                    return "材料";
                case "Zc":
                    return "主材";
                case "Jx":
                    return "机械";
                case "Sb":
                    return "设备";
                case "De":
                    return "定额";
            }
            return "";
        }

    }
}
