using System;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using JaldaNex.IO.IOCab;
using Vector.Common.Forms;

namespace JaldaNex.IO.View.IOCab
{
    // Pwm configuration page for the IOCab configuration dialog
    public partial class IOCabSettingsPagePwm : UserControl, ISettingsPage
    {
        private readonly IIOCabConfig mCfg;        

        // Initializes a new instance of the IOCabSettingsPagePwm class
        public IOCabSettingsPagePwm(IIOCabConfig cfg, IConfigObserver observer)
        {
            InitializeComponent();

            mCfg = cfg;
            SetInitialData();
        }

        #region ISettingsPage

        // Gets control to show ISettingsPage
        public Control PageControl
        {
            get
            {
                return this;
            }
        }

        // Gets help page specific to the ISettingsPage specified
        public IOHelpPages HelpPage
        {
            get
            {
                return IOHelpPages.IOCabPwmSettings;
            }
        }

        // Gets title for tab page when shown in dialog
        public String TabTitle
        {
            get
            {
                return Properties.LocalStrings.TabTitle_Pwm;
            }
        }

        // Refreshes UI using current model values
        public void RefreshUiFromModel()
        {
            SetInitialData();
        }

        // Applies all changed values in the UI to the model
        public void ApplyChanges()
        {
            // The index is cast to and from VCaptureRange, so the four designer items must follow
            // its values.
            mCfg.CaptureSettings.CaptureRange = (VCaptureRange)mCbxCaptureFrequency.SelectedIndex;
            mCfg.PWMSettings.Frequency = (UInt32)mNumFrequency.Value;
            // Duty cycle is shown in percent with one decimal and stored times 100. For example,
            // 12.5 becomes 1250.
            mCfg.PWMSettings.DutyCycle = (UInt32)(mNumDutyCycle.Value * 100m);
        }

        // Adjusts the frequency range and shows/hides additional warning info if a low pwm frequency is selected
        private void OnMCbxPWMRangeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the low range of 40 to 500 Hz and shows the warning; otherwise the range
            // is 2500 to 100000 Hz. NumericUpDown pulls its Value into the new bounds.
            if (mCbxPWMRange.SelectedIndex == 0)
            {
                mNumFrequency.Minimum = 40;
                mNumFrequency.Maximum = 500;
                mPnlWarning.Visible = true;
            }
            else
            {
                mNumFrequency.Minimum = 2500;
                mNumFrequency.Maximum = 100000;
                mPnlWarning.Visible = false;
            }
        }

        // Sets model specific data into the UI
        private void SetInitialData()
        {
            lblPWMWarning.Text = Properties.LocalStrings.LowPWMWarning;

            mCbxCaptureFrequency.SelectedIndex = (Int32)mCfg.CaptureSettings.CaptureRange;

            // The range must be chosen before the frequency is set, because its handler sets the
            // bounds the value has to fit.
            if (mCfg.PWMSettings.Frequency <= 500)
            {
                mCbxPWMRange.SelectedIndex = 0;
            }
            else
            {
                mCbxPWMRange.SelectedIndex = 1;
            }

            GuiUtils.SafelySetNumericUpDownValue(mNumFrequency, mCfg.PWMSettings.Frequency);
            GuiUtils.SafelySetNumericUpDownValue(mNumDutyCycle, mCfg.PWMSettings.DutyCycle / 100.0);

            mCbxCaptureFrequency.SelectedIndex = (Int32)mCfg.CaptureSettings.CaptureRange;

            if (mCfg.ConfigType == ConfigType.Standard)
            {
                // This group also holds the low-frequency warning panel, so the warning is hidden
                // too.
                mGroupPwmCapture.Visible = false;
            }
        }
        #endregion        
    }
}
