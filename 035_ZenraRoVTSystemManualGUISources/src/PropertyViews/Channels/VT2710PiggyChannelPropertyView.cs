/*
 * Shows a channel's measured SENT Vdd, PSI5 sync high and low voltages and PSI5 idle current as
 * labels, and its capacitance and resistance as editable text boxes. The constructor adds each
 * label only when the channel has the matching *Meas property, while both text boxes are always
 * added. HandleSpecificActions passes an edited text box to TryToSetSysvarValue with the
 * Capacitance or Resistance suffix. UpdateSpecificChannelState refreshes every row that exists
 * from its VTS::<Name>::<property> variable.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using System.Windows.Forms;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    internal class VT2710PiggyChannelPropertyView : UserValuePropertyView
    {
        #region Constructors

        public VT2710PiggyChannelPropertyView(PropertyViewConfig config)
            : base(config, 0, false)
        {
            // Both groups are added even when no measurement property exists, and in that case the
            // measurement group holds no rows.
            ListViewGroup currentGroupStim = config.ListviewController.AddGroup(SidebarStrings.GroupStim);
            ListViewGroup currentGroupMeas = config.ListviewController.AddGroup(SidebarStrings.GroupMeas);

            // Each label field stays null when its property is absent, so
            // UpdateSpecificChannelState checks for null before it uses the field.
            if (HasProperty("SentVddMeas"))
            {
                mLblSentVdd = new MGUIListViewItemLabel(SidebarStrings.SentVdd, "V", 3);
                config.ListviewController.AddItem(mLblSentVdd, currentGroupMeas);
            }

            if (HasProperty("Psi5SyncHighVoltageMeas"))
            {
                mLblPsi5HighSyncVoltage = new MGUIListViewItemLabel(SidebarStrings.SyncVoltageHigh, "V", 3);
                config.ListviewController.AddItem(mLblPsi5HighSyncVoltage, currentGroupMeas);
            }

            if (HasProperty("Psi5SyncLowVoltageMeas"))
            {
                mLblPsi5LowSyncVoltage = new MGUIListViewItemLabel(SidebarStrings.SyncVoltageLow, "V", 3);
                config.ListviewController.AddItem(mLblPsi5LowSyncVoltage, currentGroupMeas);
            }

            if (HasProperty("Psi5IdleCurrentMeas"))
            {
                mLblPsi5IdleCurrent = new MGUIListViewItemLabel(SidebarStrings.IdleCurrent, "A", 3);
                config.ListviewController.AddItem(mLblPsi5IdleCurrent, currentGroupMeas);
            }

            // The stimulation rows are not conditional, so their fields are set after
            // construction.
            mTxbCapacitance = new MGUIListViewItemTextBox(SidebarStrings.Capacitance, "nF", false);
            config.ListviewController.AddItem(mTxbCapacitance, currentGroupStim);

            mTbxResistance = new MGUIListViewItemTextBox(SidebarStrings.Resistance, "Ω", false);
            config.ListviewController.AddItem(mTbxResistance, currentGroupStim);
        }

        #endregion Constructors

        #region Protected Methods

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mTxbCapacitance)
            {
                // Passes the numbers 0 and 127 with the Capacitance variable suffix; the row shows
                // this value in nF.
                TryToSetSysvarValue(lvi, "Capacitance", 0, 127D);
            }
            if (lvi == mTbxResistance)
            {
                // Uses the same pattern for Resistance with 0 and 15.5, shown in Ω. Because the
                // two fields are distinct objects, lvi can match at most one of them.
                TryToSetSysvarValue(lvi, "Resistance", 0, 15.5D);
            }
        }

        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
            //VT2710 Module needed to display Vdd, voltages and idle current
            if (!(chState is IVT2710ChannelState))
            {
                // Any other state type leaves every row as it was.
                return;
            }

            if (mLblSentVdd != null)
            { 
                ((MGUILabel)mLblSentVdd.Control).Value = this.SVProvider.GetSVValueDouble("VTS::" + Name + "::SentVddMeas");
            }

            if (mLblPsi5HighSyncVoltage != null)
            {
                ((MGUILabel)mLblPsi5HighSyncVoltage.Control).Value = this.SVProvider.GetSVValueDouble("VTS::" + Name + "::Psi5SyncHighVoltageMeas");
            }

            if (mLblPsi5LowSyncVoltage != null)
            {
                ((MGUILabel)mLblPsi5LowSyncVoltage.Control).Value = this.SVProvider.GetSVValueDouble("VTS::" + Name + "::Psi5SyncLowVoltageMeas");
            }

            if (mLblPsi5IdleCurrent != null)
            {
                ((MGUILabel)mLblPsi5IdleCurrent.Control).Value = this.SVProvider.GetSVValueDouble("VTS::" + Name + "::Psi5IdleCurrentMeas");
            }

            // This check always passes, because the constructor sets both text boxes
            // unconditionally.
            if (mTxbCapacitance != null)
            {
                ((MGUITextBox)mTxbCapacitance.Control).Value =  this.SVProvider.GetSVValueDouble("VTS::" + Name + "::Capacitance");
            }

            if (mTbxResistance != null)
            {
                ((MGUITextBox)mTbxResistance.Control).Value = this.SVProvider.GetSVValueDouble("VTS::" + Name + "::Resistance");
            }
        }

        #endregion Protected Methods

        #region Private Fields

        private readonly MGUIListViewItemLabel mLblPsi5HighSyncVoltage;

        private readonly MGUIListViewItemLabel mLblPsi5IdleCurrent;

        private readonly MGUIListViewItemLabel mLblPsi5LowSyncVoltage;

        private readonly MGUIListViewItemLabel mLblSentVdd;

        private readonly MGUIListViewItemTextBox mTbxResistance;

        private readonly MGUIListViewItemTextBox mTxbCapacitance;

        #endregion Private Fields
    }
}
