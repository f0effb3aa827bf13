/*
 * Bundles a channel index, module info and providers for channel state, online state and system
 * variables into one mutable settings object.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics
{
    public class ModuleSchematicsConfig
    {
        public int ChannelIndex { get; set; }
        /// <summary>
        /// No property here has a default or null check, so each reference property stays null
        /// until a caller assigns it.
        /// </summary>
        public IChannelStateManager ChannelStateService { get; set; }
        public Database.VTSInfo.VTModuleInfo ModuleInfo { get; set; }
        public IOnlineStateProvider OnlineStateProvider { get; set; }
        public ISysvarProvider SysvarProvider { get; set; }
    }
}
