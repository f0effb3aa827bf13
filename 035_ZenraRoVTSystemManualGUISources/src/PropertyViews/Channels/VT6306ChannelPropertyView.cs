/*
 * Shows one integer Resistance field in ohms for a VT6306 channel, but only when the channel has
 * that property. The field is written to and read from its system variable under the same name.
 */
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    class VT6306ChannelPropertyView : UserValuePropertyView
    {
        private readonly MGUIListViewItemTextBox mTbxResistance;
        
        public VT6306ChannelPropertyView(PropertyViewConfig config)
            : base(config, 0, false)
        {
            var outputGroup = config.ListviewController.AddGroup(SidebarStrings.VT6303OutputGroup);

            // mTbxResistance stays null when the property is missing. HandleSpecificActions then
            // never matches it, and UpdateSpecificChannelState checks for null before writing.
            if (HasProperty("Resistance"))
            {
                mTbxResistance = new MGUIListViewItemTextBox(SidebarStrings.Resistance, "Ω", true);
                config.ListviewController.AddItem(mTbxResistance, outputGroup);
            }
        }

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mTbxResistance)
            {
                // The limits are passed as long values, 0 and 2555, so the field is handled as a
                // whole number.
                TryToSetSysvarValueInt(lvi, "Resistance", 0L, 2555L);
            }
        }

        public override void Reset()
        {
        }

        protected override void UpdateSpecificChannelState(IChannelState channelState)
        {
            if (!(channelState is IVT6306ChannelState))
            {
                return;
            }

            if (mTbxResistance != null)
            {
                SetControlValue(mTbxResistance, SVProvider.GetSVValueInteger(GetFullSysvarPath("Resistance")));
            }
        }
    }
}
