/*
 * Exercises the Int64 value kind. The tests check bitwise and arithmetic results, and narrowing
 * reads that keep the low bits. They also check checked subtraction on the signed and unsigned
 * paths, and division faults and unsigned division and remainder.
 */
using System;
using Xunit;

public class Int64ValueTests
{
    static StackValue Int64(long value)
    {
        return new AccessorFactory.Int64Value(value);
    }

    [Fact]
    public void ArithmeticGivesTheSignedResults()
    {
        Assert.Equal(6, AccessorFactory.Int64Value.XorInt64(Int64(12), Int64(10)).ToInt642());
        Assert.Equal(8, AccessorFactory.Int64Value.AndInt64(Int64(12), Int64(10)).ToInt642());
        Assert.Equal(-5, AccessorFactory.Int64Value.SubtractInt64(Int64(3), Int64(8), true, false).ToInt642());
        Assert.Equal(-3, AccessorFactory.Int64Value.DivideInt64(Int64(-7), Int64(2), false).ToInt642());
        Assert.Equal(-1, AccessorFactory.Int64Value.RemainderInt64(Int64(-7), Int64(3), false).ToInt642());
        // Negating long.MinValue wraps back to long.MinValue instead of throwing.
        Assert.Equal(long.MinValue, AccessorFactory.Int64Value.NegateInt64(Int64(long.MinValue)).ToInt642());
    }

    [Fact]
    public void ReadsAsOtherTypes()
    {
        // 0x1_0000_0141 narrows by keeping low bits: byte and sbyte give 0x41, while char, short
        // and ushort give 0x141.
        var value = Int64(0x1_0000_0141);
        Assert.True(value.ToBoolean());
        Assert.False(Int64(0).ToBoolean());
        Assert.Equal((byte)0x41, value.ToByte());
        Assert.Equal((sbyte)0x41, value.ToSByte());
        Assert.Equal('\u0141', value.ToChar());
        Assert.Equal((short)0x141, value.ToInt16());
        Assert.Equal((ushort)0x141, value.ToUInt16());
        Assert.Equal(4294967617.0, value.ToDouble());
        Assert.Equal(0x1_0000_0141L, (long)value.ToNativeInt());
        Assert.Equal(18446744073709551615UL, Int64(-1).ToUInt64());
        // 16777217 is 2^24 + 1, which float cannot hold, so it reads as 16777216.
        Assert.Equal(16777216f, Int64(16777217).ToSingle());
        // GetReference gives the unsigned view, so -1 reads as 18446744073709551615.
        Assert.Equal(18446744073709551615.0, Int64(-1).GetReference().ToDouble());
    }

    [Fact]
    public void SubtractChecksOverflowOnBothPaths()
    {
        // With the third flag set, subtraction is checked. long.MinValue - 1 overflows as signed,
        // and with the fourth flag also set, 1 - 2 overflows as unsigned.
        Assert.Throws<OverflowException>(() => AccessorFactory.Int64Value.SubtractInt64(Int64(long.MinValue), Int64(1), true, false));
        Assert.Throws<OverflowException>(() => AccessorFactory.Int64Value.SubtractInt64(Int64(1), Int64(2), true, true));
        // With the third flag clear, the unsigned 1 - 2 wraps to ulong.MaxValue.
        Assert.Equal(ulong.MaxValue, AccessorFactory.Int64Value.SubtractInt64(Int64(1), Int64(2), false, true).ToUInt64());
    }

    [Fact]
    public void DivideAndRemainderFaultsAndUnsignedPaths()
    {
        // A zero divisor throws DivideByZeroException, and long.MinValue / -1 throws
        // OverflowException.
        Assert.Throws<DivideByZeroException>(() => AccessorFactory.Int64Value.DivideInt64(Int64(5), Int64(0), false));
        Assert.Throws<OverflowException>(() => AccessorFactory.Int64Value.DivideInt64(Int64(long.MinValue), Int64(-1), false));
        // On the unsigned path, -1 is ulong.MaxValue. Halving it gives long.MaxValue, and
        // ulong.MaxValue % 10 is 5.
        Assert.Equal(long.MaxValue, AccessorFactory.Int64Value.DivideInt64(Int64(-1), Int64(2), true).ToInt642());
        Assert.Equal(5, AccessorFactory.Int64Value.RemainderInt64(Int64(-1), Int64(10), true).ToInt642());
    }
}
