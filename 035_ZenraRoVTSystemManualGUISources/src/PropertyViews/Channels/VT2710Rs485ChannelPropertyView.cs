/*
 * Shows one termination checkbox for a channel in a general group. Ticking it writes the checkbox
 * state to the channel's RelayTermination system variable. Channel-state updates read that
 * variable back into the checkbox.
 */
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    internal class VT2710Rs485ChannelPropertyView : UserValuePropertyView
    {
        //Items
        private readonly MGUIListViewItemCheckBox mChkTermination;

        public VT2710Rs485ChannelPropertyView(PropertyViewConfig config) : base(config)
        {
            var generalGrp = config.ListviewController.AddGroup(Resources.Strings.SidebarStrings.GroupGeneral);

            mChkTermination = new MGUIListViewItemCheckBox(Resources.Strings.SidebarStrings.Termination);
            config.ListviewController.AddItem(mChkTermination, generalGrp);
        }

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mChkTermination)
            {
                SVProvider.SetSVValueBool("VTS::" + Name + "::RelayTermination",
                                          (mChkTermination.Control as MGUICheckBox).Checked);
            }
        }

        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
            // Other channel state types are ignored, so the checkbox is only refreshed from
            // matching channel states.
            if (!(chState is IVT2710ChannelState)) return;

            (mChkTermination.Control as MGUICheckBox).Checked = SVProvider.GetSVValueBool("VTS::" + Name + "::RelayTermination");
        }
    }
}
