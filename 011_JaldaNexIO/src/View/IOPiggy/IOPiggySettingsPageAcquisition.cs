using System;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.IO.IOPiggy;

namespace JaldaNex.IO.View.IOPiggy
{
    /// <summary>
    /// The settings page for the IOPiggy acquisition settings.
    /// </summary>
    internal partial class IOPiggySettingsPageAcquisition : UserControl, ISettingsPage
    {
        private IIOPiggyConfig mCfg;
        private readonly CheckBox[] mTriggerCheckBoxes;

        // ---------------------------------------------------------------------------------------------
        // constructors & destructor
        // ---------------------------------------------------------------------------------------------
        public IOPiggySettingsPageAcquisition(
            IIOPiggyConfig config,
            IConfigObserver configObserver,
            IHelpPageShower helpPageShower)
        {
            InitializeComponent();

            mCfg = config;

            // The order of these items must match the EdgeType values, because SelectedIndex is
            // cast to and from EdgeType in SetInitialValues and ApplyChanges.
            mCmbDigiEdge.Items.Add(Properties.LocalStrings.EdgeTypeRising);
            mCmbDigiEdge.Items.Add(Properties.LocalStrings.EdgeTypeFalling);
            mCmbDigiEdge.Items.Add(Properties.LocalStrings.EdgeTypeBoth);

            mCmbAnalogEdge.Items.Add(Properties.LocalStrings.EdgeTypeRising);
            mCmbAnalogEdge.Items.Add(Properties.LocalStrings.EdgeTypeFalling);
            mCmbAnalogEdge.Items.Add(Properties.LocalStrings.EdgeTypeBoth);

            // Array position i stands for DigiIOPins[i] and for bit i of DigitalTriggerPinMask.
            // The config can have at most eight digital pins, or the loops below index past this
            // array.
            mTriggerCheckBoxes = new[]
                                 {
                                     mChkTrigger0,
                                     mChkTrigger1,
                                     mChkTrigger2,
                                     mChkTrigger3,
                                     mChkTrigger4,
                                     mChkTrigger5,
                                     mChkTrigger6,
                                     mChkTrigger7 
                                 };

            // Limits must be set before values. NumericUpDown throws if Value is outside
            // Minimum..Maximum, and the designer limits are only placeholders.
            SetMinMaxValues();
            SetInitialValues();
        }

        // ---------------------------------------------------------------------------------------------
        // construction helper methods
        // ---------------------------------------------------------------------------------------------

        private string CleanupPinName(string name, int maxlength)
        {
            // Long names are cut to exactly maxlength characters, ellipsis included. For example,
            // "DigitalInput" with maxlength 10 becomes "Digital...". maxlength must be at least 3.
            if (name.Length > maxlength)
            {
                name = name.Substring(0, maxlength - 3);
                name += "...";
            }
            return name;
        }

        private void SetInitialValues()
        {
            // The config stores 1000 times the value shown, and integer division drops the
            // remainder. For example, 10500 shows as 10.
            mCycleTime.Value = mCfg.TriggerSettings.CycleTime / 1000;

            mCmbDigiEdge.SelectedIndex = (int) mCfg.TriggerSettings.DigitalEdgeDetection;
            mCmbAnalogEdge.SelectedIndex = (int) mCfg.TriggerSettings.AnalogEdgeDetection;

            mAnalogTriggerLevel.Value = (decimal) mCfg.TriggerSettings.AnalogTriggerLevel;

            for (int i = 0; i < mCfg.DigiIOPins.Length; ++i)
            {
                mTriggerCheckBoxes[i].Text = CleanupPinName(mCfg.DigiIOPins[i].Name, 10);
                mTriggerCheckBoxes[i].CheckedChanged -= OnMChkTriggerCheckedChanged;
            }

            // AnalogPins must hold at least one pin; the title uses the first pin's name.
            mGroupAnalogTrigger.Title = string.Format(Properties.LocalStrings.PiggyTriggerHeadline, mCfg.AnalogPins[0].Name);
            // The handlers are detached at this point and attached again once the mask is loaded,
            // so loading the mask does not make the handler check a box again.
            for (int i = 0; i < mCfg.DigiIOPins.Length; ++i)
            {
                // For example, mask 0x05 checks pins 0 and 2.
                mTriggerCheckBoxes[i].Checked = (0 != ((1 << i) & mCfg.TriggerSettings.DigitalTriggerPinMask));
                mTriggerCheckBoxes[i].CheckedChanged += OnMChkTriggerCheckedChanged;
            }

            // For the standard config type, hide both the analog and the digital trigger group box
            if (ConfigType.Standard == mCfg.ConfigType)
            {
                // Values in the hidden groups are still written back by ApplyChanges.
                mGroupAnalogTrigger.Visible = false;
                mGroupDigitalTrigger.Visible = false;
            }
        }

        private void SetMinMaxValues()
        {
            // Both limits are shown in the same unit as the spinner value, for example 1000
            // becomes 1.
            mCycleTime.Minimum = (decimal)mCfg.TriggerSettings.kMinCycleTime / 1000;
            mCycleTime.Maximum = (decimal)mCfg.TriggerSettings.kMaxCycleTime / 1000;

            mAnalogTriggerLevel.Minimum = (decimal) mCfg.TriggerSettings.kMinAnalogTriggerLevel;
            mAnalogTriggerLevel.Maximum = (decimal) mCfg.TriggerSettings.kMaxAnalogTriggerLevel;
        }

        // ---------------------------------------------------------------------------------------------
        // public methods
        // ---------------------------------------------------------------------------------------------
        #region ISettingsPage

        /// <summary>
        /// The UserControl with the settings to be shown in the Settings dialog.
        /// </summary>
        public Control PageControl
        {
            get { return this; }
        }

        /// <summary>
        /// Which help page this settings page provides access to.
        /// </summary>
        public IOHelpPages HelpPage
        {
            get { return IOHelpPages.IOPiggyAcquisitionSettings; }
        }

        /// <summary>
        /// The title of this tab page.
        /// </summary>
        public string TabTitle
        {
            get { return Properties.LocalStrings.TabTitle_Acquistion; }
        }

        /// <summary>
        /// Copy all setting from the UI to to our current internal config, that will then be 
        /// applied to the device.
        /// </summary>
        public void ApplyChanges()
        {
            // The decimal is truncated before scaling, so 12 becomes 12000.
            mCfg.TriggerSettings.CycleTime = (uint)mCycleTime.Value * 1000;

            mCfg.TriggerSettings.DigitalEdgeDetection = (EdgeType)mCmbDigiEdge.SelectedIndex;
            mCfg.TriggerSettings.AnalogEdgeDetection = (EdgeType)mCmbAnalogEdge.SelectedIndex;

            mCfg.TriggerSettings.AnalogTriggerLevel = (double) mAnalogTriggerLevel.Value;

            // The mask is rebuilt from zero, so a cleared box also clears its bit.
            mCfg.TriggerSettings.DigitalTriggerPinMask = 0;
            for (int i = 0; i < mCfg.DigiIOPins.Length; ++i)
            {
                if (mTriggerCheckBoxes[i].Checked)
                {
                    // For example, boxes 1 and 3 checked give 0x0A.
                    mCfg.TriggerSettings.DigitalTriggerPinMask |= (uint) (1 << i);
                }
            }
        }

        #endregion

        /// <summary>
        /// Refresh GUI from current configuration.
        /// </summary>
        public void RefreshUiFromModel()
        {
            SetInitialValues();
        }

         private void OnMChkTriggerCheckedChanged(
             object sender,
             EventArgs e)
        {
            // All eight boxes are counted. Re-checking the sender raises this event again, and
            // that call stops because the count is then 1.
            int checkedCount = mTriggerCheckBoxes.Sum(tc => tc.Checked ? 1 : 0);

            // at least one trigger has to be checked
            if ((checkedCount <= 0) && (sender is CheckBox))
            {
                // checked trigger
                (sender as CheckBox).Checked = true;
            }
        }
    }
}
