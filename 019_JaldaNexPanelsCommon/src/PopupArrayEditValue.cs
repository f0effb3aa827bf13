using System;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    ///  Plain old data business class model used as the edit value in the Popup Array Editor
    /// </summary>
    public class PopupArrayEditValue : IEquatable<PopupArrayEditValue>, IComparable, IComparable<PopupArrayEditValue>, IConvertible
    {
        /// <summary>
        /// Equals reads indices 0 and 1 of this array, one kind per column of the table.
        /// </summary>
        internal PopupArrayEditValue.EnumArrayType[] ArrayType { get; set; }
        private string[,] mArray;
        // Types of contained arrays

        /// <summary>
        /// Underlying data type of a PopupArrayEditValue
        /// </summary>
        public enum EnumArrayType
        {
            /// <summary>
            /// Array of integers only
            /// </summary>
            eIntArray = 0,
            /// <summary>
            /// array of doubles only
            /// </summary>
            eDoubleArray,
            /// <summary>
            /// array of ints or value ranges
            /// </summary>
            eIntRangeOrValueArray,
            /// <summary>
            /// array of doubles or value ranges
            /// </summary>
            eDoubleRangeOrValueArray,
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="arrayType">Internal type of the array - can be integer or double.</param>
        /// <param name="arrayAsString">Input value as a string.</param>
        public PopupArrayEditValue(PopupArrayEditValue.EnumArrayType[] arrayType, string arrayAsString)
        {
            // Ignore the error presently; how to return the error is not clear from the client's point of view.
            ArrayEditHelper.TryParseStringArray2D(arrayAsString, out mArray);
            // Stored as given, with no check against the parsed cells, so the kinds and the text
            // may disagree.
            ArrayType = arrayType;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="value">Value to duplicate into this instance.</param>
        public PopupArrayEditValue(PopupArrayEditValue value)
        {
            // The type array is shared by reference with the source; only the cell table gets new
            // storage.
            ArrayType = value.ArrayType;
            // The copy always has exactly two columns, matching the two columns that Equals reads
            // per row.
            mArray = new string[value.mArray.GetLength(0), 2];
            // Deep copy
            for (int i = 0; i < value.mArray.GetLength(0); i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    mArray[i, j] = value.mArray[i, j];
                }
            }
        }

        /// <summary>
        /// ToString override
        /// </summary>
        /// <returns>String specifying the value of this object.</returns>
        public override string ToString()
        {
            return ArrayAsString;
        }

        /// <summary>
        /// Value of the array as a string.
        /// </summary>
        public string ArrayAsString
        {
            get
            {
                return ArrayEditHelper.ConvertToString(mArray, false);
            }
            // The whole table is replaced by a new parse; the parse result is not checked,
            // matching the constructor.
            set
            {
                // Ignore the error presently; how to return the error is not clear from the client's point of view.
                ArrayEditHelper.TryParseStringArray2D(value, out mArray);
            }
        }

        /// <summary>
        /// Value of the array as an array of strings.
        /// </summary>
        public string[,] StringAsArray
        {
            get
            {
                // The internal array itself is returned, not a copy, so a caller writing into it
                // changes this value and what Equals and ArrayAsString see.
                return mArray;
            }
        }

        #region IEquatable interface support

        /// <summary>
        /// Equality comparison with another array value.
        /// </summary>
        /// <param name="other">Other array value to compare to.</param>
        /// <returns>True if each array has the same elements.</returns>
        public bool Equals(PopupArrayEditValue other)
        {
            if (other == null)
            {
                return false;
            }
            // Only the first two entries of ArrayType are compared, so both values need at least
            // two; a shorter or null type array throws here rather than returning false.
            bool bIsEqual = ((ArrayType[0] == other.ArrayType[0]) && (ArrayType[1] == other.ArrayType[1]));
            if (bIsEqual)
            {
                // Both dimensions must match before the row loop, so the per-row reads of columns
                // 0 and 1 stay in range for the other table.
                bIsEqual = ((mArray.GetLength(0) == other.mArray.GetLength(0)) && (mArray.GetLength(1) == other.mArray.GetLength(1)));
                if (bIsEqual)
                {
                    for (int i = 0; i < mArray.GetLength(0); i++)
                    {
                        // String inequality compares content, so cells with the same text are
                        // equal even when they are distinct string instances.
                        if ((mArray[i, 0] != other.mArray[i, 0]) || (mArray[i, 1] != other.mArray[i, 1]))
                        {
                            bIsEqual = false;
                            // The first differing row settles the result, so the remaining rows
                            // are skipped.
                            break;
                        }
                    }
                }
            }
            return bIsEqual;
        }

        /// <summary>
        /// Equality comparison with another object or null.
        /// </summary>
        /// <param name="obj">Other object to compare to or null.</param>
        /// <returns>True if the other object is a PopupArrayEditValue and this Equals() to it.</returns>
        public override bool Equals(object obj)
        {
            // A null or a value of another type becomes null and yields false through the typed
            // overload.
            return Equals(obj as PopupArrayEditValue);
        }

        /// <summary>
        /// Must override hash code if overriding Equals
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                if (mArray != null)
                {
                    for (int i = 0; i < mArray.GetLength(0); i++)
                    {
                        for (int j = 0; j < mArray.GetLength(1) && j < 2; j++)
                        {
                            string cell = mArray[i, j];
                            hash = hash * 31 + (cell == null ? 0 : cell.GetHashCode());
                        }
                    }
                }
                return hash;
            }
        }
        #endregion

        #region IComparable interface support

        /// <summary>
        /// Determine which object should appear first in a sorted list.
        /// </summary>
        /// <param name="obj">Other object to compare against.</param>
        /// <returns>Less than zero if this has to be before the other object, equal to zero if they are equal or unordered, greater than zero if
        /// this has to be after the other object.</returns>
        public int CompareTo(object obj)
        {
            // Any object that is not a PopupArrayEditValue becomes null here, so it always sorts
            // before this value.
            return CompareTo(obj as PopupArrayEditValue);
        }

        /// <summary>
        /// Determine which object should appear first in a sorted list.
        /// </summary>
        /// <param name="other">Object to compare against.</param>
        /// <returns>Less than zero if this has to be before the other object, equal to zero if they are equal or unordered, greater than zero if
        /// this has to be after the other object.</returns>
        public int CompareTo(PopupArrayEditValue other)
        {
            if (other == null)
            {
                // A null value sorts before any instance, per the IComparable convention.
                return 1;
            }
            // Ordering uses the culture-sensitive text form and ignores ArrayType, so two values
            // can compare as zero while Equals still returns false.
            return ArrayAsString.CompareTo(other.ArrayAsString);
        }
        #endregion

        #region IConvertible interface support

        /// <summary>
        /// Retrieves object type code.
        /// </summary>
        /// <returns></returns>
        public TypeCode GetTypeCode()
        {
            // Object marks this as a non-primitive for Convert, so conversion goes through the To*
            // members below.
            return TypeCode.Object;
        }

        /// <summary>
        /// Cast this object to a boolean.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to boolean");
        }

        /// <summary>
        /// Cast this object to a byte.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public byte ToByte(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to byte");
        }

        /// <summary>
        /// Cast this object to a char.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public char ToChar(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to char");
        }

        /// <summary>
        /// Cast this object to a DateTime.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to DateTime");
        }

        /// <summary>
        /// Cast this object to a decimal.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to decimal");
        }

        /// <summary>
        /// Cast this object to a double.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public double ToDouble(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to double");
        }

        /// <summary>
        /// Cast this object to a short.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public short ToInt16(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to int16");
        }

        /// <summary>
        /// Cast this object to a integer.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public int ToInt32(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to int32");
        }

        /// <summary>
        /// Cast this object to a long.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public long ToInt64(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to int64");
        }

        /// <summary>
        /// Cast this object to a signed byte  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to SByte");
        }

        /// <summary>
        /// Cast this object to a single  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public float ToSingle(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to single");
        }

        /// <summary>
        /// Cast this object to a string.  
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public string ToString(IFormatProvider provider)
        {
            // The format provider is ignored; the text is the same as ArrayAsString and
            // ToString().
            return ArrayAsString;
        }

        /// <summary>
        /// Cast this object to an arbitrary type.  Not supported for this class.
        /// </summary>
        /// <param name="conversionType"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            // Every target type is refused here, including those with their own To* member.
            throw new InvalidCastException("Cannot cast array to " + conversionType.ToString());
        }

        /// <summary>
        /// Cast this object to an unsigned short.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to uint16");
        }

        /// <summary>
        /// Cast this object to an unsigned integer.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to uint32");
        }

        /// <summary>
        /// Cast this object to an unsigned long.  Not supported for this class.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new InvalidCastException("Cannot cast array to uint64");
        }
        #endregion
    }
}
