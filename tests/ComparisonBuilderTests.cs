/*
 * Exercises the single-precision value kind. The tests check its arithmetic, including an Int64
 * operand read through its unsigned view, and the coded result of CompareSingle. They also check
 * reads as narrower types, and SetValue, GetBoxedValue and Dereference on a stored float.
 */
using System;
using Xunit;

public class ComparisonBuilderTests
{
    static StackValue Single(float value)
    {
        return new AccessorFactory.ComparisonBuilder(value);
    }

    [Fact]
    public void ArithmeticReadsUnsignedOperandsThroughTheirReference()
    {
        Assert.Equal(7.5f, AccessorFactory.ComparisonBuilder.MultiplySingle(Single(2.5f), Single(3f), false, false).ToSingle());
        Assert.Equal(5.5f, AccessorFactory.ComparisonBuilder.AddSingle(Single(2.5f), Single(3f), false, false).ToSingle());
        Assert.Equal(-0.5f, AccessorFactory.ComparisonBuilder.SubtractSingle(Single(2.5f), Single(3f), false, false).ToSingle());
        Assert.Equal(0.625f, AccessorFactory.ComparisonBuilder.DivideSingle(Single(2.5f), Single(4f), false).ToSingle());
        Assert.Equal(-2.5f, AccessorFactory.ComparisonBuilder.NegateSingle(Single(2.5f)).ToSingle());
        var minusOne = new AccessorFactory.Int64Value(-1);
        // With the last flag clear, -1 is read as signed, and -1 times 2 gives -2.
        Assert.Equal(-2f, AccessorFactory.ComparisonBuilder.MultiplySingle(minusOne, Single(2f), false, false).ToSingle());
        // With the last flag set, the Int64 operand is read through GetReference as
        // 18446744073709551615, and doubling it gives about 3.6893488e19.
        Assert.Equal(3.6893488e19f, AccessorFactory.ComparisonBuilder.MultiplySingle(minusOne, Single(2f), false, true).ToSingle());
    }

    [Fact]
    public void CompareGivesEqualGreaterOrLess()
    {
        // The compare result codes are 32 for equal, 2 for greater and 16 for less.
        Assert.Equal(32, AccessorFactory.ComparisonBuilder.CompareSingle(Single(1.5f), Single(1.5f), false).ToInt322());
        Assert.Equal(2, AccessorFactory.ComparisonBuilder.CompareSingle(Single(2f), Single(1.5f), false).ToInt322());
        Assert.Equal(16, AccessorFactory.ComparisonBuilder.CompareSingle(Single(1f), Single(1.5f), false).ToInt322());
    }

    [Fact]
    public void ReadsAsOtherTypes()
    {
        // 65.9 truncates to 65 for the integer reads, so ToChar yields 'A'.
        var value = Single(65.9f);
        Assert.Equal('A', value.ToChar());
        Assert.Equal(65, value.ToInt322());
        Assert.Equal(65L, value.ToInt642());
        Assert.Equal(65U, value.ToUInt32());
        Assert.Equal((nuint)65, value.ToNativeUInt());
        // Any nonzero value reads as true; 0f reads as false.
        Assert.True(value.ToBoolean());
        Assert.False(Single(0f).ToBoolean());
    }

    [Fact]
    public void DereferenceGivesASeparateCopy()
    {
        var value = Single(1.25f);
        Assert.Equal(1.25f, value.GetBoxedValue());
        Assert.Equal(TypeCode.Single, value.GetTypeCode());
        // SetValue accepts a double or an int and stores it as a float. The Dereference copy keeps
        // 2.5 after the original is set to 7.
        value.SetValue(2.5);
        var copy = value.Dereference();
        value.SetValue(7);
        Assert.Equal(7f, value.ToSingle());
        Assert.Equal(2.5f, copy.ToSingle());
        // A string that cannot be parsed as a number makes SetValue throw FormatException.
        Assert.Throws<FormatException>(() => value.SetValue("not a number"));
    }
}
