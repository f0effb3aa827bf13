/*
 * Converts int, double and string arrays to and from one text in which the elements are joined by
 * a semicolon, and resizes such texts. Formatting uses the invariant culture. Parsing splits on
 * the semicolon and keeps empty entries. Each element is tried in the invariant culture first and
 * then in the current culture. A 0x or 0X prefix switches an integer element to hexadecimal. The
 * two internal hex helpers are also used by the per-element validator in ArrayElement, so both
 * accept the same prefixes.
 */
using System;
using System.Globalization;

namespace Vector.Common.DevExpress
{
    public class ArrayEditHelper
    {
        private const string HexadecimalPrefix = "0x";
        private const string HexadecimalPrefixWithCapitalLetter = "0X";

        /// <summary>
        /// Built from the Delimiter property rather than a field, so its value is ";" whatever the
        /// static initialization order; the Split overload used below takes a string array.
        /// </summary>
        private static string[] DelimiterArray = new string[] { Delimiter };
        private static string Delimiter
        {
            get { return ";"; }
        }

        /// <summary>
        /// Null and an empty array both give "", so the two cannot be told apart after formatting;
        /// parsing "" back gives one empty element, which fails as an int or a double.
        /// </summary>
        public static string ConvertToString(int[] array)
        {
            if (array == null)
            {
                return "";
            }

            string[] texts = new string[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                texts[i] = array[i].ToString(CultureInfo.InvariantCulture);
            }
            return ConvertToString(texts);
        }

        /// <summary>
        /// Invariant formatting writes the decimal point as ".", so the text is read by the first,
        /// invariant attempt in TryParseDoubleArray whatever the current culture is.
        /// </summary>
        public static string ConvertToString(double[] array)
        {
            if (array == null)
            {
                return "";
            }

            string[] texts = new string[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                texts[i] = array[i].ToString(CultureInfo.InvariantCulture);
            }
            return ConvertToString(texts);
        }

        public static string ConvertToString(string[] array)
        {
            if (array == null)
            {
                return "";
            }

            // Elements are not escaped, so a ";" inside one element becomes an extra element when
            // parsed.
            return String.Join(Delimiter, array);
        }

        /// <summary>
        /// Returns false for null input, leaving a one-element array holding 0, or as soon as one
        /// element fails, in which case the later slots stay 0. Example: "0x1F; -3" gives [31, -3],
        /// since NumberStyles.Integer allows the leading space and sign, while "1;;2" fails on the
        /// empty middle entry.
        /// </summary>
        public static bool TryParseIntArray(string stringValue, bool isHexadecimalNumber, out int[] resultArray)
        {
            bool success = stringValue != null;
            if (success)
            {
                string[] array = stringValue.Split(DelimiterArray, StringSplitOptions.None);
                resultArray = new int[array.Length];

                for (int i = 0; i < array.Length; i++)
                {
                    int value;

                    // Only a "0x" or "0X" at the very start selects hex; " 0x1F" with a leading
                    // space takes the decimal path and fails.
                    bool isCurrentHexadecimalNumber = ArrayEditHelper.IsHexadecimalNumber(array[i]);
                    if (isCurrentHexadecimalNumber == true)
                    {
                        string stringValueWithoutPrefix = ArrayEditHelper.GetHexadecimalValueWithoutPrefix(array[i]);
                        // The prefix is stripped first because NumberStyles.HexNumber does not
                        // accept "0x". The digits are read as a 32-bit pattern, so "0xFFFFFFFF"
                        // gives -1, and more than eight significant digits overflow and fail.
                        if (Int32.TryParse(stringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) == true
                            || Int32.TryParse(stringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out value) == true)
                        {
                            resultArray[i] = value;
                        }
                        else // one value does not parse successfully
                        {
                            success = false;
                            break;
                        }
                    }
                    else if (Int32.TryParse(array[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) == true
                            || Int32.TryParse(array[i], NumberStyles.Integer, CultureInfo.CurrentCulture, out value) == true)
                    {
                        resultArray[i] = value;
                    }
                    else // one value does not parse successfully
                    {
                        success = false;
                        break;
                    }
                }
            }
            else
            {
                resultArray = new int[1];
            }

            return success;
        }

        public static bool TryParseDoubleArray(string stringValue, out double[] resultArray)
        {
            bool success = stringValue != null;
            if (success)
            {
                string[] array = stringValue.Split(DelimiterArray, StringSplitOptions.None);
                resultArray = new double[array.Length];

                for (int i = 0; i < array.Length; i++)
                {
                    double value;
                    // Float allows a sign, a decimal point and an exponent but no group
                    // separators. So "1,5" fails the invariant attempt and is then read with the
                    // current culture, for example as 1.5 under a comma-decimal culture, while
                    // "1.5" is accepted by the first attempt.
                    if (Double.TryParse(array[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value) == true
                        || Double.TryParse(array[i], NumberStyles.Float, CultureInfo.CurrentCulture, out value) == true)
                    {
                        resultArray[i] = value;
                    }
                    else // one value does not parse successfully
                    {
                        success = false;
                        break;
                    }
                }
            }
            else
            {
                resultArray = new double[1];
            }

            return success;
        }

        /// <summary>
        /// Cannot fail on non-null input, since any text splits into at least one element; null
        /// gives a single empty string and false.
        /// </summary>
        public static bool TryParseStringArray(string stringValue, out string[] resultArray)
        {
            bool success = stringValue != null;

            resultArray = success
                ? stringValue.Split(DelimiterArray, StringSplitOptions.None)
                : new string[] { "" };

            return success;
        }

        /// <summary>
        /// Both texts must be non-null. When the element counts differ, the result takes the new
        /// count, keeps old elements where they exist and fills the rest from the new text: new
        /// "1;2;3" with old "7;8" gives "7;8;3", and new "1" with old "7;8" gives "7". Equal counts
        /// return oldValue unchanged, even when the elements differ.
        /// </summary>
        public static string AdaptArraySize(string newValue, string oldValue)
        {
            string result = oldValue;

            string[] newValueArray = newValue.Split(DelimiterArray, StringSplitOptions.None);
            string[] oldValueArray = oldValue.Split(DelimiterArray, StringSplitOptions.None);

            if (newValueArray.Length != oldValueArray.Length)
            {
                string[] arrayForResult = new string[newValueArray.Length];
                for (int i = 0; i < newValueArray.Length; i++)
                {
                    if (i < oldValueArray.Length) // copy array
                    {
                        arrayForResult[i] = oldValueArray[i];
                    }
                    else // append elements
                    {
                        arrayForResult[i] = newValueArray[i];
                    }
                }

                result = String.Join(Delimiter, arrayForResult);
            }

            return result;
        }

        internal static string GetHexadecimalValueWithoutPrefix(string stringValue)
        {
            string stringValueWithoutPrefix = string.Empty;

            // The comparison ignores case, so "0x" and "0X" both match; text without the prefix
            // yields an empty string, which fails any later hex parse.
            string prefix = HexadecimalPrefix.ToLower(CultureInfo.InvariantCulture);
            if (stringValue.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                stringValueWithoutPrefix = stringValue.Substring(HexadecimalPrefix.Length);
            }

            return stringValueWithoutPrefix;
        }

        internal static bool IsHexadecimalNumber(string stringValue)
        {
            // StartsWith(string) here compares with the current culture, unlike the ordinal
            // comparison in GetHexadecimalValueWithoutPrefix.
            if (stringValue.StartsWith(HexadecimalPrefix) || stringValue.StartsWith(HexadecimalPrefixWithCapitalLetter))
            {
                return true;
            }

            return false;
        }
    }
}
