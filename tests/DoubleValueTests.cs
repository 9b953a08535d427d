/*
 * Exercises the double value kind. The tests check its arithmetic with Int64 and single operands,
 * and ConvertTo truncating toward zero with range checks. They also check reads as narrower types.
 */
using System;
using Xunit;

public class DoubleValueTests
{
    static StackValue Double(double value)
    {
        return new AccessorFactory.DoubleValue(value);
    }

    [Fact]
    public void ArithmeticTakesOtherValueKinds()
    {
        // The Int64 operand 10 is read as a double, so 2.5 + 10 gives 12.5.
        Assert.Equal(12.5, AccessorFactory.DoubleValue.AddDouble(Double(2.5), new AccessorFactory.Int64Value(10), false, false).ToDouble());
        // With the last flag set, -1 is read as 18446744073709551615 before 0.5 is subtracted.
        Assert.Equal(18446744073709551615.0 - 0.5, AccessorFactory.DoubleValue.SubtractDouble(new AccessorFactory.Int64Value(-1), Double(0.5), false, true).ToDouble());
        // The quotient is compared to 15 decimal places rather than exactly.
        Assert.Equal(0.2, AccessorFactory.DoubleValue.DivideDouble(new AccessorFactory.ComparisonBuilder(0.5f), Double(2.5), true).ToDouble(), 15);
    }

    [Fact]
    public void ConvertToTruncatesTowardZero()
    {
        // Fractions are dropped toward zero: 3.9 gives 3 and -3.9 gives -3.
        Assert.Equal(3, Double(3.9).ConvertTo(typeof(int), false));
        Assert.Equal(-3L, Double(-3.9).ConvertTo(typeof(long), false));
        Assert.Equal((byte)200, Double(200.7).ConvertTo(typeof(byte), false));
        Assert.Equal((nint)42, Double(42.0).ConvertTo(typeof(nint), false));
        Assert.Equal(2.5, Double(2.5).ConvertTo(typeof(double), false));
    }

    [Fact]
    public void ConvertToThrowsOutsideTheTargetRange()
    {
        // NaN and values outside the target range throw OverflowException instead of wrapping. For
        // example, 300 does not fit a byte.
        Assert.Throws<OverflowException>(() => Double(double.NaN).ConvertTo(typeof(int), false));
        Assert.Throws<OverflowException>(() => Double(300.0).ConvertTo(typeof(byte), false));
        // With the unsigned flag set, an sbyte target rejects -1 and 200 but accepts 100.
        Assert.Throws<OverflowException>(() => Double(-1.0).ConvertTo(typeof(sbyte), true));
        Assert.Throws<OverflowException>(() => Double(200.0).ConvertTo(typeof(sbyte), true));
        Assert.Equal((sbyte)100, Double(100.0).ConvertTo(typeof(sbyte), true));
        // A target type ConvertTo does not handle throws ArgumentException.
        Assert.Throws<ArgumentException>(() => Double(1.0).ConvertTo(typeof(string), false));
    }

    [Fact]
    public void ReadsAsOtherTypes()
    {
        // 66.7 truncates to 66 for the integer reads, so ToChar yields 'B'.
        var value = Double(66.7);
        Assert.Equal('B', value.ToChar());
        Assert.Equal(66, value.ToInt322());
        Assert.Equal((ushort)66, value.ToUInt16());
        Assert.Equal((byte)66, value.ToByte());
        Assert.Equal(TypeCode.Double, value.GetTypeCode());
    }
}
