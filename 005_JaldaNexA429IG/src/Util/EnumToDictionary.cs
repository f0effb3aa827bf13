/*
 * Maps each value of an enum type to a display text. The text comes from the member's
 * DescriptionAttribute when one is present; otherwise the member name is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JaldaNex.A429.IG.Util
{
    public static class EnumToDictionary
    {
        public static Dictionary<TENUM, string> Convert<TENUM>(Type enumType)
        {
            Dictionary<TENUM, string> dictionary = null;

            // Returns null, not an empty dictionary, when enumType is null or is not an enum.
            if (enumType != null
                && enumType.BaseType != null
                && enumType.BaseType.Equals(typeof(Enum)))
            {
                dictionary = new Dictionary<TENUM, string>();
                string name;
                object[] attribute;
                string value;
                
                foreach (TENUM enumValue in Enum.GetValues(enumType)) {
                    name = enumValue.ToString();
                    attribute = enumValue.GetType().GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false);
                    // A member marked [Description("HW parity")] maps to "HW parity"; a member
                    // without the attribute maps to its own name.
                    value = (attribute.Length > 0) ? ((DescriptionAttribute)attribute[0]).Description : name;

                    // Uses the indexer rather than Add, so an alias with the same value overwrites
                    // the entry instead of throwing.
                    dictionary[enumValue] = value;
                }
            }

            return dictionary;
        }
    }
}
