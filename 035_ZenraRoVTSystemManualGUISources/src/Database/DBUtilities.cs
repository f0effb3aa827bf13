/*
 * Maps free-text module descriptions to enum values by substring tests. Both methods check the
 * candidates in a fixed order, return the first match and fall back to Unknown. A null description
 * throws from Contains or StartsWith.
 */
using System;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database
{
    public class DBUtilities
    {
        /// <summary>
        /// Needs both VT7900 and a board name anywhere in the text, in any order. For example,
        /// "VT7900 with VT7820" gives VT7820, while "VT7820" alone gives Unknown. If both board
        /// names appear, VT7870 wins because it is tested first.
        /// </summary>
        public static ApplicationBoardType GetApplicationBoardTypeFromDescription(string descr)
        {
            if (descr.Contains("VT7900") && descr.Contains("VT7870"))
                return ApplicationBoardType.VT7870;
            if (descr.Contains("VT7900") && descr.Contains("VT7820"))
                return ApplicationBoardType.VT7820;
            return ApplicationBoardType.Unknown;
        }

        /// <summary>
        /// Matches by prefix against the resource name strings, and the first hit wins. Order
        /// therefore matters when one name is a prefix of another, because the earlier test takes
        /// it. StartsWith is called without a comparison type, so it compares using the current
        /// culture.
        /// </summary>
        public static ModuleType GetModuleTypeFromDescription(string descr)
        {
            if (descr.StartsWith(Resources.Strings.FixStrings.VT1004Name))
                return ModuleType.VT1004;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT2004Name))
                return ModuleType.VT2004;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT2516Name))
                return ModuleType.VT2516;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT6104Name))
                return ModuleType.VT6104;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT6204Name))
                return ModuleType.VT6204;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT7001Name))
                return ModuleType.VT7001;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT7900Name))
                return ModuleType.VT7900;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT2816Name))
                return ModuleType.VT2816;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT2820Name))
                return ModuleType.VT2820;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT2848Name))
                return ModuleType.VT2848;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT2710Name))
                return ModuleType.VT2710;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT2832Name))
                return ModuleType.VT2832;
            if (descr.StartsWith(Resources.Strings.FixStrings.VT6306Name))
                return ModuleType.VT6306;
            return ModuleType.Unknown;
        }
    }
}
