using System;

namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// A value of a user variable: bool, integer or double.
    /// </summary>
    [Serializable]
    public class VTVariant
    {
        /// <summary>
        /// The kinds of value a variant holds.
        /// </summary>
        public enum VTVariantType
        {
            UNDEFINED,
            BOOL,
            INTEGER,
            DOUBLE
        }

        private object mValue;

        /// <summary>
        /// Creates a variant that holds the value of another one.
        /// </summary>
        public VTVariant(VTVariant other)
        {
            CopyValueFrom(other);
        }

        /// <summary>
        /// Creates a variant of the type of the given value.
        /// </summary>
        public VTVariant(object value)
        {
            SetValue(value);
        }

        public VTVariantType Type { get; private set; }

        public object Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// The value (bool, int or double after its type).
        /// </summary>
        public object GetValue()
        {
            return mValue;
        }

        /// <summary>
        /// Takes type and value of another variant.
        /// </summary>
        public void CopyValueFrom(VTVariant other)
        {
            if (other == null)
            {
                return;
            }
            Type = other.Type;
            mValue = other.mValue;
        }

        /// <summary>
        /// Sets the value; the type follows the value (bool, integer or double).
        /// </summary>
        public void SetValue(object value)
        {
            if (value is VTVariant)
            {
                CopyValueFrom((VTVariant)value);
            }
            else if (value is bool)
            {
                Type = VTVariantType.BOOL;
                mValue = value;
            }
            else if (value is int || value is uint || value is long || value is ulong || value is short || value is ushort || value is byte || value is sbyte)
            {
                Type = VTVariantType.INTEGER;
                mValue = Convert.ToInt32(value);
            }
            else if (value is double || value is float || value is decimal)
            {
                Type = VTVariantType.DOUBLE;
                mValue = Convert.ToDouble(value);
            }
            else
            {
                Type = VTVariantType.UNDEFINED;
                mValue = value;
            }
        }

        public override string ToString()
        {
            return mValue == null ? string.Empty : Convert.ToString(mValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
