/*
 * Converts between the delimited text used by array editors and typed values: int, double and
 * string arrays, two-column string grids, and ValueRange elements whose rx part is a single number
 * or a bracketed range and whose tx part is a number. The ConvertToString overloads join entries
 * with ';' and the rx and tx columns with '/'. The TryParse methods split text the same way,
 * normalize each part through the regex checks CheckRangeValue and CheckDoubleValue, and parse
 * numbers with the invariant culture first and the current culture second. The only shared state
 * is the static delimiter arrays. Null input gives false plus a default output.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
namespace JaldaNex.Panels.Common
{
#region ArrayEditHelper class

    /// <summary>
    /// Helper class for array editors.
    /// </summary>
    public partial class ArrayEditHelper
    {
        #region Fields

        // Delimiter of array's values
        static private string[] DelimiterArray = new string[] { Delimiter };
        /// <summary>
        /// Tokens removed when a normalized rx range such as "[0..3)" is split into its two bounds.
        /// The parse methods also read index 0 "(" and index 3 ")" to decide whether a bound is
        /// excluded, so reordering these entries changes those results.
        /// </summary>
        static private string[] DelimiterArrayRange = new string[] { "(", "[", "..", ")", "]" };
                
        // pattern for valid Range value (on TX and RX side): [StartValue..EndValue), where symbols [,(,]),) are optional 
        private const string cPatternDoubleRange = @"^((\s*([-+]?\d*(\.|,)?\d+([eE][-+]?\d+)?)\s*)|(\s*([\[|\(]?)\s*([-+]?\d*(\.|,)?\d+([eE][-+]?\d+)?)\s*(\.\.|\-)\s*([-+]?\d*(\.|,)?\d+([eE][-+]?\d+)?)\s*([\]|\)]?)\s*))$";
        // pattern for valid integer Range value: [StartValue..EndValue), where symbols [,(,]),) are optional
        private const string cPatternIntRange = @"^((\s*([-+]?\d+)\s*)|(\s*([\[|\(]?)\s*([-+]?\d+)\s*(\.\.|\-)\s*([-+]?\d+)\s*([\]|\)]?)\s*))$";
        // pattern for valid tx Value
        private const string cPatternDouble = @"^(\s*([-+]?\d*(\.|,)?\d+([eE][-+]?\d+)?)\s*)$";
        private const string cPatternInt = @"^(\s*([-+]?\d+)\s*)$";

        #endregion

        #region Static helper methods
        /// <summary>
        /// Delimiter of array's values in a row.
        /// </summary>
        private static string Delimiter { get { return ";"; } }

        /// <summary>
        /// Delimiter of array's values in column.
        /// </summary>
        internal static string DelimiterColumn { get { return "/"; } }
        
        /// <summary>
        /// Converts ValueRange object to String.
        /// </summary>
        public static string ConvertArrayElementToString(ValueRange value, bool onlyRx = false)
        {
            // A null element gives an empty string, and so does every failed Serialize call below.
            if (value != null)
            {
                String str = "";
                string txValue;

                // A ranged element writes its rx part as a bracketed range: '[' or ']' for an
                // included bound, '(' or ')' for an excluded one. If Serialize renders bounds 0
                // and 3 as "0" and "3" and only the lower bound is included, the result is
                // "[0..3)".
                if (value.HasRxRange)
                {
                    string rxUpper;

                    // txValue is reused here to hold the serialized lower bound; it is overwritten
                    // before the tx column is written.
                    if (SerializationComponent.Serialize(value.LowerBoundRx, out txValue) && SerializationComponent.Serialize(value.UpperBoundRx, out rxUpper))
                    {
                        str = value.LowerBoundIncluded ? "[" : "(";
                        str = str + txValue + DelimiterArrayRange[2] + rxUpper;
                        str += value.UpperBoundIncluded ? "]" : ")";
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    // Without an rx range, the rx column is filled from TxValue, not from the rx
                    // bounds.
                    if (SerializationComponent.Serialize(value.TxValue, out txValue))
                    {
                        str = txValue;
                    }
                    else
                    {
                        return "";
                    }
                }

                // Unless onlyRx is set, '/' and the tx value are appended. A ranged element
                // becomes for example "[0..3)/5", and a plain one with TxValue 5 becomes "5/5" if
                // Serialize renders 5 as "5".
                if (!onlyRx)
                {
                    if (SerializationComponent.Serialize(value.TxValue, out txValue))
                    {
                        str = str + ArrayEditHelper.DelimiterColumn + txValue;
                    }
                    else
                    {
                        return "";
                    }
                }
                return str;   
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Converts Integer array to String.
        /// </summary>
        public static string ConvertToString(int[] array)
        {
            // Null gives an empty string. An empty array also ends as an empty string, because
            // String.Join of no items is empty.
            if (array != null)
            {
                string[] strArray = new string[array.Length];

                // Each value is formatted with the invariant culture, independent of the user's
                // locale, and the string overload then joins them with ';'. For example {1, -2,
                // 30} gives "1;-2;30".
                for (int i = 0; i < array.Length; i++)
                {
                    // always used the english representation for decimal separator
                    strArray[i] = array[i].ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                return ConvertToString(strArray);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Converts Double array to String.
        /// </summary>
        public static string ConvertToString(double[] array)
        {
            // Null gives an empty string; an empty array joins to an empty string as well.
            if (array != null)
            {
                string[] strArray = new string[array.Length];

                // Invariant formatting always writes 1.5 as "1.5", never "1,5", which matches the
                // invariant-first parsing in TryParseDoubleArray. For example {1.5, 2} gives
                // "1.5;2".
                for (int i = 0; i < array.Length; i++)
                {
                    // always used the english representation for decimal separator
                    strArray[i] = array[i].ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                return ConvertToString(strArray);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Converts ValueRangeArray to String.
        /// </summary>
        public static string ConvertToString(ValueRangeCollection collection, bool onlyRx = false)
        {
            // The collection is first turned into strings by ConvertToStringArray, and onlyRx is
            // passed on unchanged to the overload that takes that result.
            if (collection != null)
            {
                return ConvertToString(ConvertToStringArray(collection), onlyRx);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Converts ValueRangeArray to String.
        /// </summary>
        public static string ConvertToString(ValueRange[] array, bool onlyRx = false)
        {
            // Same path as the collection overload: ConvertToStringArray builds the strings, and
            // onlyRx is passed on unchanged.
            if (array != null)
            {
                return ConvertToString(ConvertToStringArray(array), onlyRx);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Converts String array to String.
        /// </summary>
        public static string ConvertToString(string[] array)
        {
            // Entries are joined with ';' as they are. An entry that itself contains ';' comes
            // back as two entries when the text is split again.
            if (array != null)
            {
                return String.Join(Delimiter, array);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Converts 2D-String array to String.
        /// </summary>
        public static string ConvertToString(string[,] array, bool onlyfirst)
        {
            // Null gives an empty string; an array with zero rows also gives an empty string,
            // because the loop never runs.
            if (array != null)
            {
                string returnValue = "";
                // Rows are separated by ';', and within a row column 0 and column 1 are separated
                // by '/'.
                for (int i = 0; i < array.GetLength(0); i++)
                {
                    if (i != 0)
                        returnValue += ArrayEditHelper.Delimiter;

                    // j is the number of columns written: 1 when onlyfirst is set, otherwise 2.
                    // Columns beyond index 1 are never read. For {{"[0..3)","5"},{"2","2"}} the
                    // result is "[0..3)/5;2/2", or "[0..3);2" with onlyfirst.
                    for (int j = (onlyfirst ? 1 : 2), k = 0; k < j; k++)
                    {
                        if (k != 0)
                            returnValue += ArrayEditHelper.DelimiterColumn;
                        // A null cell adds nothing, because concatenating null onto a string
                        // leaves the string unchanged.
                        returnValue += array[i, k];
                    }
                }
                return returnValue;
            }
            else
            {
                return "";
            }        
        }
        
        /// <summary>
        /// Checks a value for 'rx'-range, for example: '5', '[0..3)'
        /// </summary>
        /// <param name="value">ValueRange string to check.</param>
        /// <param name="validatedValue">Validated value Range (normalized).</param>
        /// <returns>True if value is valid.</returns>
        public static bool CheckRangeValue(string value, ref string validatedValue)
        {
            // The flag starts true and each failed check clears it. validatedValue keeps its
            // incoming value when the regex does not match at all.
            bool returnFlag = true;

            // The pattern accepts either one number or two numbers joined by '..' or '-'. Each
            // number is optionally signed, uses '.' or ',' as decimal mark and may carry an
            // exponent. The pair may have an optional opening and closing character, and
            // surrounding whitespace is allowed.
            Regex regex = new Regex(cPatternDoubleRange, RegexOptions.IgnoreCase);
            // The pattern is anchored with ^ and $, so there is at most one match. Zero matches
            // means the whole string is neither a valid single value nor a valid range.
            MatchCollection match = regex.Matches(value);

            if (match.Count == 1)
            {
                Match m = match[0];
                if (m != null && m.Success && m.Groups.Count > 0)
                {
                    // In .NET, Groups lists every group of the pattern whether or not it took
                    // part, so Count is 16 here. Group 11 is the separator of the range
                    // alternative and is empty when the single-value alternative matched. In the
                    // range alternative, group 7 is the opening character, 8 the lower number, 12
                    // the upper number and 15 the closing character.
                    if ((m.Groups.Count > 15) && (m.Groups[11].Value != ""))
                    {
                        double lower;
                        // Each bound is parsed with the invariant culture first and the current
                        // culture second. A text like "1,5" can therefore still parse where the
                        // user's locale uses a comma as decimal mark.
                        if (!Double.TryParse(m.Groups[8].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lower) &&
                            !Double.TryParse(m.Groups[8].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out lower))
                        {
                            returnFlag = false;
                        }
                        else
                        {
                            // The upper bound is parsed only when the lower one parsed, because
                            // the comparison below needs both.
                            double upper;
                            if (!Double.TryParse(m.Groups[12].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out upper) &&
                                !Double.TryParse(m.Groups[12].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out upper))
                            {
                                returnFlag = false;
                            }
                            else if ((lower > upper) || ((lower == upper) && ((m.Groups[7].Value == "(") || (m.Groups[15].Value == ")"))))
                            {
                                returnFlag = false;
                            }
                        }
                        // The normalized form always uses '..' and fills a missing bracket with
                        // the inclusive one, so "3-7" becomes "[3..7]" and "(2..5" becomes
                        // "(2..5]". It is written even when the bound checks above failed, but the
                        // method then returns false.
                        validatedValue = ((m.Groups[7].Value == "") ? "[" : m.Groups[7].Value) + m.Groups[8].Value + ".." + m.Groups[12].Value + ((m.Groups[15].Value == "") ? "]" : m.Groups[15].Value);
                    }
                    else if (m.Groups.Count > 3)
                    {
                        // For a single value, group 3 is the number without its surrounding
                        // whitespace, so " 5 " gives "5".
                        validatedValue = m.Groups[3].Value;
                    }
                    else
                    {
                        returnFlag = false;
                    }
                    // Commas become dots across the whole normalized string, so "[1,5..2]" ends as
                    // "[1.5..2]". The callers' parse steps then see the invariant decimal mark.
                    validatedValue = validatedValue.Replace(",", ".");
                }
                else
                {
                    returnFlag = false;
                }
            }
            else
            {
                returnFlag = false;
            }

            return returnFlag;
        }

        #region private static methods

        /// <summary>
        /// Checks a value for 'tx'-range, for example: '5'
        /// </summary>
        /// <param name="value">ValueRange string to check.</param>
        /// <param name="validatedValue">Validated value Range (normalized).</param>
        /// <returns>True if value is valid.</returns>
        private static bool CheckDoubleValue(string value, ref string validatedValue)
        {
            // Works like CheckRangeValue, but the pattern allows only one number, so "[1..2]" or
            // "1/2" fails.
            bool returnFlag = true;

            Regex regex = new Regex(cPatternDouble, RegexOptions.IgnoreCase);
            // The pattern is anchored, so there is at most one match, and zero means the text is
            // not a single number.
            MatchCollection match = regex.Matches(value);

            if (match.Count == 1)
            {
                Match m = match[0];
                if (m != null && m.Success && m.Groups.Count > 0)
                {
                    if (m.Groups.Count > 2)
                    {
                        // Group 2 is the number without its surrounding whitespace. The pattern
                        // has five groups, so Count is 5 on every match.
                        validatedValue = m.Groups[2].Value;
                    }
                    else
                    {
                        returnFlag = false;
                    }
                    // Turning ',' into '.' lets "2,5" parse as 2.5 under the invariant culture in
                    // the caller.
                    validatedValue = validatedValue.Replace(",", ".");
                }
                else
                {
                    returnFlag = false;
                }
            }
            else
            {
                returnFlag = false;
            }
            
            return returnFlag;
        }
        #endregion

        #region Methods for conversion of string into array of value

        /// <summary>
        /// Converts a string into an array of integers.
        /// </summary>
        ///<param name="stringValue">String value to convert.</param>
        ///<param name="resultArray">Output of resulting array.</param>
        ///<returns>True if string is valid for conversion.</returns>
        public static bool TryParseIntArray(string stringValue, bool isHexadecimalNumber, out int[] resultArray)
        {
            // Null gives false and the one-element array {0}.
            bool retval = (stringValue != null);

            if (retval)
            {
                // StringSplitOptions.None keeps empty entries, so "" yields one empty entry and
                // "1;;2" yields three. An empty entry fails to parse and fails the whole
                // conversion.
                string[] strArray = stringValue.Split(DelimiterArray, StringSplitOptions.None);

                resultArray = new int[strArray.Length];
                for (int i = 0; i < strArray.Length; i++)
                {
                    int result;
                    // Hex detection is done per entry and needs the prefix at the very start.
                    // "10;0x10" gives {10, 16}, while " 0x10" with a leading space goes to decimal
                    // parsing and fails.
                    bool numberIsHexadecimal = IsHexadecimalNumber(strArray[i]);

                    if (numberIsHexadecimal)
                    {
                        // NumberStyles.HexNumber accepts no sign, so a negative value has to be
                        // written in two's complement. For example "0xFFFFFFFF" parses to -1.
                        string strValueWithoutPrefix = GetHexadecimalValueWithoutPrefix(strArray[i]);

                        // When a hex entry does not parse, the whole conversion fails.
                        if (int.TryParse(strValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result) ||
                            int.TryParse(strValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out result))
                        {
                            resultArray[i] = result;
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                    }
                    else if (int.TryParse(strArray[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ||
                        int.TryParse(strArray[i], NumberStyles.Integer, CultureInfo.CurrentCulture, out result))
                    {
                        // Decimal entries use NumberStyles.Integer: surrounding whitespace and a
                        // leading sign are allowed, but no decimal point or thousands separator,
                        // so "1.0" fails.
                        resultArray[i] = result;
                    }
                    else
                    {
                        // The loop stops at the first bad entry. resultArray is still handed back,
                        // holding the values parsed so far and zeros after them.
                        retval = false;
                        break;
                    }
                }
            }
            else
            {
                resultArray = new int[] { 0 };
            }
            return retval;
        }

        /// <summary>
        /// Converts a string into an array of doubles.
        /// </summary>
        ///<param name="stringValue">String value to convert.</param>
        ///<param name="resultArray">Output of resulting array.</param>
        ///<returns>True if string is valid for conversion.</returns>
        public static bool TryParseDoubleArray(string stringValue, out double[] resultArray)
        {
            // Null gives false and the one-element array {0}.
            bool retval = (stringValue != null);

            if (retval)
            {
                // Empty entries are kept, so a trailing ';' makes the whole parse fail.
                string[] strArray = stringValue.Split(DelimiterArray, StringSplitOptions.None);

                resultArray = new double[strArray.Length];
                for (int i = 0; i < strArray.Length; i++)
                {
                    double result;
                    // NumberStyles.Float excludes thousands separators, so "2,5" fails the
                    // invariant attempt and parses only if the current culture uses ',' as decimal
                    // mark. "1e3" parses as 1000 under either culture.
                    if (double.TryParse(strArray[i], NumberStyles.Float, CultureInfo.InvariantCulture, out result) ||
                        double.TryParse(strArray[i], NumberStyles.Float, CultureInfo.CurrentCulture, out result))
                    {
                        resultArray[i] = result;
                    }
                    else
                    {
                        // Parsing stops at the first bad entry, and the slots after it stay zero.
                        retval = false;
                        break;
                    }
                }
            }
            else
            {
                resultArray = new double[] { 0 };
            }
            return retval;
        }

        /// <summary>
        /// Method try to parse a string to a value range.
        /// </summary>
        /// <param name="stringValue">The string representation of a range.</param>
        /// <param name="result">The parsed range value.</param>
        /// <param name="onlyRx">True for parse a string which contains only the rx value.</param>
        /// <returns>True if string is valid for conversion, otherwise false.</returns>
        public static bool TryParseRange(string stringValue, out ValueRange result, bool onlyRx = false)
        {
            // Null gives false and a default element: tx 0 and rx range [0..1), with the lower
            // bound included and the upper excluded.
            bool retval = (stringValue != null);

            if (retval)
            {                
                // Starting value for the onlyRx path; on the other path it is replaced once the tx
                // column parses.
                result = new ValueRange(0.0);
                // In onlyRx mode the whole string is the rx part, because splitIndex equals the
                // length. Otherwise the text is split at the first '/': "[0..3)/5" gives rx
                // "[0..3)" and tx "5", and text without a '/' fails.
                int splitIndex = onlyRx ? stringValue.Length : stringValue.IndexOf(DelimiterColumn);

                if (splitIndex >= 0)
                {
                    string rxString = onlyRx ? stringValue : stringValue.Substring(0, splitIndex);
                    string txString = onlyRx ? "" : stringValue.Substring(splitIndex + 1);
                    string rxStringUnValidated = "";
                    string txStringUnValidated = "";

                    if (!onlyRx)
                    {
                        // The tx part must be a single number. CheckDoubleValue trims it and turns
                        // ',' into '.' before it is parsed.
                        if (CheckDoubleValue(txString, ref txStringUnValidated))
                        {
                            double txValue;
                            if (Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.InvariantCulture, out txValue) ||
                                Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.CurrentCulture, out txValue))
                            {
                                // result now carries the tx value, and the rx fields are set on
                                // this same object below.
                                result = new ValueRange(txValue);
                            }
                            else
                            {
                                retval = false;
                            }
                        }
                        else
                        {
                            retval = false;
                        }
                    }                    

                    // rx is parsed only when tx succeeded. On any failure, result is still
                    // returned as far as it was filled.
                    if (retval)
                    {
                        if (CheckRangeValue(rxString, ref rxStringUnValidated))
                        {
                            // Splitting the normalized text on the bracket and '..' tokens leaves
                            // only the bound texts. "[0..3)" gives {"0", "3"}, and a single value
                            // "2" gives {"2"}.
                            string[] rxArray = rxStringUnValidated.Split(DelimiterArrayRange, StringSplitOptions.RemoveEmptyEntries);

                            // HasRxRange marks a real range; a single rx value leaves it false.
                            result.HasRxRange = rxArray.Length > 1;

                            if (rxArray.Length > 1)
                            {
                                double rxValue;

                                if (Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    result.LowerBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                }

                                if (Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    result.UpperBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                }
                                // Inclusion is read from the normalized text, which always starts
                                // with '[' or '(' and ends with ']' or ')'. So "[0..3)" gives
                                // lower bound included and upper bound excluded.
                                result.LowerBoundIncluded = !rxStringUnValidated.StartsWith(DelimiterArrayRange[0]);
                                result.UpperBoundIncluded = !rxStringUnValidated.EndsWith(DelimiterArrayRange[3]);
                            }
                            else
                            {
                                double rxValue;

                                // A single rx value becomes a closed range of width zero: "2/7"
                                // gives bounds 2 and 2, both included, with tx 7.
                                if (Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    result.LowerBoundRx = rxValue;
                                    result.UpperBoundRx = rxValue;
                                    result.LowerBoundIncluded = true;
                                    result.UpperBoundIncluded = true;
                                }
                                else
                                {
                                    retval = false;
                                }
                            }
                        }
                        else
                        {
                            retval = false;
                        }
                    }
                }
                else
                {
                    retval = false;
                }
            }
            else
            {
                result = new ValueRange(0.0) { LowerBoundRx = 0.0, UpperBoundRx = 1.0, LowerBoundIncluded = true, UpperBoundIncluded = false };
            }
            return retval;
        }

        /// <summary>
        /// Converts a string into an array of valuerange.
        /// </summary>
        ///<param name="stringValue">String value to convert.</param>
        ///<param name="resultCollection">Output of resulting collection.</param>
        ///<param name="onlyRxValues">Only parse rx value.</param>
        ///<returns>True if string is valid for conversion.</returns>
        public static bool TryParseRangeArray(string stringValue, out ValueRangeCollection resultCollection, bool onlyRxValues = false)
        {
            // Null gives false and a collection holding one default element: tx 0 and rx [0..1).
            bool retval = (stringValue != null);

            // The collection is created before the null check so the out parameter is set on every
            // path. Elements are appended in entry order.
            resultCollection = new ValueRangeCollection();

            if (retval)
            {
                // Entries are split on ';' with empty ones kept, so an empty entry fails in either
                // mode.
                string[] strArray = stringValue.Split(ArrayEditHelper.DelimiterArray, StringSplitOptions.None);

                for (int i = 0; i < strArray.Length; i++)
                {
                    // Only the first '/' separates rx from tx, and everything after it must form a
                    // single number.
                    int splitIndex = strArray[i].IndexOf(DelimiterColumn);
                    // Full mode needs a '/' in every entry, and rx-only mode forbids one. Either
                    // mismatch skips both branches and reaches the failure at the end of the loop
                    // body.
                    if (splitIndex >= 0 && !onlyRxValues)
                    {
                        string rxStringValue = strArray[i].Substring(0, splitIndex);
                        string txStringValue = strArray[i].Substring(splitIndex + 1);
                        string rxStringUnValidated = "";
                        string txStringUnValidated = "";

                        // tx is parsed first and its element added, so resultCollection[i] below
                        // addresses that element. This holds because each earlier entry added
                        // exactly one element.
                        if (CheckDoubleValue(txStringValue, ref txStringUnValidated))
                        {
                            double txValue;
                            if (Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.InvariantCulture, out txValue) ||
                                Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.CurrentCulture, out txValue))
                            {
                                resultCollection.Add(new ValueRange(txValue));
                            }
                            else
                            {
                                retval = false;
                                break;
                            }
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                        if (retval == false)
                        {
                            continue;
                        }

                        // For a single rx value only HasRxRange is set, to false; the bounds stay
                        // as the ValueRange(txValue) constructor left them.
                        if (CheckRangeValue(rxStringValue, ref rxStringUnValidated))
                        {
                            string[] rxArray = rxStringUnValidated.Split(ArrayEditHelper.DelimiterArrayRange, StringSplitOptions.RemoveEmptyEntries);

                            resultCollection[i].HasRxRange = rxArray.Length > 1;

                            if (rxArray.Length > 1)
                            {
                                double rxValue;

                                if (Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    resultCollection[i].LowerBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }

                                if (Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    resultCollection[i].UpperBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }
                                // Bound inclusion comes from the normalized brackets. For example
                                // "(1..4]/2" gives lower excluded, upper included, tx 2.
                                resultCollection[i].LowerBoundIncluded = !rxStringUnValidated.StartsWith(DelimiterArrayRange[0]);
                                resultCollection[i].UpperBoundIncluded = !rxStringUnValidated.EndsWith(DelimiterArrayRange[3]);
                            }
                            // Success jumps to the next entry, past the shared failure lines at
                            // the end of the loop body.
                            continue;
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                        
                    }
                    else if (splitIndex < 0)
                    {
                        if (onlyRxValues)
                        {
                            string rxStringValue = strArray[i];
                            string rxStringUnValidated = "";

                            // An rx-only entry is either a range, added as a new element with tx
                            // 0, or a plain number, added with that number as its tx value.
                            if (CheckRangeValue(rxStringValue, ref rxStringUnValidated))
                            {
                                string[] rxArray = rxStringUnValidated.Split(ArrayEditHelper.DelimiterArrayRange, StringSplitOptions.RemoveEmptyEntries);
                                if (rxArray.Length > 1)
                                {
                                    // The element is added before its bounds parse, so a failure
                                    // further down leaves it in the collection.
                                    resultCollection.Add(new ValueRange(0.0));
                                    resultCollection[i].HasRxRange = true;
                                    double rxValue;

                                    if (Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                        Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                    {
                                        resultCollection[i].LowerBoundRx = rxValue;
                                    }
                                    else
                                    {
                                        retval = false;
                                        break;
                                    }

                                    if (Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                        Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                    {
                                        resultCollection[i].UpperBoundRx = rxValue;
                                    }
                                    else
                                    {
                                        retval = false;
                                        break;
                                    }
                                    resultCollection[i].LowerBoundIncluded = !rxStringUnValidated.StartsWith(DelimiterArrayRange[0]);
                                    resultCollection[i].UpperBoundIncluded = !rxStringUnValidated.EndsWith(DelimiterArrayRange[3]);
                                    continue;
                                }
                                else if(CheckDoubleValue(rxStringValue, ref rxStringUnValidated))
                                {
                                    double lowerRangeValue;
                                    if (Double.TryParse(rxStringUnValidated, NumberStyles.Float, CultureInfo.InvariantCulture, out lowerRangeValue) ||
                                        Double.TryParse(rxStringUnValidated, NumberStyles.Float, CultureInfo.CurrentCulture, out lowerRangeValue))
                                    {
                                        // ValueRange(lowerRangeValue) stores the number as tx and
                                        // no rx bounds are set here, so "4" gives an element with
                                        // tx 4.
                                        resultCollection.Add(new ValueRange(lowerRangeValue));
                                        continue;
                                    }
                                    else
                                    {
                                        retval = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }
                            }
                            else
                            {
                                retval = false;
                                break;
                            }
                        }
                    }
                    // Every accepted entry continues and every failed check breaks above, so this
                    // is reached only when the entry's '/' does not fit the mode. Parsing stops,
                    // and the collection keeps the elements added so far.
                    retval = false;
                    break;
                }
            }
            else
            {
                resultCollection = new ValueRangeCollection() { new ValueRange(0.0) { LowerBoundRx = 0.0, UpperBoundRx = 1.0, LowerBoundIncluded = true, UpperBoundIncluded = false } };
            }
            return retval;
        }

        /// <summary>
        /// Converts a string into an array of valuerange.
        /// </summary>
        ///<param name="stringValue">String value to convert.</param>
        ///<param name="resultArray">Output of resulting array.</param>
        ///<param name="onlyRxValues">Only parse rx value.</param>
        ///<returns>True if string is valid for conversion.</returns>
        public static bool TryParseRangeArray(string stringValue, out ValueRange[] resultArray, bool onlyRxValues = false)
        {
            // Same rules as the collection overload, but results are placed by index into an array
            // sized to the entry count.
            bool retval = (stringValue != null);

            if (retval)
            {                
                string[] strArray = stringValue.Split(ArrayEditHelper.DelimiterArray, StringSplitOptions.None);
                // The array is sized from the ';' entries up front. After a failure, the slots
                // after the failing entry stay null while resultArray is still returned.
                resultArray = new ValueRange[strArray.Length];

                for (int i = 0; i < strArray.Length; i++)
                {
                    int splitIndex = strArray[i].IndexOf(DelimiterColumn);
                    if (splitIndex >= 0 && !onlyRxValues)
                    {
                        string rxStringValue = strArray[i].Substring(0, splitIndex);
                        string txStringValue = strArray[i].Substring(splitIndex + 1);
                        string rxStringUnValidated = "";
                        string txStringUnValidated = "";

                        if (CheckDoubleValue(txStringValue, ref txStringUnValidated))
                        {
                            double txValue;
                            if (Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.InvariantCulture, out txValue) ||
                                Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.CurrentCulture, out txValue))
                            {
                                // The element for slot i is created from tx here and completed by
                                // the rx step below.
                                resultArray[i] = new ValueRange(txValue);
                            }
                            else
                            {
                                retval = false;
                                break;
                            }
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                        if (retval == false)
                        {
                            continue;
                        }

                        if (CheckRangeValue(rxStringValue, ref rxStringUnValidated))
                        {
                            string[] rxArray = rxStringUnValidated.Split(ArrayEditHelper.DelimiterArrayRange, StringSplitOptions.RemoveEmptyEntries);

                            // A single rx value only sets HasRxRange to false; the bounds keep
                            // whatever the constructor set.
                            resultArray[i].HasRxRange = rxArray.Length > 1;

                            if (rxArray.Length > 1)
                            {
                                double rxValue;


                                if (Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    resultArray[i].LowerBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }

                                if (Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    resultArray[i].UpperBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }
                                // For example "[-1..1]/0" gives both bounds included and tx 0.
                                resultArray[i].LowerBoundIncluded = !rxStringUnValidated.StartsWith(DelimiterArrayRange[0]);
                                resultArray[i].UpperBoundIncluded = !rxStringUnValidated.EndsWith(DelimiterArrayRange[3]);
                            }
                            continue;
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                        
                    }
                    else if (splitIndex < 0)
                    {
                        if (onlyRxValues)
                        {
                            string rxStringValue = strArray[i];
                            string rxStringUnValidated = "";

                            // In rx-only mode, a range gets a new element with tx 0, and a plain
                            // number gets an element whose tx is that number.
                            if (CheckRangeValue(rxStringValue, ref rxStringUnValidated))
                            {
                                string[] rxArray = rxStringUnValidated.Split(ArrayEditHelper.DelimiterArrayRange, StringSplitOptions.RemoveEmptyEntries);

                                if (rxArray.Length > 1)
                                {
                                    // The element is assigned before its bounds parse, so a failed
                                    // bound leaves this partly filled element in slot i.
                                    resultArray[i] = new ValueRange(0.0);
                                    resultArray[i].HasRxRange = true;

                                    double rxValue;

                                    if (Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                        Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                    {
                                        resultArray[i].LowerBoundRx = rxValue;
                                    }
                                    else
                                    {
                                        retval = false;
                                        break;
                                    }

                                    if (Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                        Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                    {
                                        resultArray[i].UpperBoundRx = rxValue;
                                    }
                                    else
                                    {
                                        retval = false;
                                        break;
                                    }
                                    resultArray[i].LowerBoundIncluded = !rxStringUnValidated.StartsWith(DelimiterArrayRange[0]);
                                    resultArray[i].UpperBoundIncluded = !rxStringUnValidated.EndsWith(DelimiterArrayRange[3]);
                                    continue;
                                }
                                else if (CheckDoubleValue(rxStringValue, ref rxStringUnValidated))
                                {
                                    double lowerRangeValue;
                                    if (Double.TryParse(rxStringUnValidated, NumberStyles.Float, CultureInfo.InvariantCulture, out lowerRangeValue) ||
                                        Double.TryParse(rxStringUnValidated, NumberStyles.Float, CultureInfo.CurrentCulture, out lowerRangeValue))
                                    {                                        
                                        // The number is stored as the tx value, and the rx bounds
                                        // are not touched.
                                        resultArray[i] = new ValueRange(lowerRangeValue);
                                        continue;
                                    }
                                    else
                                    {
                                        retval = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }
                            }
                            else
                            {
                                retval = false;
                                break;
                            }
                        }
                    }
                    // Reached only when no branch ran: a '/' present in rx-only mode or missing in
                    // full mode. The array keeps what was filled before this entry.
                    retval = false;
                    break;
                }
            }
            else
            {
                resultArray = new ValueRange[] { new ValueRange(0.0){ LowerBoundRx = 0.0, UpperBoundRx = 1.0, LowerBoundIncluded = true, UpperBoundIncluded = false }};
            }
            return retval;
        }

        /// <summary>
        /// Converts a string 2D array into an array of ValueRange.
        /// </summary>
        ///<param name="strArray">String array to convert.</param>
        ///<param name="resultCollection">Output of resulting collection.</param>
        ///<returns>True if string is valid for conversion.</returns>
        public static bool TryParseRangeArrayFromStringArray2D(string[,] strArray, out ValueRangeCollection resultCollection)
        {
            // Null gives false, and the reset at the end then supplies the default collection.
            bool retval = (strArray != null);

            resultCollection = new ValueRangeCollection();

            if (retval)
            {
                // Each row holds rx in column 0 and tx in column 1, the layout
                // TryParseStringArray2D produces. Both cells must be non-null, since the check
                // methods hand them to Regex.Matches, which throws on null.
                for (int i = 0; i < strArray.GetLength(0); i++)
                {
                    string rxStringValue = strArray[i, 0];
                    string txStringValue = strArray[i, 1];
                    string rxStringUnValidated = "";
                    string txStringUnValidated = "";

                    // tx is handled first because the element it creates is the one
                    // resultCollection[i] refers to below.
                    if (CheckDoubleValue(txStringValue, ref txStringUnValidated))
                    {
                        double txValue;
                        if (Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.InvariantCulture, out txValue) ||
                            Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.CurrentCulture, out txValue))
                        {
                            resultCollection.Add(new ValueRange(txValue));
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                    }
                    else
                    {
                        retval = false;
                        break;
                    }

                    if (retval)
                    {
                        // An rx of "[0..3)" with tx "5" gives tx 5, bounds 0 and 3, lower included
                        // and upper excluded. A single rx value only sets HasRxRange to false.
                        if (CheckRangeValue(rxStringValue, ref rxStringUnValidated))
                        {
                            string[] rxArray = rxStringUnValidated.Split(ArrayEditHelper.DelimiterArrayRange, StringSplitOptions.RemoveEmptyEntries);

                            resultCollection[i].HasRxRange = rxArray.Length > 1;
                            if (rxArray.Length > 1)
                            {
                                double rxValue;

                                if (Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    resultCollection[i].LowerBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }

                                if (Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    resultCollection[i].UpperBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }
                                resultCollection[i].LowerBoundIncluded = !rxStringUnValidated.StartsWith(DelimiterArrayRange[0]);
                                resultCollection[i].UpperBoundIncluded = !rxStringUnValidated.EndsWith(DelimiterArrayRange[3]);
                            }
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                    }
                }
            }
            // Unlike the string-based overloads, any failure discards the partial collection and
            // returns the single default element: tx 0 and rx [0..1).
            if (retval == false)
            {
                resultCollection = new ValueRangeCollection() { new ValueRange(0.0) { LowerBoundRx = 0.0, UpperBoundRx = 1.0, LowerBoundIncluded = true, UpperBoundIncluded = false } };
            }
            return retval;
        }

        /// <summary>
        /// Converts a string 2D array into an array of ValueRange.
        /// </summary>
        ///<param name="strArray">String array to convert.</param>
        ///<param name="resultArray">Output of resulting array.</param>
        ///<returns>True if string is valid for conversion.</returns>
        public static bool TryParseRangeArrayFromStringArray2D(string[,] strArray, out ValueRange[] resultArray)
        {
            // Null gives false and a one-element default array. Other failures return false with
            // the array as filled so far and the later slots null.
            bool retval = (strArray != null);

            if (retval)
            {
                // One slot per row; columns beyond index 1 are ignored.
                resultArray = new ValueRange[strArray.GetLength(0)];

                for (int i = 0; i < strArray.GetLength(0); i++)
                {
                    string rxStringValue = strArray[i, 0];
                    string txStringValue = strArray[i, 1];
                    string rxStringUnValidated = "";
                    string txStringUnValidated = "";

                    if (CheckDoubleValue(txStringValue, ref txStringUnValidated))
                    {
                        double txValue;
                        if (Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.InvariantCulture, out txValue) ||
                            Double.TryParse(txStringUnValidated, NumberStyles.Float, CultureInfo.CurrentCulture, out txValue))
                        {
                            // Slot i is created from tx, then completed from rx below.
                            resultArray[i] = new ValueRange(txValue);
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                    }
                    else
                    {
                        retval = false;
                        break;
                    }

                    if (retval)
                    {
                        if (CheckRangeValue(rxStringValue, ref rxStringUnValidated))
                        {
                            string[] rxArray = rxStringUnValidated.Split(ArrayEditHelper.DelimiterArrayRange, StringSplitOptions.RemoveEmptyEntries);

                            // A single rx value only sets HasRxRange to false and leaves the
                            // bounds as the constructor set them.
                            resultArray[i].HasRxRange = rxArray.Length > 1;
                            if (rxArray.Length > 1)
                            {
                                double rxValue;

                                if (Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[0], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    resultArray[i].LowerBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }

                                if (Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.InvariantCulture, out rxValue) ||
                                    Double.TryParse(rxArray[1], NumberStyles.Float, CultureInfo.CurrentCulture, out rxValue))
                                {
                                    resultArray[i].UpperBoundRx = rxValue;
                                }
                                else
                                {
                                    retval = false;
                                    break;
                                }
                                // For example a row {"[-1..1]", "0"} gives both bounds included.
                                resultArray[i].LowerBoundIncluded = !rxStringUnValidated.StartsWith(DelimiterArrayRange[0]);
                                resultArray[i].UpperBoundIncluded = !rxStringUnValidated.EndsWith(DelimiterArrayRange[3]);
                            }
                        }
                        else
                        {
                            retval = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                resultArray = new ValueRange[] { new ValueRange(0.0){ LowerBoundRx = 0.0, UpperBoundRx = 1.0, LowerBoundIncluded = true, UpperBoundIncluded = false }};
            }
            return retval;
        }

        /// <summary>
        /// Converts a string into an 2-D array of Strings.
        /// </summary>
        ///<param name="stringValue">String value to convert.</param>
        ///<param name="resultArray">Output of resulting array.</param>
        ///<returns>True if string is valid for conversion.</returns>
        public static bool TryParseStringArray2D(string stringValue, out string[,] resultArray)
        {
            // Null gives false and one row of two empty strings. Any other input returns true,
            // since the cell contents are not checked.
            bool retval = (stringValue != null);

            if (!retval)
            {
                resultArray = new string[,] { { "", "" } };
            }
            else
            {
                // Empty entries are kept, so the row count is the number of ';' plus one.
                string[] tempArray = stringValue.Split(DelimiterArray, StringSplitOptions.None);
                resultArray = new string[tempArray.Length, 2];
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // Each entry is split at its first '/': "[0..3)/5" becomes {"[0..3)","5"}, and
                    // "1/2/3" becomes {"1","2/3"}.
                    int splitIndex = tempArray[i].IndexOf(DelimiterColumn);
                    // An entry without a '/' leaves both cells of its row null.
                    if (splitIndex >= 0)
                    {
                        resultArray[i, 0] = tempArray[i].Substring(0, splitIndex);
                        resultArray[i, 1] = tempArray[i].Substring(splitIndex + 1);
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Converts a string into an array of Strings.
        /// </summary>
        ///<param name="stringValue">String value to convert.</param>
        ///<param name="resultArray">Output of resulting array.</param>
        ///<returns>True if string is valid for conversion.</returns>
        public static bool TryParseStringArray(string stringValue, out string[] resultArray)
        {
            // Null gives false and {""}. Any other input returns true, for example "a;;b" yields
            // {"a","","b"}.
            bool retval = (stringValue != null);
            if (retval)
            {
                resultArray = stringValue.Split(DelimiterArray, StringSplitOptions.None);
            }
            else
            {
                resultArray = new string[] { "" };
            }
            return retval;
        }
        #endregion

        /// <summary>
        /// Try to adapt the array size
        /// </summary>
        /// <param name="newValue">string represent new array</param>
        /// <param name="oldValue">string represent old array</param>
        /// <returns>string represent correct values</returns>
        public static string AdaptArraySize(String newValue, String oldValue)
        {
            // Both arguments must be non-null, since Split is called on each. When the entry
            // counts match, oldValue is returned unchanged even if the entries differ.
            String returnValue = oldValue;
            var entries = newValue.Split(ArrayEditHelper.DelimiterArray, StringSplitOptions.None);
            var oldEntries = oldValue.Split(ArrayEditHelper.DelimiterArray, StringSplitOptions.None);

            // On a count change, old entries are kept by position and the result takes the new
            // length. Extra slots come from newValue and surplus old entries are dropped. New
            // "1;2;3;4" with old "a;b" gives "a;b;3;4"; new "1" with old "a;b;c" gives "a".
            if (entries.Length != oldEntries.Length)
            {
                var newEntries = new String[entries.Length];
                for (int i = 0; i < entries.Length; i++)
                {
                    if (i < oldEntries.Length)
                    {
                        newEntries[i] = oldEntries[i];
                    }
                    else
                    {
                        newEntries[i] = entries[i];
                    }
                }
                returnValue = String.Join(ArrayEditHelper.Delimiter, newEntries);
            }

            return returnValue;
        }
        
        // Returns a hexadecimal string without its '0x' prefix, or an empty string if it has none
        public static string GetHexadecimalValueWithoutPrefix(string stringValue)
        {
            string str = string.Empty;
            // The comparison below ignores case, so "0X1F" and "0x1F" both give "1F"; lower-casing
            // the prefix does not change which inputs match.
            string strLower = "0x".ToLower(CultureInfo.InvariantCulture);
            if(stringValue.StartsWith(strLower, StringComparison.OrdinalIgnoreCase))
            {
                // Only the two prefix characters are removed. A sign after them stays, so "0x-1"
                // fails the later hex parse.
                str = stringValue.Substring(2);
            }
            // Input without the prefix gives an empty string, which int.TryParse rejects.
            return str;
        }

        /// <summary>
        /// Tests only for a '0x' or '0X' prefix at the very start, without trimming, so " 0x10" and
        /// "x10" give false. The digits after the prefix are not checked: "0xZZ" gives true and
        /// then fails in TryParseIntArray.
        /// </summary>
        public static bool IsHexadecimalNumber(string stringValue)
        {
            if(stringValue.StartsWith("0x")||stringValue.StartsWith("0X"))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
    #endregion
}
