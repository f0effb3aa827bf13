using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor.Utils
{
    /// <summary>
    /// Reads the values, CAN identifiers and colour conditions the user types.
    /// </summary>
    internal static class Parser
    {
        /// <summary>
        /// Reads a number: decimal (physical values may have a fraction) or hexadecimal with "0x".
        /// A symbolic text that follows the number in the combo boxes ("3 (On)") is ignored.
        /// </summary>
        internal static bool ParseValue(string text, bool physical, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            string s = text.Trim();
            int blank = s.IndexOf(' ');
            if (blank > 0)
                s = s.Substring(0, blank);
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                ulong hex;
                if (!ulong.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex))
                    return false;
                value = hex;
                return true;
            }
            NumberStyles styles = physical ? NumberStyles.Float : NumberStyles.Integer;
            return double.TryParse(s, styles, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Reads a CAN identifier: decimal, or hexadecimal with "0x"; a trailing "x" marks the
        /// extended format (bit 31 set).
        /// </summary>
        internal static bool ParseCANIdFromString(string text, ref uint id)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;
            string s = text.Trim();
            uint extended = 0;
            if (s.EndsWith("x", StringComparison.OrdinalIgnoreCase) && s.Length > 1)
            {
                extended = 0x80000000;
                s = s.Substring(0, s.Length - 1);
            }
            uint value;
            bool ok = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? uint.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)
                : uint.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            if (!ok || (extended != 0 && value > 0x1FFFFFFF) || (extended == 0 && value > 0x1FFFFFFF))
                return false;
            id = value | extended;
            return true;
        }

        /// <summary>
        /// Reads one identifier or a range of two ("a-b" or "a..b"); empty when the text is not
        /// valid.
        /// </summary>
        internal static List<uint> ParseCANIds(string text)
        {
            List<uint> ids = new List<uint>();
            if (string.IsNullOrWhiteSpace(text))
                return ids;
            string[] parts = text.Split(new string[] { "..", "-" }, StringSplitOptions.None);
            if (parts.Length > 2)
                return ids;
            foreach (string part in parts)
            {
                uint id = 0;
                if (!ParseCANIdFromString(part, ref id))
                {
                    ids.Clear();
                    return ids;
                }
                ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// Reads one trigger value or two ("a..b" or "a - b" for a range, "a->b" for a value change).
        /// </summary>
        internal static List<double> ParseTriggerValues(string text, bool physical)
        {
            List<double> values = new List<double>();
            if (string.IsNullOrWhiteSpace(text))
                return values;
            string[] parts = Regex.Split(text.Trim(), @"\.\.|\s+-\s+|->");
            if (parts.Length > 2)
                return values;
            foreach (string part in parts)
            {
                double value;
                if (!ParseValue(part, physical, out value))
                {
                    values.Clear();
                    return values;
                }
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Reads a colour condition as the colour list shows it: "x", "&lt;= x", "&gt;= x",
        /// "&lt; x", "&gt; x" or "x - y".
        /// </summary>
        internal static bool ParseColorValue(string text, out double lowerValue, out double upperValue, out ColorCondition.ConditionType condition)
        {
            lowerValue = 0;
            upperValue = 0;
            condition = ColorCondition.ConditionType.CondEquals;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            string s = text.Trim();
            string[] prefixes = { "<=", ">=", "<", ">" };
            ColorCondition.ConditionType[] conditions = { ColorCondition.ConditionType.CondSmallerOrEqual, ColorCondition.ConditionType.CondGreaterOrEqual, ColorCondition.ConditionType.CondSmaller, ColorCondition.ConditionType.CondGreater };
            for (int i = 0; i < prefixes.Length; i++)
            {
                if (s.StartsWith(prefixes[i], StringComparison.Ordinal))
                {
                    condition = conditions[i];
                    if (!ParseValue(s.Substring(prefixes[i].Length), true, out lowerValue))
                        return false;
                    upperValue = lowerValue;
                    return true;
                }
            }
            List<double> values = ParseTriggerValues(s, true);
            if (values.Count == 1)
            {
                lowerValue = upperValue = values[0];
                return true;
            }
            if (values.Count == 2)
            {
                condition = ColorCondition.ConditionType.CondInRange;
                lowerValue = Math.Min(values[0], values[1]);
                upperValue = Math.Max(values[0], values[1]);
                return true;
            }
            return false;
        }
    }
}
