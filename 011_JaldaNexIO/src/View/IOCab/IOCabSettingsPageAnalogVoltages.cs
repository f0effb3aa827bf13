/*
 * Edits the analog range settings of an IOCab config. On construction or refresh, the two combo
 * boxes take their index from the high-range flags and four labels show the analog pin names.
 * ApplyChanges writes the selections back as those flags.
 */
using System;
using System.Windows.Forms;
using JaldaNex.IO;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.View;
using Vector.Common.Forms;

namespace JaldaNex.IO.View.IOCab
{
    public partial class IOCabSettingsPageAnalogVoltages : UserControl , ISettingsPage
    {
        private IIOCabConfig mCfg;

        public IOCabSettingsPageAnalogVoltages(IIOCabConfig cfg, IConfigObserver observer)
        {
            InitializeComponent();
            mCfg = cfg;
            SetInitialData();
        }

        public Control PageControl
        {
            get 
            {
                return this;
            }
        }

        public IOHelpPages HelpPage
        {
            get { return IOHelpPages.IOCabAnalogSettings; }
        }

        public string TabTitle
        {
            get
            {
                return Properties.LocalStrings.TabTitle_AnalogVoltages;
            }
        }

        public void RefreshUiFromModel()
        {
            SetInitialData();
        }

        public void ApplyChanges()
        {
            // Index 1 is read as high range and index 0 as low, which matches the bool-to-int
            // conversion in SetInitialData.
            mCfg.RangeSettings.HighRangeOnPin0 = mCbxRange1.SelectedIndex == 1;
            mCfg.RangeSettings.HighRangeOnPin1 = mCbxRange2.SelectedIndex == 1;
        }

        private string CleanupPinName(string name, int maxlength)
        {
            // Names longer than maxlength are cut to maxlength - 3 characters plus "...", so the
            // result is exactly maxlength characters long.
            if (name.Length > maxlength)
            {
                name = name.Substring(0, maxlength - 3);
                name += "...";
            }
            return name;
        }

        public void SetInitialData()
        {
            mCbxRange1.SelectedIndex = Convert.ToInt32(mCfg.RangeSettings.HighRangeOnPin0);
            mCbxRange2.SelectedIndex = Convert.ToInt32(mCfg.RangeSettings.HighRangeOnPin1);

            mLblAnalogPin0.Text = CreatePinName(mCfg.AnalogPins[0].Name , 14);
            mLblAnalogPin1.Text = CreatePinName(mCfg.AnalogPins[1].Name, 7);
            mLblAnalogPin2.Text = CreatePinName(mCfg.AnalogPins[2].Name, 15);
            mLblAnalogPin3.Text = CreatePinName(mCfg.AnalogPins[3].Name, 8);
        }

        private string CreatePinName(string name, int index)
        {
            // The second argument is the number printed after the localized pin word, not a list
            // position. Every name is capped at 10 characters, so a 14-character name on pin 14
            // becomes its first 7 characters, then "...", then " (", the pin word and " 14):".
            return CleanupPinName(name, 10) + " (" + Properties.LocalStrings.Pin + " " + index + "):";
        }
     }
}
