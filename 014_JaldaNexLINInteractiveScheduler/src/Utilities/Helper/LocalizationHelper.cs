/*
 * Looks up resource strings by key in the culture set on Resources, optionally appending one of
 * two postfixes chosen by a process-wide product flag. SetProduct must run before postfixed
 * lookups; until then the flag is false.
 */
using JaldaNex.LIN.InteractiveScheduler.Properties;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Helper
{
    internal static class LocalizationHelper
    {
        private static bool sIsCANoe;

        public static string GetLocalizedString(string key, bool useProductSpecifixPostfix = false)
        {
            // Blank or null keys return an empty string without touching the resources; an unknown
            // key yields whatever ResourceManager.GetString returns for it, which is null.
            if (string.IsNullOrWhiteSpace(key))
            {
                return string.Empty;
            }

            if (useProductSpecifixPostfix)
            {
                key += GetProductSpecifixPostfix();
            }

            return Resources.ResourceManager.GetString(key, Resources.Culture);
        }

        public static string GetProductSpecifixPostfix()
        {
            if (!sIsCANoe)
            {
                return "_CANalyzer";
            }

            return "_CANoe";
        }

        public static void SetProduct(bool isCANoe)
        {
            sIsCANoe = isCANoe;
        }
    }
}
