// Stand-in for the criteria evaluation of a DevExpress view filter (third-party DevExpress): understands conditions
// "[Field] In (v1, v2)", "[Field] = v" and "[Field] <> v" joined with And; values are numbers or 'text'.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CriteriaFilter
    {
        private static readonly Regex sCondition = new Regex(@"^\s*\[(?<field>[^\]]+)\]\s*(?<op>In|=|<>)\s*(?<values>.+?)\s*$", RegexOptions.IgnoreCase);
        private readonly List<Tuple<string, bool, HashSet<string>>> mConditions = new List<Tuple<string, bool, HashSet<string>>>();

        public CriteriaFilter(string criteria)
        {
            foreach (string part in Regex.Split(criteria ?? "", @"\s+And\s+", RegexOptions.IgnoreCase))
            {
                Match match = sCondition.Match(part);
                if (!match.Success)
                {
                    // Parts the pattern cannot read, such as Or, Like or nested groups, are
                    // dropped without error and filter nothing, whereas DevExpress parses its full
                    // criteria language.
                    continue;
                }
                string values = match.Groups["values"].Value.Trim();
                if (values.StartsWith("(") && values.EndsWith(")"))
                {
                    values = values.Substring(1, values.Length - 2);
                }
                var set = new HashSet<string>(values.Split(',').Select(v => v.Trim().Trim('\'')));
                mConditions.Add(Tuple.Create(match.Groups["field"].Value, match.Groups["op"].Value == "<>", set));
            }
        }

        public bool IsEmpty => mConditions.Count == 0;

        public bool Fits(object row)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
            foreach (var condition in mConditions)
            {
                PropertyDescriptor property = properties[condition.Item1];
                string value = property == null ? "" : ToText(property.GetValue(row));
                if (condition.Item3.Contains(value) == condition.Item2)
                {
                    return false;
                }
            }
            return true;
        }

        private static string ToText(object value)
        {
            if (value is Enum)
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }
    }
}
