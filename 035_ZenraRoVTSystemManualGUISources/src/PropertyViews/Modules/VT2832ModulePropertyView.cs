/*
 * Module view with no rows of its own whose only job is to ask for a state update of every channel
 * in the module. It stores the channel names once at construction, and RequestChannelUpdate walks
 * that list.
 */
using System.Collections.Generic;
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Modules
{
    internal class VT2832ModulePropertyView : UserValuePropertyView
    {
        #region Constructors

        public VT2832ModulePropertyView(PropertyViewConfig config)
            : base(config, 0, false)
        {
            // ToList copies the names at this point, so later changes to ModuleInfo.Channels are
            // not seen by RequestChannelUpdate.
            mChannelNames = config.ModuleInfo.Channels.Select(ch => ch.Name).ToList();
        }

        #endregion Constructors

        #region Public Methods

        public override void RequestChannelUpdate()
        {
            foreach (var chName in mChannelNames)
            {
                this.ChannelService.RequestChannelStateUpdate(chName);
            }
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
        }

        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
        }

        #endregion Protected Methods

        #region Private Fields

        private readonly List<string> mChannelNames;
        #endregion Private Fields
    }
}
