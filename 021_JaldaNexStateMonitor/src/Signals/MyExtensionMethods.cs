/*
 * Adds an extension on Value that picks the number to display for a given mode. The symbolic and
 * physical modes use the physical value. The raw modes use the raw value only when the value
 * carries raw data.
 */
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Signals
{
    internal static class MyExtensionMethods
    {
        /// <summary>
        /// returns a valid value (not invalue or notInitialized) according to the mode passed as parameter
        /// </summary>
        internal static double GetValueBasedOnDisplayMode(this Value s, ValueDisplayModePresenter mode)
        {
            switch (mode.Mode)
            {
                case ValueDisplayModePresenter.DisplayMode.eSymbolic:
                case ValueDisplayModePresenter.DisplayMode.ePhysical:
                    return s.Phys;
                case ValueDisplayModePresenter.DisplayMode.eRawBin:
                case ValueDisplayModePresenter.DisplayMode.eRawHex:
                case ValueDisplayModePresenter.DisplayMode.eRawDec:
                    // Raw is chosen only when the eOptionRaw flag is set; otherwise the raw modes
                    // fall back to Phys.
                    if ((s.Options & Value.ValueFieldOptions.eOptionRaw) != 0)
                        return s.Raw;
                    else
                        return s.Phys;

                // Any mode not listed above yields 0.
                default: return 0;
            }
        }
    }
}
