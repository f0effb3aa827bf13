/*
 * Gives a module's digital voltage settings four sidebar rows in one group: two mode combo boxes
 * and two text boxes for the digital and LVDS supply stimulation voltages. Edits are written to
 * the system variables VTS::<Name>::DigitalVoltageMode1, DigitalVoltageMode2, DigitalVoltageStim
 * and LvdsSupplyVoltageStim. UpdateSpecificChannelState reads the same four variables back into
 * the rows, but only when it receives a VT2710 module state.
 */
using System;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Modules
{
    class VT2710ModulePropertyView : UserValuePropertyView
    {
        #region Constructors

        public VT2710ModulePropertyView(PropertyViewConfig config)
            : base(config, 0, false)
        {

            var digitalVoltageGroup = config.ListviewController.AddGroup(SidebarStrings.DigitalVoltageSettings);

            // Both combo boxes share this one four-entry array, so either box offers the same mode
            // choices.
            String[] modes = new String[] {
                SidebarStrings.DigiVoltageMode_a,
                SidebarStrings.DigiVoltageMode_b,
                SidebarStrings.DigiVoltageMode_c,
                SidebarStrings.DigiVoltageMode_d
            };

            // All four rows are created unconditionally, which is why UpdateSpecificChannelState
            // uses the fields without null checks.
            mCbxDigitalVoltageMode1 = new MGUIListViewItemComboBox(SidebarStrings.DigiVoltageMode1, modes);
            config.ListviewController.AddItem(mCbxDigitalVoltageMode1, digitalVoltageGroup);

            mCbxDigitalVoltageMode2 = new MGUIListViewItemComboBox(SidebarStrings.DigiVoltageMode2, modes);
            config.ListviewController.AddItem(mCbxDigitalVoltageMode2, digitalVoltageGroup);

            mTbxDigitalVoltage = new MGUIListViewItemTextBox(SidebarStrings.DigiVoltage, "V", false);
            config.ListviewController.AddItem(mTbxDigitalVoltage, digitalVoltageGroup);

            mTbxLvdsSupplyVoltageStim = new MGUIListViewItemTextBox(SidebarStrings.LvdsVoltage, "V", false);
            config.ListviewController.AddItem(mTbxLvdsSupplyVoltageStim, digitalVoltageGroup);
        }

        #endregion Constructors

        #region Protected Methods

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mCbxDigitalVoltageMode1)
            {
                // The combo box Value is written as an integer variable, and returning here skips
                // the remaining comparisons.
                SVProvider.SetSVValueInteger("VTS::" + Name + "::DigitalVoltageMode1", ((MGUIComboBox)mCbxDigitalVoltageMode1.Control).Value);
                return;
            }

            if (lvi == mCbxDigitalVoltageMode2)
            {
                SVProvider.SetSVValueInteger("VTS::" + Name + "::DigitalVoltageMode2", ((MGUIComboBox)mCbxDigitalVoltageMode2.Control).Value);
                return;
            }

            if (lvi == mTbxDigitalVoltage)
            {
                // Passes 0 and 6 for the digital stimulation voltage, which the row shows in V.
                TryToSetSysvarValue(lvi, "DigitalVoltageStim", 0D, 6D);
                return;
            }

            if(lvi == mTbxLvdsSupplyVoltageStim)
            {
                // Passes 0 and 15 for the LVDS supply voltage, also shown in V.
                TryToSetSysvarValue(lvi, "LvdsSupplyVoltageStim", 0D, 15D);
            }
        }

        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
            // Requires a module state rather than a channel state as in the channel views. Any
            // other type leaves the rows unchanged.
            if (!(chState is IVT2710ModuleState))
            {
                return;
            }

            ((MGUIComboBox)mCbxDigitalVoltageMode1.Control).Value = (Int32)SVProvider.GetSVValueInteger("VTS::" + Name +"::DigitalVoltageMode1");
            ((MGUIComboBox)mCbxDigitalVoltageMode2.Control).Value = (Int32)SVProvider.GetSVValueInteger("VTS::" + Name + "::DigitalVoltageMode2");
            ((MGUITextBox)mTbxDigitalVoltage.Control).Value = SVProvider.GetSVValueDouble("VTS::" + Name + "::DigitalVoltageStim");
            ((MGUITextBox)mTbxLvdsSupplyVoltageStim.Control).Value = SVProvider.GetSVValueDouble("VTS::" + Name + "::LvdsSupplyVoltageStim");
        }

        #endregion Protected Methods

        #region Private Fields

        // Define controls
        private readonly MGUIListViewItemComboBox mCbxDigitalVoltageMode1;
        private readonly MGUIListViewItemComboBox mCbxDigitalVoltageMode2;
        private readonly MGUIListViewItemTextBox mTbxDigitalVoltage;
        private readonly MGUIListViewItemTextBox mTbxLvdsSupplyVoltageStim;

        #endregion Private Fields
    }
}
