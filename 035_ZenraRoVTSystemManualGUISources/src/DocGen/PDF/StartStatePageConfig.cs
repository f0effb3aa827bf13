using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// The start state of a module or channel: its schematic in that state and the table of its
    /// values.
    /// </summary>
    public class StartStatePageConfig : PageConfig
    {
        public StartStatePageConfig(string pageTitle, string bookmarkTitle, IChannelState startState, VTChannelInfo channelInfo, ChannelType type, Schematic illustration, bool hasHeader)
            : base(pageTitle, bookmarkTitle, hasHeader)
        {
            StartState = startState;
            ChannelInfo = channelInfo;
            Type = type;
            Illustration = illustration;
        }

        public IChannelState StartState { get; private set; }

        /// <summary>
        /// The channel; null for the module's own state.
        /// </summary>
        public VTChannelInfo ChannelInfo { get; private set; }

        public ChannelType Type { get; private set; }

        public Schematic Illustration { get; private set; }
    }
}
