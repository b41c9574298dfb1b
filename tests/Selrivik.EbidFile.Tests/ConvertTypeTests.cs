/*
 * Checks that CastToLarge writes amounts in Chinese capitals: 1234.5 ends in 伍角整, a negative gets
 * 负, and inner zeros give 零.
 */
using Selrivik.EbidFile.QdCheck;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    public class ConvertTypeTests
    {
        [Theory]
        [InlineData(1234.5, "壹仟贰佰叁拾肆元伍角整")]
        [InlineData(-100.07, "负壹佰元零柒分")]
        [InlineData(10101, "壹万零壹佰零壹元整")]
        public void CastToLargeWritesTheAmountInCapitals(double amount, string expected)
        {
            Assert.Equal(expected, ConvertType.CastToLarge(amount));
        }
    }
}
