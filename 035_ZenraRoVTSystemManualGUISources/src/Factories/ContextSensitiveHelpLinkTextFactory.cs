/*
 * Maps a VT info object to the localized help-link caption for its level in the hierarchy (system,
 * rack, module or channel). It checks the concrete types in order and returns an empty string for
 * any other type.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Factories
{
    public class ContextSensitiveHelpLinkTextFactory
    {
        public static string GetText(IVTInfo info)
        {
            if (info is VTSystemInfo)
            {
                return GeneralStrings.HelpLinkTextSystem;
            }
            else if (info is VTSingleRackInfo)
            {
                return GeneralStrings.HelpLinkTextRack;
            }
            else if (info is VTModuleInfo)
            {
                return GeneralStrings.HelpLinkTextModule;
            }
            else if (info is VTChannelInfo)
            {
                return GeneralStrings.HelpLinkTextChannel;
            }
            // Null also ends up here, because an is-check on null is false, so the caller gets an
            // empty caption rather than an exception.
            return "";
        }
    }
}
