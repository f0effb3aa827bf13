/*
 * Holds one model value together with a VariantType tag. Constructors and setters always write the
 * tag and the value together through Set, typed getters convert the stored object with
 * System.Convert, and equality requires a matching tag.
 */
using System;

namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// A typed value of the model (bounds, initial values, min/max values).
    /// </summary>
    public class Variant
    {
        public VariantType ValueType { get; private set; }
        public object ObjectValue { get; private set; }

        public Variant() { ValueType = VariantType.Empty; }
        public Variant(int value) { Set(VariantType.Int32, value); }
        public Variant(uint value) { Set(VariantType.UInt32, value); }
        public Variant(long value) { Set(VariantType.Int64, value); }
        public Variant(ulong value) { Set(VariantType.UInt64, value); }
        public Variant(double value) { Set(VariantType.Double, value); }
        /// <summary>
        /// A null string or byte array gives an Empty variant whose ObjectValue is null, so Empty
        /// always means no stored value.
        /// </summary>
        public Variant(string value) { Set(value == null ? VariantType.Empty : VariantType.String, value); }
        public Variant(byte[] value) { Set(value == null ? VariantType.Empty : VariantType.ByteArray, value); }

        public Variant(Variant other)
        {
            if (other != null)
            {
                // Byte arrays are cloned so the copy never shares a buffer with the source.
                // Strings and boxed numbers are immutable and are shared as they are. A null
                // source gives Empty.
                Set(other.ValueType, other.ObjectValue is byte[] ? ((byte[])other.ObjectValue).Clone() : other.ObjectValue);
            }
            else
            {
                ValueType = VariantType.Empty;
            }
        }

        private void Set(VariantType type, object value)
        {
            ValueType = type;
            ObjectValue = value;
        }

        /// <summary>
        /// Getters convert rather than cast: Variant(5u) reads back 5 as Int32Value, Empty reads as
        /// 0 because Convert maps null to zero, and a UInt64 above int.MaxValue throws
        /// OverflowException. Every setter also switches ValueType to the new kind.
        /// </summary>
        public int Int32Value { get { return Convert.ToInt32(ObjectValue); } set { Set(VariantType.Int32, value); } }
        public uint UInt32Value { get { return Convert.ToUInt32(ObjectValue); } set { Set(VariantType.UInt32, value); } }
        public long Int64Value { get { return Convert.ToInt64(ObjectValue); } set { Set(VariantType.Int64, value); } }
        public ulong UInt64Value { get { return Convert.ToUInt64(ObjectValue); } set { Set(VariantType.UInt64, value); } }
        public double DoubleValue { get { return Convert.ToDouble(ObjectValue, System.Globalization.CultureInfo.InvariantCulture); } set { Set(VariantType.Double, value); } }
        public string StringValue { get { return ObjectValue as string; } set { Set(value == null ? VariantType.Empty : VariantType.String, value); } }
        public byte[] ByteArrayValue { get { return ObjectValue as byte[]; } }

        public override bool Equals(object obj)
        {
            Variant other = obj as Variant;
            if (other == null || other.ValueType != ValueType)
            {
                return false;
            }
            if (ObjectValue is byte[])
            {
                // Byte arrays are compared by content through their Base64 text, because Equals on
                // arrays would compare references.
                return Convert.ToBase64String((byte[])ObjectValue) == Convert.ToBase64String(other.ByteArrayValue);
            }
            return Equals(ObjectValue, other.ObjectValue);
        }

        public override int GetHashCode()
        {
            return ObjectValue == null ? 0 : ObjectValue.GetHashCode();
        }

        public override string ToString()
        {
            return ObjectValue == null ? string.Empty : Convert.ToString(ObjectValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
