/*
 * Holds one editable array element, with its index and value kept as text. Through DevExpress's
 * IDXDataErrorInfo, it reports whether Value can be read as the element type chosen at
 * construction.
 */
using System;
using System.Globalization;
using System.Resources;

using DevExpress.XtraEditors.DXErrorProvider;

using JaldaNex.StartValues.ArrayEdit;

namespace Vector.Common.DevExpress
{
    public class ArrayElement : IDXDataErrorInfo
    {
        /// <summary>
        /// True selects the 32-bit integer check, and false selects the double check.
        /// </summary>
        private bool mIntValue;
        public ArrayElement(bool intValue)
        {
            mIntValue = intValue;
        }

        public string Index { get; set; }
        public string Value { get; set; }

        // for multi column error checking
        public void GetError(ErrorInfo info)
        {

        }

        // checking row by row
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // ErrorType is set to Critical for every Value check, but ErrorText is filled only
            // when parsing fails.
            if (propertyName == "Value")
            {
                info.ErrorType = ErrorType.Critical;
                if (mIntValue)
                {
                    int tempValue = 0;

                    // Hex text is checked with the same prefix helpers and the same
                    // invariant-then-current culture order as TryParseIntArray; decimal text uses
                    // Int32.TryParse's default integer style and the current culture only.
                    bool isHexadecimalNumber = ArrayEditHelper.IsHexadecimalNumber(Value);
                    if (isHexadecimalNumber == true)
                    {
                        string stringValueWithoutPrefix = ArrayEditHelper.GetHexadecimalValueWithoutPrefix(Value);
                        if (Int32.TryParse(stringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out tempValue) == false
                            && Int32.TryParse(stringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out tempValue) == false)
                        {
                            info.ErrorText = String.Format(ResourceArrayEdit.Error_IllegalValue_DataType, "Integer (32 Bit signed)");
                        }
                    }
                    else if (Int32.TryParse(Value, out tempValue) == false)
                    {
                        info.ErrorText = String.Format(ResourceArrayEdit.Error_IllegalValue_DataType, "Integer (32 Bit signed)");
                    }
                }
                else
                {
                    double tempValue2;
                    // Only the invariant culture is tried, so "1,5" gets an error here even where
                    // TryParseDoubleArray would read it with the current culture.
                    if (Double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue2) == false)
                    {
                        info.ErrorText = String.Format(ResourceArrayEdit.Error_IllegalValue_DataType, "Double (64 Bit signed)");
                    }
                }
            }
        }
    }
}
