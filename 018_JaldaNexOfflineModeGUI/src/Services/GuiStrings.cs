/*
 * Fills the default category with one display text for each listed CreatorApplicationId value.
 * Lookups by enum value alone then resolve to these texts. Each instance starts with its own empty
 * dictionaries. Because mappings can only be added, mapping one of these values again on the same
 * instance throws.
 */
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    ///<summary>
    ///Implementation of the <see cref="IGuiStrings"/> interface.
    ///</summary>
    internal class GuiStrings : GuiEnumStringMapper
    {
        public GuiStrings()
        {
            // Unknown gets its own text, so an unidentified creator still resolves through
            // GetString without a KeyNotFoundException.
            SetStringMapping(CreatorApplicationId.Unknown, Texts.CreatorAppUnknown);
            SetStringMapping(CreatorApplicationId.Canalyzer, Texts.CreatorAppCanalyzerWithVersion);
            SetStringMapping(CreatorApplicationId.Canoe, Texts.CreatorAppCanoeWithVersion);
            SetStringMapping(CreatorApplicationId.CanStress, Texts.CreatorAppCanStressWithVersion);
            SetStringMapping(CreatorApplicationId.CanLog, Texts.CreatorAppCanLogWithVersion);
            SetStringMapping(CreatorApplicationId.Canape, Texts.CreatorAppCanapeWithVersion);
            SetStringMapping(CreatorApplicationId.CanCaseXLLog, Texts.CreatorAppCanCaseXLLogWithVersion);
            SetStringMapping(CreatorApplicationId.VLConfig, Texts.CreatorAppVLConfigWithVersion);
            SetStringMapping(CreatorApplicationId.BravarexLogger, Texts.CreatorAppPorscheLoggerWithVersion);
        }
    }
}
