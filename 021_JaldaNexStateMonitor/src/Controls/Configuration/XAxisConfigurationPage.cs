/*
 * Edits the x-axis settings held in a ComponentConfiguration: time unit, fixed or smart axis
 * style, smart label, auto shift and its shift factor. The constructor copies the settings into
 * the controls, and OnOK copies them back. The checkbox and radio-button handlers enable or
 * disable the dependent controls. ValidateScalingParameters checks the shift-factor text and shows
 * or clears an error icon; it runs when the text box is validated, from Valid and from OnOK, and
 * OnOK writes nothing if it fails.
 */
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Component;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
    internal partial class XAxisConfigurationPage : UserControl
    {
        private ComponentConfiguration mConfig;
        private BindingList<TimeUnitPresenter> mTimeUnits;

        internal XAxisConfigurationPage(ComponentConfiguration conf)
        {
            InitializeComponent();

            // Puts the error icon to the left of the shift-factor box.
            mErrorProviderShiftFactor.SetIconAlignment(mTextBoxAutoShiftFactor, ErrorIconAlignment.MiddleLeft);

            mConfig = conf;
            mTimeUnits = new BindingList<TimeUnitPresenter>(TimeUnitPresenter.GetValues());
            mComboBoxTimeUnit.DataSource = mTimeUnits;
            mComboBoxTimeUnit.SelectedIndex = mTimeUnits.IndexOf(new TimeUnitPresenter(mConfig.Unit));

            mCBShiftGraph.Checked = mConfig.AutoShift;
            mTextBoxAutoShiftFactor.Enabled = mCBShiftGraph.Checked;
            mTextBoxAutoShiftFactor.Text = mConfig.ShiftFactor.ToString();

            // Setting Checked raises the CheckedChanged handlers wired in InitializeComponent when
            // the value changes, and they call EnableControls, which recomputes the enabled state
            // set just above.
            mRBFixedMode.Checked = mConfig.AxisStyle == ComponentConfiguration.XAxisStyle.Fixed;
            mRBSmartMode.Checked = mConfig.AxisStyle == ComponentConfiguration.XAxisStyle.Smart;
            mCBSmartLabel.Enabled = mRBFixedMode.Checked;
            mCBSmartLabel.Checked = mConfig.SmartLabel;
        }

        /// <summary>
        /// Performs the update of configuration data if all modifications are valid.
        /// </summary>
        /// <returns>true if successfull, otherwise false</returns>
        public bool OnOK()
        {
            int newShiftFactor;
            // ValidateScalingParameters returns true on failure, so this branch is the valid case;
            // on failure the method returns before any configuration field is touched.
            if (!ValidateScalingParameters(out newShiftFactor))
            {
                mConfig.ShiftFactor = newShiftFactor;
            }
            else
            {
                return false;
            }

            mConfig.AutoShift = mCBShiftGraph.Checked;

            // If nothing is selected, the configured unit is left unchanged.
            if (mComboBoxTimeUnit.SelectedIndex >= 0 && mComboBoxTimeUnit.SelectedIndex < mTimeUnits.Count)
            {
                mConfig.Unit = mTimeUnits[mComboBoxTimeUnit.SelectedIndex].Unit;
            }

            // SmartLabel is stored only in fixed mode; if neither radio button is checked,
            // AxisStyle keeps its old value.
            if (mRBFixedMode.Checked)
            {
                mConfig.AxisStyle = ComponentConfiguration.XAxisStyle.Fixed;
                mConfig.SmartLabel = mCBSmartLabel.Checked;
            }
            else if (mRBSmartMode.Checked)
            {
                mConfig.AxisStyle = ComponentConfiguration.XAxisStyle.Smart;
            }
            return true;
        }

        private void EnableControls()
        {
            // The shift checkbox is usable only in smart mode, and the factor box needs both smart
            // mode and a ticked checkbox.
            mCBShiftGraph.Enabled = mRBSmartMode.Checked;
            mTextBoxAutoShiftFactor.Enabled = mCBShiftGraph.Enabled && mCBShiftGraph.Checked;
            mCBSmartLabel.Enabled = mRBFixedMode.Checked;
        }

        private void mRBSmartMode_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableControls();
        }

        private void mCBShiftGraph_CheckedChanged(object sender, System.EventArgs e)
        {
            // Sets the text box from the checkbox alone; the mode is taken into account only when
            // EnableControls runs.
            mTextBoxAutoShiftFactor.Enabled = mCBShiftGraph.Checked;
        }

        private void mRBAutoScroll_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableControls();
        }

        private void mRBFixedMode_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// Returns true when the input is invalid. For example, "42" gives 42 and false, "150"
        /// parses but is reset to 0 and gives true, and "abc" yields 0 from TryParse but is still
        /// flagged and gives true.
        /// </summary>
        private bool ValidateScalingParameters(out int shiftFactor)
        {
            mErrorProviderShiftFactor.SetError(mTextBoxAutoShiftFactor, string.Empty);
            bool failure = false;
            shiftFactor = 0;
            if (!int.TryParse(mTextBoxAutoShiftFactor.Text, out shiftFactor))
            {
                mErrorProviderShiftFactor.SetError(mTextBoxAutoShiftFactor, Strings.STR_MSG_VALIDATION_SHIFT_FACTOR);
                failure = true;
            }
            // The accepted range is 0 to 100 inclusive.
            if (shiftFactor > 100 || shiftFactor < 0)
            {
                shiftFactor = 0;
                mErrorProviderShiftFactor.SetError(mTextBoxAutoShiftFactor, Strings.STR_MSG_VALIDATION_SHIFT_FACTOR);
                failure = true;
            }

            if (failure)
            {
                return failure;
            }
            else
            {
                mErrorProviderShiftFactor.SetError(mTextBoxAutoShiftFactor, string.Empty);
            }
            return false;
        }

        /// <summary>
        /// Runs only to refresh the error icon when focus leaves the box; the parsed value is
        /// discarded.
        /// </summary>
        private void mTextBoxAutoShiftFactor_Validated(object sender, System.EventArgs e)
        {
            int shiftFactor;
            ValidateScalingParameters(out shiftFactor);
        }

        /// <summary>
        /// Inverts the failure flag, so true means the shift factor is acceptable.
        /// </summary>
        internal bool Valid()
        {
            int factor;
            return !ValidateScalingParameters(out factor);
        }
    }
}
