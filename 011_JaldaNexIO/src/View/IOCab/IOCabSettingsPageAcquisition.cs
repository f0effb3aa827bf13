/*
 * Shows and edits the acquisition settings of an IOCab configuration: the cyclic update time, the
 * digital trigger pin, and the analog trigger type and level. The constructor loads the model
 * through SetInitialData, RefreshUiFromModel reloads it, and ApplyChanges writes the edited values
 * back. The three mode radio buttons share one CheckedChanged handler, which writes the active
 * mode into the model as soon as a button changes rather than waiting for ApplyChanges. For
 * Standard configurations the page forces cyclic mode and hides the trigger controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using JaldaNex.IO.IOCab;

namespace JaldaNex.IO.View.IOCab
{
    // Acquisition configuration page for the IOCab configuration dialog
    public partial class IOCabSettingsPageAcquisition : UserControl, ISettingsPage
    {
        private IIOCabConfig mCfg;

        // Initializes a new instance of the IOCabSettingsPageAcquisition class
        public IOCabSettingsPageAcquisition(IIOCabConfig cfg, IConfigObserver observer)
        {
            InitializeComponent();
            // mCfg must be assigned before SetInitialData, because setting the radio buttons there
            // fires the handler that InitializeComponent wired, and that handler writes into mCfg.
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
                return IOHelpPages.IOCabAcquisitionSettings;
            }
        }

        // Gets title for tab page when shown in dialog
        public String TabTitle
        {
            get
            {
                return Properties.LocalStrings.TabTitle_Acquistion;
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
            // The designer limits mNumUpdateTime to 1..20000, so the cast to uint always gets a
            // positive whole number.
            mCfg.CyclicSettings.UpdateTimeMs = (uint)mNumUpdateTime.Value;
            // The combo index is cast straight to the enum, so the item order built in
            // SetInitialData must match the enum order.
            mCfg.DigitalTriggerSettings.TriggerPin = (VDigiTriggerPin)mCbxTriggerPin.SelectedIndex;
            mCfg.AnalogTriggerSettings.TriggerType = (VTriggerType)mCbxTriggerType.SelectedIndex;
            // The level is stored in thousandths of the shown value; for example 2.5 becomes 2500.
            mCfg.AnalogTriggerSettings.TriggerLevel = (uint)(mNumTriggerLevel.Value * 1000m);
        }

        // Sets model specific data into the UI
        public void SetInitialData()
        {
            // Clearing first keeps repeated refreshes from adding duplicate items; DigiIOPins must
            // hold at least four pins.
            mCbxTriggerPin.Items.Clear();
            mCbxTriggerPin.Items.Add(mCfg.DigiIOPins[0].Name);
            mCbxTriggerPin.Items.Add(mCfg.DigiIOPins[1].Name);
            mCbxTriggerPin.Items.Add(mCfg.DigiIOPins[2].Name);
            mCbxTriggerPin.Items.Add(mCfg.DigiIOPins[3].Name);

            mCbxTriggerType.Items.Clear();
            mCbxTriggerType.Items.Add(Properties.LocalStrings.TriggerType0);
            mCbxTriggerType.Items.Add(Properties.LocalStrings.TriggerType1);
            mCbxTriggerType.Items.Add(Properties.LocalStrings.TriggerType2);

            // NumericUpDown.Value throws if the stored time is outside 1..20000.
            mNumUpdateTime.Value = mCfg.CyclicSettings.UpdateTimeMs;
            mCbxTriggerPin.SelectedIndex = (Int32)mCfg.DigitalTriggerSettings.TriggerPin;
            mCbxTriggerType.SelectedIndex = (Int32)mCfg.AnalogTriggerSettings.TriggerType;
            // This reverses ApplyChanges: a stored 2500 is shown as 2.5.
            mNumTriggerLevel.Value = (Decimal)((double)mCfg.AnalogTriggerSettings.TriggerLevel / 1000);

            // Each change of a button fires OnMRadEnableCyclicCheckedChanged, which copies all
            // three button states back into the Active flags.
            mRadEnableCyclic.Checked = mCfg.CyclicSettings.Active;
            mRadEnableDigital.Checked = mCfg.DigitalTriggerSettings.Active;
            mRadEnableAnalog.Checked = mCfg.AnalogTriggerSettings.Active;

            // Forcing cyclic here also clears the trigger Active flags through the handler.
            if (mCfg.ConfigType == ConfigType.Standard)
            {
                // No triggering with standard ident sets
                mRadEnableCyclic.Checked = true;

                // Hide unnecessary ui elements
                mRadEnableAnalog.Visible = false;
                mRadEnableDigital.Visible = false;
                label1.Visible = false;
                label2.Visible = false;
                label3.Visible = false;
                label9.Visible = false;
                mCbxTriggerPin.Visible = false;
                mCbxTriggerType.Visible = false;
                mNumTriggerLevel.Visible = false;
            }

        }
        #endregion

        // Enables/disables ui elements associated with the selected radio button option
        private void OnMRadEnableCyclicCheckedChanged(object sender, EventArgs e)
        {
            // The handler reads all three buttons rather than the sender, so it gives the same
            // result whichever button raised the event.
            mCfg.AnalogTriggerSettings.Active = mRadEnableAnalog.Checked;
            mCfg.DigitalTriggerSettings.Active = mRadEnableDigital.Checked;
            mCfg.CyclicSettings.Active = mRadEnableCyclic.Checked;

            mNumTriggerLevel.Enabled = mRadEnableAnalog.Checked;
            mCbxTriggerType.Enabled = mRadEnableAnalog.Checked;

            mCbxTriggerPin.Enabled = mRadEnableDigital.Checked;

            mNumUpdateTime.Enabled = mRadEnableCyclic.Checked;

            // Labels of inactive modes are greyed to match their disabled inputs.
            label8.ForeColor = mRadEnableCyclic.Checked ? Color.Black : Color.Gray;
            label7.ForeColor = mRadEnableCyclic.Checked ? Color.Black : Color.Gray;

            label1.ForeColor = mRadEnableDigital.Checked ? Color.Black : Color.Gray;

            label2.ForeColor = mRadEnableAnalog.Checked ? Color.Black : Color.Gray;
            label3.ForeColor = mRadEnableAnalog.Checked ? Color.Black : Color.Gray;
            label9.ForeColor = mRadEnableAnalog.Checked ? Color.Black : Color.Gray;
        }
    }
}
