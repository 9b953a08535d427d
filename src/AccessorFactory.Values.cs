/*
 * Value kinds that each hold one primitive field and override only the StackValue readers they
 * support. Reads they do not override fall through to StackValue and throw NotSupportedException.
 */
using System;

public partial class AccessorFactory
{
    public sealed partial class Int64Value
    {
        long longValue;

        public override long ToInt642()
        {
            return longValue;
        }
    }

    public sealed partial class DoubleValue
    {
        public DoubleValue(double value)
        {
            doubleValue = value;
        }
    }

    sealed class Int32Value : AccessorBase
    {
        int intValue;

        public Int32Value(int value)
        {
            intValue = value;
        }

        public override int ToInt322()
        {
            return intValue;
        }
    }

    sealed class UInt64Value : AccessorBase
    {
        ulong ulongValue;

        public UInt64Value(ulong value)
        {
            ulongValue = value;
        }

        public override float ToSingle()
        {
            // The implicit ulong-to-float conversion rounds, so ulong.MaxValue reads as about
            // 1.8446744e19.
            return ulongValue;
        }

        public override double ToDouble()
        {
            return ulongValue;
        }
    }
}
