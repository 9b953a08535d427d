using System;

public partial class AccessorFactory
{
    sealed partial class Int64Value : AccessorBase
    {
        public Int64Value(long value)
        {
            longValue = value;
        }

        /// <summary>
        /// XOR works on raw bits, so the signed view gives the same 64-bit pattern as an unsigned
        /// one.
        /// </summary>
        public static StackValue XorInt64(StackValue lhs, StackValue rhs)
        {
            return new Int64Value(lhs.ToInt642() ^ rhs.ToInt642());
        }

        /// <summary>
        /// With unsigned set, both operands are read as ulong; in checked mode 1 - 2 throws
        /// OverflowException, while unchecked it yields ulong.MaxValue, which is then cast back to
        /// long for storage. The signed branch throws in checked mode for long.MinValue - 1.
        /// </summary>
        public static StackValue SubtractInt64(StackValue lhs, StackValue rhs, bool checked_, bool unsigned)
        {
            if (unsigned)
            {
                ulong lhs_value = lhs.ToUInt64();
                ulong rhs_value = rhs.ToUInt64();
                return new Int64Value((long)(checked_ ? checked(lhs_value - rhs_value) : unchecked(lhs_value - rhs_value)));
            }
            else
            {
                long lhs_value = lhs.ToInt642();
                long rhs_value = rhs.ToInt642();
                return new Int64Value(checked_ ? checked(lhs_value - rhs_value) : unchecked(lhs_value - rhs_value));
            }
        }

        /// <summary>
        /// There is no checked flag: integer division by zero throws DivideByZeroException in both
        /// branches. The two branches differ for negative bit patterns, e.g. -2 / 2 is -1 signed
        /// but 0x7FFFFFFFFFFFFFFF unsigned. Signed long.MinValue / -1 throws OverflowException.
        /// </summary>
        public static StackValue DivideInt64(StackValue lhs, StackValue rhs, bool unsigned)
        {
            if (unsigned)
            {
                ulong lhs_value = lhs.ToUInt64();
                ulong rhs_value = rhs.ToUInt64();
                return new Int64Value((long)(lhs_value / rhs_value));
            }
            else
            {
                long lhs_value = lhs.ToInt642();
                long rhs_value = rhs.ToInt642();
                return new Int64Value(lhs_value / rhs_value);
            }
        }

        public static StackValue AndInt64(StackValue lhs, StackValue rhs)
        {
            return new Int64Value(lhs.ToInt642() & rhs.ToInt642());
        }

        /// <summary>
        /// Signed remainder takes the sign of the dividend (-7 % 2 is -1), and the unsigned view of
        /// the same bits gives a different result. A zero divisor throws DivideByZeroException, and
        /// signed long.MinValue % -1 throws OverflowException.
        /// </summary>
        public static StackValue RemainderInt64(StackValue lhs, StackValue rhs, bool unsigned)
        {
            if (unsigned)
            {
                ulong lhs_value = lhs.ToUInt64();
                ulong rhs_value = rhs.ToUInt64();
                return new Int64Value((long)(lhs_value % rhs_value));
            }
            else
            {
                long lhs_value = lhs.ToInt642();
                long rhs_value = rhs.ToInt642();
                return new Int64Value(lhs_value % rhs_value);
            }
        }

        /// <summary>
        /// Negation reads the signed view and takes no checked flag, so whether long.MinValue
        /// overflows depends on the surrounding context.
        /// </summary>
        public static StackValue NegateInt64(StackValue lhs)
        {
            return new Int64Value(-lhs.ToInt642());
        }

        /// <summary>
        /// On a 32-bit process the value is first cut to its low 32 bits, because IntPtr's long
        /// constructor throws there when the value does not fit. For example, 0x100000005 becomes
        /// 5.
        /// </summary>
        public override nint ToNativeInt()
        {
            return new IntPtr(IntPtr.Size == 4 ? (int)longValue : longValue);
        }

        public override unsafe void* ToPointer2()
        {
            return ToNativeInt().ToPointer();
        }

        /// <summary>
        /// Convert.ToBoolean gives true for any non-zero value.
        /// </summary>
        public override bool ToBoolean()
        {
            return Convert.ToBoolean(longValue);
        }

        /// <summary>
        /// The narrowing casts keep only the low bits, e.g. 0x1FF becomes 255.
        /// </summary>
        public override byte ToByte()
        {
            return (byte)longValue;
        }

        public override char ToChar()
        {
            return (char)longValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)longValue;
        }

        public override sbyte ToSByte()
        {
            return (sbyte)longValue;
        }

        public override short ToInt16()
        {
            return (short)longValue;
        }

        /// <summary>
        /// The implicit long-to-float conversion can lose precision for magnitudes above 2^24.
        /// </summary>
        public override float ToSingle()
        {
            return longValue;
        }

        public override double ToDouble()
        {
            return longValue;
        }

        public override ushort ToUInt16()
        {
            return (ushort)longValue;
        }

        /// <summary>
        /// The same bits are wrapped as an unsigned UInt64Value. The float and double helpers read
        /// it when unsigned is set, so -1 is read as 18446744073709551615.
        /// </summary>
        public override StackValue GetReference()
        {
            return new UInt64Value((ulong)longValue);
        }
    }

    /// <summary>
    /// Holds a single float value; its static helpers produce new instances of this class, and
    /// CompareSingle produces an Int32Value.
    /// </summary>
    public sealed class ComparisonBuilder : AccessorBase
    {
        float floatValue;

        public ComparisonBuilder(float value)
        {
            floatValue = value;
        }

        /// <summary>
        /// Float arithmetic follows IEEE rules, so overflow gives infinity instead of throwing.
        /// </summary>
        public static StackValue MultiplySingle(StackValue lhs, StackValue rhs, bool checked_, bool unsigned)
        {
            float lhs_value = (unsigned ? lhs.GetReference() : lhs).ToSingle();

            float rhs_value = (unsigned ? rhs.GetReference() : rhs).ToSingle();

            return new ComparisonBuilder(lhs_value * rhs_value);
        }

        public static StackValue AddSingle(StackValue lhs, StackValue rhs, bool checked_, bool unsigned)
        {
            float lhs_value = (unsigned ? lhs.GetReference() : lhs).ToSingle();
            float rhs_value = (unsigned ? rhs.GetReference() : rhs).ToSingle();
            return new ComparisonBuilder(lhs_value + rhs_value);
        }

        public static StackValue SubtractSingle(StackValue lhs, StackValue rhs, bool checked_, bool unsigned)
        {
            float lhs_value = (unsigned ? lhs.GetReference() : lhs).ToSingle();
            float rhs_value = (unsigned ? rhs.GetReference() : rhs).ToSingle();
            return new ComparisonBuilder(lhs_value - rhs_value);
        }

        /// <summary>
        /// Division by zero gives infinity or NaN and does not throw.
        /// </summary>
        public static StackValue DivideSingle(StackValue lhs, StackValue rhs, bool unsigned)
        {
            return new ComparisonBuilder((unsigned ? lhs.GetReference() : lhs).ToSingle() / (unsigned ? rhs.GetReference() : rhs).ToSingle());
        }

        /// <summary>
        /// Negation reads lhs directly, with no unsigned path.
        /// </summary>
        public static StackValue NegateSingle(StackValue lhs)
        {
            return new ComparisonBuilder(-lhs.ToSingle());
        }

        /// <summary>
        /// Returns 32 when equal and 2 when lhs is greater. Every other case returns 16, including
        /// any NaN operand, since both == and &gt; are false for NaN. For example, 1 vs 2 gives 16,
        /// and NaN vs 0 gives 16.
        /// </summary>
        public static StackValue CompareSingle(StackValue lhs, StackValue rhs, bool unsigned)
        {
            float lhs_value = (unsigned ? lhs.GetReference() : lhs).ToSingle();

            float rhs_value = (unsigned ? rhs.GetReference() : rhs).ToSingle();

            int result;

            if (lhs_value == rhs_value)
            {
                result = 32;
            }
            else if (lhs_value > rhs_value)
            {
                result = 2;
            }
            else
            {
                result = 16;
            }

            return new Int32Value(result);
        }

        /// <summary>
        /// The float is truncated toward zero, so 3.9 becomes 3 and -3.9 becomes -3, at the width
        /// of the current process.
        /// </summary>
        public override nint ToNativeInt()
        {
            return new IntPtr(IntPtr.Size == 4 ? (int)floatValue : (long)floatValue);
        }

        /// <summary>
        /// Any non-zero value, NaN included, converts to true.
        /// </summary>
        public override bool ToBoolean()
        {
            return Convert.ToBoolean(floatValue);
        }

        public override byte ToByte()
        {
            return (byte)floatValue;
        }

        /// <summary>
        /// The value is truncated to ushort first, then taken as a UTF-16 code unit.
        /// </summary>
        public override char ToChar()
        {
            return (char)(ushort)floatValue;
        }

        public override long ToInt642()
        {
            return (long)floatValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)floatValue;
        }

        public override sbyte ToSByte()
        {
            return (sbyte)floatValue;
        }

        public override short ToInt16()
        {
            return (short)floatValue;
        }

        public override int ToInt322()
        {
            return (int)floatValue;
        }

        public override uint ToUInt32()
        {
            return (uint)floatValue;
        }

        public override float ToSingle()
        {
            return floatValue;
        }

        public override double ToDouble()
        {
            return floatValue;
        }

        /// <summary>
        /// The width follows the process: a uint cast on 32-bit and a ulong cast on 64-bit.
        /// </summary>
        public override nuint ToNativeUInt()
        {
            if (IntPtr.Size == 4)
            {
                return new UIntPtr((uint)floatValue);
            }
            else
            {
                return new UIntPtr((ulong)floatValue);
            }
        }

        public override object GetBoxedValue()
        {
            return floatValue;
        }

        /// <summary>
        /// Convert.ToSingle accepts any IConvertible value; null becomes 0, and a value that cannot
        /// convert throws.
        /// </summary>
        public override void SetValue(object value)
        {
            floatValue = Convert.ToSingle(value);
        }

        public override ushort ToUInt16()
        {
            return (ushort)floatValue;
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Single;
        }

        /// <summary>
        /// Returns a new instance holding the same float, so a later SetValue on either object does
        /// not affect the other.
        /// </summary>
        public override StackValue Dereference()
        {
            return new ComparisonBuilder(floatValue);
        }
    }

    sealed partial class DoubleValue : AccessorBase
    {
        double doubleValue;

        /// <summary>
        /// Same operand handling as the single-precision helpers, but the reads and arithmetic use
        /// double.
        /// </summary>
        public static StackValue AddDouble(StackValue lhs, StackValue rhs, bool checked_, bool unsigned)
        {
            double lhs_value = (unsigned ? lhs.GetReference() : lhs).ToDouble();
            double rhs_value = (unsigned ? rhs.GetReference() : rhs).ToDouble();

            return new DoubleValue(lhs_value + rhs_value);
        }

        public static StackValue SubtractDouble(StackValue lhs, StackValue rhs, bool checked_, bool unsigned)
        {
            double lhs_value = (unsigned ? lhs.GetReference() : lhs).ToDouble();
            double rhs_value = (unsigned ? rhs.GetReference() : rhs).ToDouble();

            return new DoubleValue(lhs_value - rhs_value);
        }

        public static StackValue DivideDouble(StackValue lhs, StackValue rhs, bool unsigned)
        {
            double lhs_value = (unsigned ? lhs.GetReference() : lhs).ToDouble();
            double rhs_value = (unsigned ? rhs.GetReference() : rhs).ToDouble();

            return new DoubleValue(lhs_value / rhs_value);
        }

        /// <summary>
        /// nint and nuint are tested before the type-code switch, because Type.GetTypeCode reports
        /// Object for them. Every conversion here is checked, so NaN or an out-of-range value
        /// throws OverflowException, e.g. 300.0 to Byte.
        /// </summary>
        public override object ConvertTo(Type type, bool unsigned)
        {
            if (type == typeof(nint))
            {
                return new IntPtr(checked((long)doubleValue));
            }
            if (type == typeof(nuint))
            {
                return new UIntPtr(checked((ulong)doubleValue));
            }

            var type_code = Type.GetTypeCode(type);

            switch (type_code)
            {
                case TypeCode.SByte:
                    {
                        // The unsigned path converts through uint inside the checked block, so
                        // negative values throw: -1.0 becomes -1 when unsigned is false but throws
                        // when it is true.
                        if (!unsigned)
                        {
                            return checked((sbyte)doubleValue);
                        }
                        else
                        {
                            return checked((sbyte)(uint)doubleValue);
                        }
                    }
                case TypeCode.Byte:
                    {
                        return checked((byte)doubleValue);
                    }
                case TypeCode.UInt16:
                    {
                        return checked((ushort)doubleValue);
                    }
                case TypeCode.Int16:
                    {
                        if (!unsigned)
                        {
                            return checked((short)doubleValue);
                        }
                        else
                        {
                            // Same uint route as SByte: negative inputs throw when unsigned is
                            // set.
                            return checked((short)(uint)doubleValue);
                        }
                    }
                case TypeCode.Int32:
                    {
                        return checked((int)doubleValue);
                    }
                case TypeCode.UInt32:
                    {
                        return checked((uint)doubleValue);
                    }
                case TypeCode.Int64:
                    {
                        return checked((long)doubleValue);
                    }
                case TypeCode.UInt64:
                    {
                        return checked((ulong)doubleValue);
                    }
                case TypeCode.Double:
                    {
                        return doubleValue;
                    }
            }
            // Target types not listed, such as Single, Boolean or Char, throw ArgumentException.
            throw new ArgumentException();
        }

        /// <summary>
        /// Unlike ConvertTo, these overrides use plain casts with no range check.
        /// </summary>
        public override byte ToByte()
        {
            return (byte)doubleValue;
        }

        /// <summary>
        /// Goes through ushort, the same route ComparisonBuilder.ToChar takes.
        /// </summary>
        public override char ToChar()
        {
            return (char)(ushort)doubleValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)doubleValue;
        }

        public override double ToDouble()
        {
            return doubleValue;
        }

        public override short ToInt16()
        {
            return (short)doubleValue;
        }

        public override ushort ToUInt16()
        {
            return (ushort)doubleValue;
        }

        public override int ToInt322()
        {
            return (int)doubleValue;
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }
    }
}
