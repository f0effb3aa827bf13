/*
 * Static helpers for the persistency layer that share no state: an inclusive unsigned range, enum
 * value lists, readable text for the values a type allows, a validating splitter for property
 * paths, and string output for a Variant. GetValueRange builds on GetValues. SplitPropertyPath
 * reports any bad syntax by adding one ValidationIssue to the caller's list and returning null
 * instead of a partial result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.FunctionBus.Persistency.Helpers
{
    public static class HelperMethods
    {
        /// <summary>
        /// Returns a sequence of integers between start and stop.
        /// </summary>
        public static IEnumerable<uint> Range(uint start, uint stop)
        {
            uint index = start;
            // The do-while yields before it compares, so both ends are included: Range(3, 5)
            // yields 3, 4, 5 and Range(7, 7) yields only 7. Because the comparison uses the value
            // before the increment, stop = uint.MaxValue still ends the loop after yielding that
            // value.
            do
            {
                yield return index;
            } while (index++ != stop);
        }

        public static IEnumerable<T> GetValues<T>()
        {
            // Enum.GetValues throws when T is not an enum. Otherwise the cast to T[] matches the
            // array it returns.
            return (T[])Enum.GetValues(typeof(T));
        }

        public static string GetValueRange<T>()
        {
            string value = "";
            if (typeof(T).IsEnum)
            {
                // The first enum value is left out and the rest are quoted and joined. For an enum
                // { None, A, B } the result is "'A', 'B'".
                value = "'" + String.Join("', '", GetValues<T>().Skip(1)) + "'";
            }
            else
            {
                TypeCode typeCode = Type.GetTypeCode(typeof(T));
                // Numeric and DateTime types give "[min, max]". Plain concatenation formats the
                // bounds with the current culture. Char gives fixed text, and any other type code
                // such as String or Boolean leaves the empty string.
                switch (typeCode)
                {
                    case TypeCode.Byte:
                        value = "[" + Byte.MinValue + ", " + Byte.MaxValue + "]"; ;
                        break;
                    case TypeCode.SByte:
                        value = "[" + SByte.MinValue + ", " + SByte.MaxValue + "]"; ;
                        break;
                    case TypeCode.UInt16:
                        value = "[" + UInt16.MinValue + ", " + UInt16.MaxValue + "]"; ;
                        break;
                    case TypeCode.UInt32:
                        value = "[" + UInt32.MinValue + ", " + UInt32.MaxValue + "]";
                        break;
                    case TypeCode.UInt64:
                        value = "[" + UInt64.MinValue + ", " + UInt64.MaxValue + "]";
                        break;
                    case TypeCode.Int16:
                        value = "[" + Int16.MinValue + ", " + Int16.MaxValue + "]"; ;
                        break;
                    case TypeCode.Int32:
                        value = "[" + Int32.MinValue + ", " + Int32.MaxValue + "]";
                        break;
                    case TypeCode.Int64:
                        value = "[" + Int64.MinValue + ", " + Int64.MaxValue + "]";
                        break;
                    case TypeCode.Decimal:
                        value = "[" + Decimal.MinValue + ", " + Decimal.MaxValue + "]";
                        break;
                    case TypeCode.Double:
                        value = "[" + Double.MinValue + ", " + Double.MaxValue + "]";
                        break;
                    case TypeCode.Single:
                        value = "[" + Single.MinValue + ", " + Single.MaxValue + "]";
                        break;
                    case TypeCode.DateTime:
                        value = "[" + DateTime.MinValue + ", " + DateTime.MaxValue + "]";
                        break;
                    case TypeCode.Char:
                        value = "any valid unicode character";
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Splits the XPath.
        /// </summary>
        /// <param name="issues">The list of validation issues of this method.</param>
        public static List<string> SplitPropertyPath(string propertyPath, List<IValidationIssue> issues)
        {
            List<string> result = new List<string>();            
            int idx = 0;
            // Each pass reads up to the next '.' or '['. Names are added as plain segments and
            // indices keep their brackets, so "a.b[2].c" becomes "a", "b", "[2]", "c". An empty
            // path yields one empty segment.
            while (true)
            {
                int nextBeginOfIndex = propertyPath.IndexOfAny(new char[] { '[', '.' }, idx);
                if (nextBeginOfIndex == -1)
                {
                    // With no delimiter left, the rest of the path is the final segment and ends
                    // the split.
                    result.Add(propertyPath.Substring(idx));
                    return result;
                }
                if (propertyPath[nextBeginOfIndex] == '.')
                {
                    // An empty name before '.' is normal right after an index, as in "b[2].c". A
                    // '.' at the very start of the path is reported.
                    if (nextBeginOfIndex - idx > 0)
                    {
                        result.Add(propertyPath.Substring(idx, nextBeginOfIndex - idx));
                    }
                    else if (idx == 0 || (idx != nextBeginOfIndex && propertyPath[idx - 1] != ']'))
                    {                        
                        issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.PropertyValueOutOfRange,
                            Description = "Property Path '" + propertyPath + "' is not valid; '.' not allowed here.",
                            AffectedElements = new List<IFBModelObject>()
                        });
                        return null;
                    }
                    // Skips the '.' so the next pass starts at the following name.
                    idx = nextBeginOfIndex + 1;
                }
                else
                {
                    // A '[' must follow a name or another index, so "a[1][2]" is accepted. "[1]"
                    // at the start or "a.[1]" is reported.
                    if (nextBeginOfIndex - idx > 0)
                    {
                        result.Add(propertyPath.Substring(idx, nextBeginOfIndex - idx));
                    }
                    else if (idx == 0 || propertyPath[idx - 1] != ']')
                    {
                        issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.PropertyValueOutOfRange,
                            Description = "Property Path '" + propertyPath + "' is not valid; '[' not allowed here.",
                            AffectedElements = new List<IFBModelObject>()
                        });
                        return null;
                    }
                    // The index ends at the first ']' after the '['. If there is none, the path is
                    // reported.
                    int nextEndOfIndex = propertyPath.IndexOf(']', nextBeginOfIndex);
                    if (nextEndOfIndex == -1)
                    {
                        issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.PropertyValueOutOfRange,
                            Description = "Property Path '" + propertyPath + "' is not valid; ']' missing.",
                            AffectedElements = new List<IFBModelObject>()
                        });
                        return null;
                    }
                    uint indexValue;
                    // The text between the brackets must parse as uint. "a[x]", "a[-1]" and "a[]"
                    // are all reported.
                    if (!uint.TryParse(propertyPath.Substring(nextBeginOfIndex + 1, nextEndOfIndex - nextBeginOfIndex - 1), out indexValue))
                    {
                        issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.PropertyValueOutOfRange,
                            Description = "Property Path '" + propertyPath + "' is not valid; '" + propertyPath.Substring(nextBeginOfIndex + 1, nextEndOfIndex - nextBeginOfIndex - 1) + "' is not an index.",
                            AffectedElements = new List<IFBModelObject>()
                        });
                        return null;
                    }
                    // A ':' right after ']' stretches the segment to just before the next '[' or
                    // '.', or to the end. For "a[2]:x.b" the segment is "[2]:x", and the later '.'
                    // is then skipped as after any index.
                    if (nextEndOfIndex < propertyPath.Length - 1 && propertyPath[nextEndOfIndex + 1] == ':')
                    {
                        nextEndOfIndex = propertyPath.IndexOfAny(new char[] { '[', '.' }, nextEndOfIndex);
                        if (nextEndOfIndex == -1)
                        {
                            nextEndOfIndex = propertyPath.Length - 1;
                        }
                        else
                        {
                            --nextEndOfIndex;
                        }
                    }
                    // The segment runs from '[' through the end found above, brackets included.
                    result.Add(propertyPath.Substring(nextBeginOfIndex, nextEndOfIndex - nextBeginOfIndex + 1));
                    idx = nextEndOfIndex + 1;
                    // A path ending in an index stops here, so no empty segment is added after it.
                    if (idx == propertyPath.Length)
                    {
                        break;
                    }
                } 
            }
            return result;
        }

        /// <summary>
        /// Writes the variant into a string.
        /// </summary>
        /// <param name="value">The value to write.</param>
        /// <returns>The complete string.</returns>
        public static string WriteVariant(this Variant value)
        {
            // A null or empty Variant writes as an empty string.
            if (value == null || value.ValueType == VariantType.Empty)
            {
                return String.Empty;
            }
            if (value.ValueType == VariantType.ByteArray)
            {
                // Byte arrays are written as Base64 text.
                return Convert.ToBase64String(value.ByteArrayValue);
            }
            // All other kinds go through ToInvariantString on the boxed value.
            return value.ObjectValue.ToInvariantString();
        }

    }
}
