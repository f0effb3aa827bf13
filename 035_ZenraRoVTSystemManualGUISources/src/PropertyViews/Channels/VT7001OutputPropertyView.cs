/*
 * Builds the measurement sidebar for one VT7001 output and links it to the VT system. Voltage and
 * current labels are added only when HasProperty finds each property. A reset link and a minimum
 * current measurement range combo box are always added after them. HandleSpecificActions sends
 * those two actions to VTSInterface. RequestChannelUpdate asks for state updates of both this
 * channel and its parent module. UpdateSpecificChannelState then fills the range from the typed
 * state and the labels from system variables under "VTS::" + Name.
 */
using System.Windows.Forms;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    /// <summary>
    ///     Property view for VT7001 channels.
    /// </summary>
    internal class VT7001OutputPropertyView : UserValuePropertyView
    {
        /// <summary>
        /// Offers seven range entries. The selected value is sent to SetMinCurrentMeasurementRange.
        /// </summary>
        private readonly MGUIListViewItemComboBox mCbxMeasRange;
        /// <summary>
        /// The six measurement labels stay null when HasProperty does not report their property.
        /// </summary>
        private readonly MGUIListViewItemLabel mLblAvgCurrent;
        private readonly MGUIListViewItemLabel mLblAvgVoltage;
        private readonly MGUIListViewItemLabel mLblMaxCurrent;
        private readonly MGUIListViewItemLabel mLblMaxVoltage;
        private readonly MGUIListViewItemLabel mLblMinCurrent;
        private readonly MGUIListViewItemLabel mLblMinVoltage;
        private readonly MGUIListViewItemLinkLabel mLlResetMinMax;
        /// <summary>
        /// Taken from the config at construction and used only to request the parent module's state
        /// update.
        /// </summary>
        private readonly string mParentModuleName;

        /// <summary>
        ///     Constructor, creating a property view containing different elements.
        /// </summary>
        /// <param name="config">The <see cref="PropertyViewConfig"/> of the channel.</param>
        public VT7001OutputPropertyView(PropertyViewConfig config)
            : base(config, 0, false)
        {
            mParentModuleName = config.ParentModuleName;

            var mainGroup = config.ListviewController.AddGroup(SidebarStrings.GroupMeasurement);
            if (HasProperty("AvgVoltage"))
            {
                mLblAvgVoltage = new MGUIListViewItemLabel(SidebarStrings.AvgVoltage, "V", 3);
                config.ListviewController.AddItem(mLblAvgVoltage, mainGroup);
            }

            if (HasProperty("MinVoltage"))
            {
                mLblMinVoltage = new MGUIListViewItemLabel(SidebarStrings.MinVoltage, "V", 3);
                config.ListviewController.AddItem(mLblMinVoltage, mainGroup);
            }

            if (HasProperty("MaxVoltage"))
            {
                mLblMaxVoltage = new MGUIListViewItemLabel(SidebarStrings.MaxVoltage, "V", 3);
                config.ListviewController.AddItem(mLblMaxVoltage, mainGroup);
            }

            if (HasProperty("AvgCurrent"))
            {
                // Current labels are built with 6 as the third argument, where voltage labels use
                // 3.
                mLblAvgCurrent = new MGUIListViewItemLabel(SidebarStrings.AvgCurrent, "A", 6);
                config.ListviewController.AddItem(mLblAvgCurrent, mainGroup);
            }

            if (HasProperty("MinCurrent"))
            {
                mLblMinCurrent = new MGUIListViewItemLabel(SidebarStrings.MinCurrent, "A", 6);
                config.ListviewController.AddItem(mLblMinCurrent, mainGroup);
            }

            if (HasProperty("MaxCurrent"))
            {
                mLblMaxCurrent = new MGUIListViewItemLabel(SidebarStrings.MaxCurrent, "A", 6);
                config.ListviewController.AddItem(mLblMaxCurrent, mainGroup);
            }
            // The reset link and the range combo box are added unconditionally, below whichever
            // labels exist.
            mLlResetMinMax = new MGUIListViewItemLinkLabel(SidebarStrings.ResetMinMax, SidebarStrings.Execute, false);
            config.ListviewController.AddItem(mLlResetMinMax, mainGroup);
            mCbxMeasRange = new MGUIListViewItemComboBox(SidebarStrings.MeasRange,
                new[] { SidebarStrings.MeasRange_a, SidebarStrings.MeasRange_b, SidebarStrings.MeasRange_c, SidebarStrings.MeasRange_d, SidebarStrings.MeasRange_e, SidebarStrings.MeasRange_f, SidebarStrings.MeasRange_g });
            config.ListviewController.AddItem(mCbxMeasRange, mainGroup);
        }

        /// <summary>
        /// Finds the changed row by reference. Neither call is preceded by a range check, and
        /// neither result is examined here.
        /// </summary>
        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mLlResetMinMax)
            {
                VTSInterface.ResetMinMax("VTS::" + Name);
            }
            if (lvi == mCbxMeasRange)
            {
                VTSInterface.SetMinCurrentMeasurementRange("VTS::" + Name, ((MGUIComboBox)mCbxMeasRange.Control).Value);
            }
        }

        /// <summary>
        ///     Requests a channel state update for the fitting channel.
        /// </summary>
        public override void RequestChannelUpdate()
        {
            // Requests the channel first and then the parent module, so the module's state is
            // refreshed together with this output.
            ChannelService.RequestChannelStateUpdate(Name);
            ChannelService.RequestChannelStateUpdate(mParentModuleName);
        }

        /// <summary>
        ///     Resets all custom property views.
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        ///     Updates the channel state and updates the displayed entries.
        /// </summary>
        /// <param name="chState">Channel state from VTS.</param>
        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
            // A null state, or one of another channel type, ends the update with no change.
            if (((chState as IVT7001OutputState) == null))
            {
                return;
            }
            var state = chState as IVT7001OutputState;
            // The range comes from the typed state. Each measured value comes from "VTS::" + Name
            // + "::" + property, and labels left null by the constructor are passed on unchanged.
            SetControlValue(mCbxMeasRange, state.MinCurrentMeasurementRange);
            SetControlValue(mLblAvgVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::AvgVoltage"));
            SetControlValue(mLblMinVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::MinVoltage"));
            SetControlValue(mLblMaxVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::MaxVoltage"));
            SetControlValue(mLblAvgCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::AvgCurrent"));
            SetControlValue(mLblMinCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::MinCurrent"));
            SetControlValue(mLblMaxCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::MaxCurrent"));
        }
    }
}
