/*
 * Builds a sidebar view of eight digital input and eight digital output check boxes for a channel
 * and keeps them in step with system variables named VTS::<Name>::DigitalInputN and
 * VTS::<Name>::DigitalOutputN, with N from 1 to 8. The constructor creates the rows.
 * HandleSpecificActions writes an output box's state to its variable, and
 * UpdateSpecificChannelState reads every existing box back from the variables.
 */
using System;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    internal class VT2710DioChannelPropertyView : UserValuePropertyView
    {
        #region Constructors

        public VT2710DioChannelPropertyView(PropertyViewConfig config)
            : base(config, 0, false)
        {
            // groups
            ListViewGroup currentGroupDigitalIn = config.ListviewController.AddGroup(SidebarStrings.GroupDigitalIn);
            ListViewGroup currentGroupDigitalOut = config.ListviewController.AddGroup(SidebarStrings.GroupDigitalOut);

            // Both arrays are indexed 0 to 7 while the variable names count from 1, so index 2
            // maps to DigitalInput3 and DigitalOutput3.
            mChkDigitalIn = new MGUIListViewItemCheckBox[NumPins];
            mChkDigitalOut = new MGUIListViewItemCheckBox[NumPins];

            for (int i = 0; i < NumPins; i++)
            {
                // An input row exists only where the channel has that DigitalInput property, so
                // slots in mChkDigitalIn may stay null; output rows are created for every pin.
                if (HasProperty("DigitalInput" + (i + 1)))
                {
                    // Input boxes are read-only because their state is set only from the variable
                    // in UpdateSpecificChannelState.
                    mChkDigitalIn[i] = new MGUIListViewItemCheckBox(String.Format(SidebarStrings.DigitalIn, i + 1)) { ReadOnly = true };
                    config.ListviewController.AddItem(mChkDigitalIn[i], currentGroupDigitalIn);
                }
                mChkDigitalOut[i] = new MGUIListViewItemCheckBox(String.Format(SidebarStrings.DigitalOut, i + 1));
                config.ListviewController.AddItem(mChkDigitalOut[i], currentGroupDigitalOut);
            }
        }

        #endregion Constructors

        #region Protected Methods

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            for (int i = 0; i < NumPins; ++i)
            {
                // Compares references to find which output row lvi is; a change to any other item
                // writes nothing.
                if (lvi == mChkDigitalOut[i])
                {
                    this.SVProvider.SetSVValueBool("VTS::" + Name + "::DigitalOutput" + (i + 1), ((MGUICheckBox)mChkDigitalOut[i].Control).Checked);
                }
            }
        }

        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
            // Any other state type leaves the boxes unchanged.
            if (!(chState is IVT2710ChannelState))
            {
                return;
            }
            for (int i = 0; i < NumPins; ++i)
            {
                if (mChkDigitalIn[i] != null)
                {
                    ((MGUICheckBox)mChkDigitalIn[i].Control).Checked = this.SVProvider.GetSVValueBool("VTS::" + Name + "::DigitalInput" + (i + 1));
                }
                ((MGUICheckBox)mChkDigitalOut[i].Control).Checked = this.SVProvider.GetSVValueBool("VTS::" + Name + "::DigitalOutput" + (i + 1));
            }
        }

        #endregion Protected Methods

        #region Private Fields

        private const int NumPins = 8;
        private readonly MGUIListViewItemCheckBox[] mChkDigitalIn;

        private readonly MGUIListViewItemCheckBox[] mChkDigitalOut;

        #endregion Private Fields
    }
}
