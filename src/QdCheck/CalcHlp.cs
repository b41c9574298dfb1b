/*
 * Static rounding helpers for numeric arithmetic. The four double operators each pass their raw
 * result through MyRound, which rounds by formatting the number to a fixed count of decimals and
 * parsing the text back. The Multi methods work in decimal instead: they round each operand to a
 * set scale, multiply, and round the product to two places. Dot2 and Dot3 apply the same
 * format-and-parse rounding to a single value.
 */
namespace Selrivik.EbidFile.QdCheck
{
    public class CalcHlp
    {
        public CalcHlp()
        {
        }
        public static double MyPlus(double a, double b, int precision = 0)
        {
            return MyRound(a + b, precision);
        }
        public static double MyMinus(double a, double b, int precision = 0)
        {
            return MyRound(a - b, precision);
        }

        public static double MyMulti(double a, double b, int precision = 0)
        {
            return MyRound(a * b, precision);
        }
        public static double MyDiv(double a, double b, int precision = 0)
        {
            // A zero divisor yields 0 instead of infinity or NaN, so callers cannot tell it apart
            // from a real zero quotient.
            if (b == 0)
                return 0;
            return MyRound(a / b, precision);
        }
        /// <summary>
        /// 数值
        /// </summary>
        /// <param name="a"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static double MyRound(double a, int precision = 0)
        {
            // Precision 0 or less skips rounding entirely, so the default precision leaves the raw
            // double result unchanged.
            if (precision > 0)
            {
                string str = "{0:0.";
                // Builds the pattern with one zero per decimal place; for example, precision 2
                // gives "{0:0.00}", which turns 3.14159 into "3.14" and then 3.14.
                for (int i = 0; i <= precision - 1; i++)
                    str += "0";
                str += "}";
                return double.Parse(string.Format(str, a));
            }
            else
                return a;
        }
        /// <summary>
        /// 三位小数 * 三位小数，结果转换为两位小数
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static decimal Multi3(double a, double b)
        {
            // Example: 1.5 and 2.25 become 1.500 and 2.250, the product is 3.375000, and the
            // two-place format rounds it to 3.38.
            decimal d1 = decimal.Parse(string.Format("{0:0.000}", a));
            decimal d2 = decimal.Parse(string.Format("{0:0.000}", b));
            decimal d3 = d1 * d2;
            return decimal.Parse(string.Format("{0:0.00}", d3));
        }
        public static decimal Multi32(double a, double b)
        {
            decimal d1 = decimal.Parse(string.Format("{0:0.000}", a));
            // Same as Multi3, except the second operand is rounded to two places before
            // multiplying.
            decimal d2 = decimal.Parse(string.Format("{0:0.00}", b));
            decimal d3 = d1 * d2;
            return decimal.Parse(string.Format("{0:0.00}", d3));
        }
        public static decimal Multi36(double a, double b)
        {
            decimal d1 = decimal.Parse(string.Format("{0:0.000}", a));
            // The second operand keeps six places, so small rates survive before the product is
            // cut to two places.
            decimal d2 = decimal.Parse(string.Format("{0:0.000000}", b));
            decimal d3 = d1 * d2;
            return decimal.Parse(string.Format("{0:0.00}", d3));
        }

        /// <summary>
        /// 保留三位小数
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static double Dot3(double d)
        {
            // Rounds through text, so the result is the double nearest to the three-place string
            // and not an exact decimal.
            return double.Parse(string.Format("{0:0.000}", d));
        }
        public static double Dot2(double d)
        {
            return double.Parse(string.Format("{0:0.00}", d));
        }
    }
}
