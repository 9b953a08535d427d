using System;

/// <summary>
/// A value on the evaluation stack. A value that does not override a member does not support it.
/// </summary>
public abstract class StackValue
{
    public virtual nint ToNativeInt()
    {
        throw new NotSupportedException();
    }

    public virtual nuint ToNativeUInt()
    {
        throw new NotSupportedException();
    }

    public virtual unsafe void* ToPointer2()
    {
        throw new NotSupportedException();
    }

    public virtual bool ToBoolean()
    {
        throw new NotSupportedException();
    }

    public virtual byte ToByte()
    {
        throw new NotSupportedException();
    }

    public virtual sbyte ToSByte()
    {
        throw new NotSupportedException();
    }

    public virtual char ToChar()
    {
        throw new NotSupportedException();
    }

    public virtual short ToInt16()
    {
        throw new NotSupportedException();
    }

    public virtual ushort ToUInt16()
    {
        throw new NotSupportedException();
    }

    public virtual int ToInt322()
    {
        throw new NotSupportedException();
    }

    public virtual uint ToUInt32()
    {
        throw new NotSupportedException();
    }

    public virtual long ToInt642()
    {
        throw new NotSupportedException();
    }

    public virtual ulong ToUInt64()
    {
        throw new NotSupportedException();
    }

    public virtual float ToSingle()
    {
        throw new NotSupportedException();
    }

    public virtual double ToDouble()
    {
        throw new NotSupportedException();
    }

    public virtual object GetBoxedValue()
    {
        throw new NotSupportedException();
    }

    public virtual void SetValue(object value)
    {
        throw new NotSupportedException();
    }

    public virtual TypeCode GetTypeCode()
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// The unsigned view of this value, read by the float and double operations when their
    /// unsigned flag is set. A value that does not override it is its own unsigned view.
    /// </summary>
    public virtual StackValue GetReference()
    {
        return this;
    }

    public virtual StackValue Dereference()
    {
        throw new NotSupportedException();
    }

    public virtual object ConvertTo(Type type, bool unsigned)
    {
        throw new NotSupportedException();
    }
}
