using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Vector.Common.Forms;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Wizard page that allows to set the X Axis mode up
    /// </summary>
    public partial class XAxisModePage : ConfigurationPageView
    {
        #region Members

        /// <summary>
        /// The page controller for this page holds business logic
        /// </summary>
        XAxisModePageController mController;

        /// <summary>
        /// List of available signals
        /// </summary>
        List<SignalNet> mSignals;

        #endregion

        #region Constructor

        /// <summary>
        /// Construct an X axis mode configuration page given its page controller
        /// </summary>
        /// <param name="controller"></param>
        public XAxisModePage(XAxisModePageController controller)
        {
            // Keep a handle on the business logic
            mController = controller;

            // Initialize the visual components
            InitializeComponent();
        }

        #endregion

        #region Interacting with the page controller

        /// <summary>
        /// Initialize X Axis Mode settings
        /// </summary>
        /// <param name="data">X Axis Mode settings</param>
        internal void SetData(XAxisModeDataNet data)
        {
            // Initialize XAxisMode radio buttons
            switch (data.XAxisMode)
            {
                // Time display leaves the X/Y option buttons as they are, so the designer default
                // (delete every X seconds) stays checked for GetData.
                case EnumXAxisMode.eTimeDisplay:
                    mRbTimeAxisDisplay.Checked = true;
                    break;

                case EnumXAxisMode.eXYDisplay:
                    mRbXYAxisDisplay.Checked = true;

                    // Initialize XYModeOption radio buttons
                    switch (data.XYModeOption)
                    {
                        case EnumXYModeOption.eShowAllSignalValues:
                            mRbShowAllValues.Checked = true;
                            break;

                        // Only one option button ends up checked; its CheckedChanged handler then
                        // enables the matching numeric box and disables the other.
                        case EnumXYModeOption.eDeleteEveryXSeconds:
                            mRbDeleteEveryXSeconds.Checked = true;
                            break;

                        case EnumXYModeOption.eShowLastXSeconds:
                            mRbShowLastXSeconds.Checked = true;
                            break;
                    }

                    break;
            }

            // Determine DropDownWidth
            int newDropDownWidth = mCboXSignal.DropDownWidth;
            // The Graphics object is used only to measure names; the drop-down is widened so the
            // longest name fits, never narrowed below its current width.
            Graphics g = mCboXSignal.CreateGraphics();
            foreach (SignalNet sig in data.Signals)
            {
                // Items are appended, not replaced, so a second call adds the names again after
                // the first set.
                mCboXSignal.Items.Add(sig.Name);

                int textWidth = (int)g.MeasureString(sig.Name, mCboXSignal.Font).Width;

                newDropDownWidth = Math.Max(newDropDownWidth, textWidth);
            }

            // Set DropDownWidth
            mCboXSignal.DropDownWidth = newDropDownWidth;

            // Set the comboboxs selected index
            if (data.SignalIndex >= 0 && data.SignalIndex < mCboXSignal.Items.Count)
                mCboXSignal.SelectedIndex = data.SignalIndex;
            else if (mCboXSignal.Items.Count > 0)
                mCboXSignal.SelectedIndex = 0;
            else
                mCboXSignal.SelectedIndex = -1;

            // Initialize numeric textboxs
            mNudDeleteEveryXSeconds.Value = (decimal)(data.DeleteEveryXSeconds);
            // NumericUpDown throws when the value lies outside Minimum..Maximum; the delete
            // interval box allows 1 to 3600.
            mNudShowLastXSeconds.Value = (decimal)(data.ShowLastXSeconds);

            // keep a handle on the signals, they are handed back in GetData
            mSignals = data.Signals;
        }

        /// <summary>
        /// Fill X Axis Mode settings with content of the page
        /// </summary>
        /// <param name="data">X Axis Mode settings</param>
        internal void GetData(ref XAxisModeDataNet data)
        {
            // If neither axis button is checked, the mode already in data is left unchanged; the
            // same holds for the X/Y option below.
            if (mRbTimeAxisDisplay.Checked)
                data.XAxisMode = EnumXAxisMode.eTimeDisplay;
            else if (mRbXYAxisDisplay.Checked)
                data.XAxisMode = EnumXAxisMode.eXYDisplay;

            if (mRbShowAllValues.Checked)
                data.XYModeOption = EnumXYModeOption.eShowAllSignalValues;
            else if (mRbDeleteEveryXSeconds.Checked)
                data.XYModeOption = EnumXYModeOption.eDeleteEveryXSeconds;
            else if (mRbShowLastXSeconds.Checked)
                data.XYModeOption = EnumXYModeOption.eShowLastXSeconds;

            // SelectedIndex is -1 when the list is empty, which HasErrors reports as an error in
            // X/Y mode.
            data.SignalIndex = mCboXSignal.SelectedIndex;

            data.DeleteEveryXSeconds = (double)mNudDeleteEveryXSeconds.Value;
            data.ShowLastXSeconds = (double)mNudShowLastXSeconds.Value;

            // Signals are appended to whatever list data already holds, so the caller should pass
            // an empty list to avoid duplicates.
            if (mSignals != null)
                data.Signals.AddRange(mSignals);
        }

        #endregion

        #region Event handler X Axis Radio Buttons

        /// <summary>
        /// Time axis display mode selected
        /// </summary>
        private void mRbTimeAxisDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // Disable all XYAxisDisplay buttons if time axis is chosen
            if (mRbTimeAxisDisplay.Checked)
            {
                // Time mode never uses the X signal, so any error icon left on the combo box is
                // cleared as well.
                mTitledGroupXYDisplayOptions.Enabled = false;
                mCboXSignal.Enabled = false;
                mErrorProvider.Clear();
            }

            // Axis mode has been changed
            mController.ChangeMode();
        }

        /// <summary>
        /// X/Y axis display mode selected
        /// </summary>
        private void mRbXYAxisDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // Enable all XYAxisDisplay buttons if XY axis is chosen
            if (mRbXYAxisDisplay.Checked)
            {
                // The error icon is not restored here; it returns on the next HasErrors call.
                mTitledGroupXYDisplayOptions.Enabled = true;
                mCboXSignal.Enabled = true;
            }

            // Axis mode has been changed
            mController.ChangeMode();
        }

        #endregion

        #region Event handler XYModeOption Radio Buttons

        /// <summary>
        /// Show all signal values option selected
        /// </summary>
        private void mRbShowAllValues_CheckedChanged(object sender, EventArgs e)
        {
            // Disable textboxes for numeric input
            if (mRbShowAllValues.Checked)
            {
                mNudDeleteEveryXSeconds.Enabled = false;
                mNudShowLastXSeconds.Enabled = false;
            }
        }

        /// <summary>
        /// Delete every X seconds option selected
        /// </summary>
        private void mRbDeleteEveryXSeconds_CheckedChanged(object sender, EventArgs e)
        {
            // Enable corresponding textbox for numeric input and disable the other one
            if (mRbDeleteEveryXSeconds.Checked)
            {
                mNudDeleteEveryXSeconds.Enabled = true;
                mNudShowLastXSeconds.Enabled = false;
            }
        }

        /// <summary>
        /// Show last X seconds option selected
        /// </summary>
        private void mRbShowLastXSeconds_CheckedChanged(object sender, EventArgs e)
        {
            // Enable corresponding textbox for numeric input and disable the other one
            if (mRbShowLastXSeconds.Checked)
            {
                mNudDeleteEveryXSeconds.Enabled = false;
                mNudShowLastXSeconds.Enabled = true;
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Only X/Y mode needs a chosen X signal; time mode always passes and clears all error
        /// icons.
        /// </summary>
        public bool HasErrors()
        {
            if (mRbXYAxisDisplay.Checked && mCboXSignal.SelectedIndex < 0)
            {
                SetErrorIcon(mCboXSignal, StringResources.Err_NoXSignalSelected);
                return true;
            }

            mErrorProvider.Clear();
            return false;
        }

        /// <summary>
        /// The icon is placed on the left of the control.
        /// </summary>
        private void SetErrorIcon(Control control, string errorMessage)
        {
            mErrorProvider.SetError(control, errorMessage);
            mErrorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
        }

        #endregion

    }
}
