/*
 * Plain settable property bag, with no validation or defaults, grouping a channel index and name,
 * its parent module's name, a hardware variant number and three provider or service references.
 */
using System;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics
{
    public class ChannelSchematicsConfig
    {
        public int ChannelIndex { get; set; }

        public String ChannelName { get; set; }

        public IChannelStateManager ChannelStateService { get; set; }

        public int HardwareVariant { get; set; }

        public IOnlineStateProvider OnlineStateProvider { get; set; }

        public string ParentModuleName { get; set; }

        public ISysvarProvider SysvarProvider { get; set; }
    }
}
