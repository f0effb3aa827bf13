/*
 * Wraps an array of element strings, parsed from and printed back to one text form through
 * ArrayEditHelper, together with a flag telling integer from double arrays. Equality and hashing
 * use the flag and each element string in order, while ordering compares only the text form, so
 * two values can compare as 0 yet be unequal when their array types differ. Of the IConvertible
 * conversions only the string ones succeed; every other one throws InvalidCastException.
 */
using System;

namespace Vector.Common.DevExpress
{
    public class ArrayEditValue : IEquatable<ArrayEditValue>, IComparable, IComparable<ArrayEditValue>, IConvertible
    {
        /// <summary>
        /// Element strings as parsed; StringAsArray hands out this same array, so a caller changing
        /// it changes this value and its hash.
        /// </summary>
        private string[] mArray;

        /// <summary>
        /// Parses the text into the element array; integerArray true gives eIntArray, false gives
        /// eDoubleArray.
        /// </summary>
        internal ArrayEditValue(bool integerArray, string arrayAsString)
        {
            ArrayEditHelper.TryParseStringArray(arrayAsString, out mArray);
            ArrayType = (integerArray == true) ? EnumArrayType.eIntArray : EnumArrayType.eDoubleArray;
        }

        internal ArrayEditValue(ArrayEditValue value)
        {
            ArrayType = value.ArrayType;
            // Allocates a new array and copies each element, so later changes through one value's
            // StringAsArray do not reach the other.
            mArray = new string[value.mArray.Length];
            for (int i = 0; i < value.mArray.Length; ++i)
            {
                mArray[i] = value.mArray[i];
            }
        }

        internal EnumArrayType ArrayType { get; set; }

        public override string ToString()
        {
            return ArrayAsString;
        }

        internal string ArrayAsString
        {
            get
            {
                return ArrayEditHelper.ConvertToString(mArray);
            }
            set
            {
                // Replaces the element array with the result of parsing the new text; ArrayType is
                // left as it was.
                ArrayEditHelper.TryParseStringArray(value, out mArray);
            }
        }

        internal string[] StringAsArray
        {
            get
            {
                return mArray;
            }
        }

        public bool Equals(ArrayEditValue other)
        {
            if(other == null)
            {
                return false;
            }

            bool equals = ArrayType == other.ArrayType;
            if(equals)
            {
                equals = mArray.Length == other.mArray.Length;
                if (equals)
                {
                    int index = 0;
                    foreach(string value1 in mArray)
                    {
                        string value2 = other.mArray[index];
                        // String != is ordinal and case-sensitive, so "1.0" and "1" count as
                        // different elements even in a double array.
                        if (value1 != value2)
                        {
                            equals = false;
                            break;
                        }
                        ++index;
                    }
                }
            }
            return equals;
        }

        public enum EnumArrayType
        {
            eIntArray = 0,
            eDoubleArray
        }

        #region Overridden IEquatable, IComparable, IComparable<ArrayEditValue>
        public override bool Equals(object obj)
        {
            return Equals(obj as ArrayEditValue);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the array type and folds in each element as hash * 31 + elementHash,
                // covering what Equals checks; unchecked lets the product wrap instead of
                // throwing. Example: eDoubleArray (1) with one element e gives 1 * 31 +
                // e.GetHashCode().
                int hash = (int)ArrayType;
                if (mArray != null)
                {
                    foreach (string value in mArray)
                    {
                        hash = hash * 31 + (value == null ? 0 : value.GetHashCode());
                    }
                }
                return hash;
            }
        }

        public int CompareTo(object obj)
        {
            // Anything that is not an ArrayEditValue becomes null here and so compares as greater,
            // returning 1.
            return CompareTo(obj as ArrayEditValue);
        }

        public int CompareTo(ArrayEditValue other)
        {
            if(other == null)
            {
                return 1;
            }

            // Orders by the text form using string.CompareTo, which is culture-sensitive, and
            // ignores ArrayType.
            return ToString().CompareTo(other.ToString());
        }
        #endregion

        #region IConvertible members
        /// <summary>
        /// Reports Object; the only working conversion is to string, through
        /// ToString(IFormatProvider).
        /// </summary>
        public TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to boolean");
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to byte");
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to char");
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to DateTime");
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to decimal");
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to double");
        }

        public Int16 ToInt16(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to int16");
        }

        public Int32 ToInt32(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to int32");
        }

        public Int64 ToInt64(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to int64");
        }

        public SByte ToSByte(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to SByte");
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to single");
        }

        public string ToString(IFormatProvider provider)
        {
            return ToString();
        }

        /// <summary>
        /// Throws for every target type, string included; callers wanting text must use ToString.
        /// </summary>
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to " + conversionType.ToString());
        }

        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to uint16");
        }

        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to uint32");
        }

        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to uint64");
        }
        #endregion
    }
}
