// Stand-in for Java.Lang.Number and its boxed kinds Double, Float, Integer, Long and Boolean
// (Mono.Android), as bindings pass nullable Java numbers and a Bundle hands its values back.
using System;
using System.Globalization;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Number", DoNotGenerateAcw = true)]
    public abstract class Number : Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Number", typeof(Number));

        protected Number()
        {
        }

        protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        internal abstract IConvertible Value { get; }

        /// <summary>
        /// Convert rounds and throws OverflowException where Java narrows. So a Double holding 2.7
        /// gives 3 here, not 2, and a Long above int range throws instead of wrapping.
        /// </summary>
        public int IntValue() => Convert.ToInt32(Value, CultureInfo.InvariantCulture);

        public long LongValue() => Convert.ToInt64(Value, CultureInfo.InvariantCulture);

        public double DoubleValue() => Convert.ToDouble(Value, CultureInfo.InvariantCulture);

        public float FloatValue() => Convert.ToSingle(Value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Uses .NET formatting, so a Double holding 1.0 prints "1", where Java prints "1.0".
        /// </summary>
        public override string ToString() => Convert.ToString(Value, CultureInfo.InvariantCulture);

        public override bool Equals(object obj) => obj is Number other && other.GetType() == GetType() && Equals(other.Value, Value);

        public override int GetHashCode() => Value.GetHashCode();
    }

    [Register("java/lang/Double", DoNotGenerateAcw = true)]
    public sealed class Double : Number
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Double", typeof(Double));

        readonly double value;

        public Double(double value)
        {
            this.value = value;
        }

        /// <summary>
        /// A Double made this way keeps value at 0, whereas Mono.Android reads the value from the
        /// Java object.
        /// </summary>
        internal Double(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        internal override IConvertible Value => value;
    }

    [Register("java/lang/Float", DoNotGenerateAcw = true)]
    public sealed class Float : Number
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Float", typeof(Float));

        readonly float value;

        public Float(float value)
        {
            this.value = value;
        }

        internal Float(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        internal override IConvertible Value => value;
    }

    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Number
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Integer", typeof(Integer));

        readonly int value;

        public Integer(int value)
        {
            this.value = value;
        }

        internal Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        internal override IConvertible Value => value;

        public static Integer ValueOf(int value) => new Integer(value);
    }

    [Register("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Number
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Long", typeof(Long));

        readonly long value;

        public Long(long value)
        {
            this.value = value;
        }

        internal Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        internal override IConvertible Value => value;
    }

    [Register("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed class Boolean : Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Boolean", typeof(Boolean));

        readonly bool value;

        public Boolean(bool value)
        {
            this.value = value;
        }

        internal Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public bool BooleanValue() => value;

        public override string ToString() => value ? "true" : "false";

        public override bool Equals(object obj) => obj is Boolean other && other.value == value;

        public override int GetHashCode() => value.GetHashCode();
    }
}
