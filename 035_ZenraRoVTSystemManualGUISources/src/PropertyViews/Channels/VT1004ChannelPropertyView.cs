/*
 * Builds the sidebar rows for one VT1004 channel and links them to the VT system. The constructor
 * fills the general, voltage, PWM and load groups. Optional rows are added only when HasProperty
 * finds the matching property, or, for impedance mode, when the hardware variant is above zero;
 * otherwise their fields stay null. HandleSpecificActions receives the edited row, finds it by
 * reference and sends its value to VTSInterface or to a system variable.
 * UpdateSpecificChannelState refills the rows from the typed channel state and from system
 * variables named "VTS::" + Name + "::" + property.
 */
using System.Collections.Generic;
using System.Linq;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using MGUIListViewItemLabel = ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListViewItemLabel;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    /// <summary>
    ///     Property view for VT1004 channels.
    /// </summary>
    internal class VT1004ChannelPropertyView : UserValuePropertyView
    {
        /// <summary>
        /// Expandable array of 10 voltage labels, created only when the channel has "Avg128us". Its
        /// values are fetched only while it is expanded.
        /// </summary>
        private readonly MGUIListViewItemArray mArrayAvg128Us;
        /// <summary>
        /// Expandable array of 20 labels, created only when the channel has "Bits". It is filled
        /// from a bool array while expanded.
        /// </summary>
        private readonly MGUIListViewItemArray mArrayBits;
        /// <summary>
        /// Null when config.HardwareVariant is 0 or less. A null field cannot equal a non-null row,
        /// so its branch in HandleSpecificActions is never taken.
        /// </summary>
        private readonly MGUIListViewItemComboBox mCbxImpedanceMode;
        private readonly MGUIListViewItemComboBox mCbxLoadMode;
        private readonly MGUIListViewItemComboBox mCbxMeasMode;
        /// <summary>
        /// Each label from here to mLblRms stays null unless HasProperty reports the property it
        /// displays.
        /// </summary>
        private readonly MGUIListViewItemLabel mLblAvg;
        private readonly MGUIListViewItemLabel mLblCur;
        private readonly MGUIListViewItemLabel mLblCurBit;
        private readonly MGUIListViewItemLabel mLblCurrent;
        private readonly MGUIListViewItemLabel mLblDutyCycle;
        private readonly MGUIListViewItemLabel mLblFreq;
        private readonly MGUIListViewItemLabel mLblHighVoltage;
        private readonly MGUIListViewItemLabel mLblLowVoltage;
        private readonly MGUIListViewItemLabel mLblMax;
        private readonly MGUIListViewItemLabel mLblMin;
        private readonly MGUIListViewItemLabel mLblNumHigh;
        private readonly MGUIListViewItemLabel mLblNumLow;
        private readonly MGUIListViewItemLabel mLblRms;
        private readonly MGUIListViewItemLinkLabel mLlResetMinMax;
        /// <summary>
        /// The five text boxes are always created, whatever properties the channel has.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxCurrent;
        private readonly MGUIListViewItemTextBox mTbxMeasDur;
        private readonly MGUIListViewItemTextBox mTbxResistance;
        private readonly MGUIListViewItemTextBox mTbxThreshold;
        private readonly MGUIListViewItemTextBox mTbxTimeout;

        /// <summary>
        ///     Constructor, creating a property view containing different elements.
        /// </summary>
        /// <param name="config">The <see cref="PropertyViewConfig"/> of the channel.</param>
        public VT1004ChannelPropertyView(PropertyViewConfig config)
            : base(config, 0, false)
        {
            // Both groups are created before any item, so general items and optional voltage items
            // can be added in turn. The PWM and load groups are added later, each just before its
            // own items.
            var generalGroup = config.ListviewController.AddGroup(SidebarStrings.GroupGeneral);
            var voltageGroup = config.ListviewController.AddGroup(SidebarStrings.GroupVoltage);
            mCbxMeasMode = new MGUIListViewItemComboBox(SidebarStrings.MeasMode,
                new[] { SidebarStrings.MeasMode_a, SidebarStrings.MeasMode_b, SidebarStrings.MeasMode_c, SidebarStrings.MeasMode_d });
            config.ListviewController.AddItem(mCbxMeasMode, generalGroup);
            // Only hardware variants above zero get the impedance mode row. Variant 0 leaves the
            // field null and the row absent.
            if (config.HardwareVariant > 0)
            {
                mCbxImpedanceMode = new MGUIListViewItemComboBox(SidebarStrings.ImpedanceMode,
                    new[] { SidebarStrings.ImpedanceMode_a, SidebarStrings.ImpedanceMode_b });
                config.ListviewController.AddItem(mCbxImpedanceMode, generalGroup);
            }
            mLlResetMinMax = new MGUIListViewItemLinkLabel(SidebarStrings.ResetMinMax, SidebarStrings.Execute, false);
            config.ListviewController.AddItem(mLlResetMinMax, generalGroup);
            // Each optional voltage row follows the same pattern: when HasProperty is false,
            // neither the item nor the field is created.
            if (HasProperty("Avg"))
            {
                mLblAvg = new MGUIListViewItemLabel(SidebarStrings.Avg, "V", 3);
                config.ListviewController.AddItem(mLblAvg, voltageGroup);
            }
            if (HasProperty("Cur"))
            {
                mLblCur = new MGUIListViewItemLabel(SidebarStrings.Cur, "V", 3);
                config.ListviewController.AddItem(mLblCur, voltageGroup);
            }
            if (HasProperty("CurBit"))
            {
                mLblCurBit = new MGUIListViewItemLabel(SidebarStrings.CurBit, "", 0);
                config.ListviewController.AddItem(mLblCurBit, voltageGroup);
            }
            if (HasProperty("Bits"))
            {
                var arrayBitItems = new List<MGUIListViewItem>();
                // Builds 20 entries labelled with a two-space prefix, for example i = 3 gives "  "
                // + Bits + " [3]". They have no unit and 0 as the third label argument.
                for (int i = 0; i < 20; i++)
                {
                    arrayBitItems.Add(new MGUIListViewItemLabel("  " + SidebarStrings.Bits + " [" + i + "]", "", 0));
                }
                mArrayBits = new MGUIListViewItemArray(SidebarStrings.Bits, arrayBitItems);
                config.ListviewController.AddItem(mArrayBits, voltageGroup);
            }
            if (HasProperty("RMS"))
            {
                mLblRms = new MGUIListViewItemLabel(SidebarStrings.RMS, "V", 3);
                config.ListviewController.AddItem(mLblRms, voltageGroup);
            }
            if (HasProperty("Min"))
            {
                mLblMin = new MGUIListViewItemLabel(SidebarStrings.Min, "V", 3);
                config.ListviewController.AddItem(mLblMin, voltageGroup);
            }
            if (HasProperty("Max"))
            {
                mLblMax = new MGUIListViewItemLabel(SidebarStrings.Max, "V", 3);
                config.ListviewController.AddItem(mLblMax, voltageGroup);
            }
            if (HasProperty("Avg128us"))
            {
                var arrayAvgItems = new List<MGUIListViewItem>();
                // Builds 10 entries named like the Bits entries, with unit "V" and 3 as the third
                // argument, for example "  " + Avg128us + " [9]" for the last one.
                for (int i = 0; i < 10; i++)
                {
                    arrayAvgItems.Add(new MGUIListViewItemLabel("  " + SidebarStrings.Avg128us + " [" + i + "]", "V", 3));
                }
                mArrayAvg128Us = new MGUIListViewItemArray(SidebarStrings.Avg128us, arrayAvgItems);
                config.ListviewController.AddItem(mArrayAvg128Us, voltageGroup);
            }
            var pwmGroup = config.ListviewController.AddGroup(SidebarStrings.GroupPWM);
            // Measurement duration and threshold are always editable, while the PWM result labels
            // below depend on the channel's properties.
            mTbxMeasDur = new MGUIListViewItemTextBox(SidebarStrings.MeasDur, "s", false);
            config.ListviewController.AddItem(mTbxMeasDur, pwmGroup);
            mTbxThreshold = new MGUIListViewItemTextBox(SidebarStrings.Threshold, "V", false);
            config.ListviewController.AddItem(mTbxThreshold, pwmGroup);
            if (HasProperty("PWMFreq"))
            {
                mLblFreq = new MGUIListViewItemLabel(SidebarStrings.PWMFreq, "Hz", 2);
                config.ListviewController.AddItem(mLblFreq, pwmGroup);
            }
            if (HasProperty("PWMDC"))
            {
                mLblDutyCycle = new MGUIListViewItemLabel(SidebarStrings.PWMDC, "%", 2);
                config.ListviewController.AddItem(mLblDutyCycle, pwmGroup);
            }
            if (HasProperty("PWMHigh"))
            {
                mLblHighVoltage = new MGUIListViewItemLabel(SidebarStrings.PWMHigh, "V", 3);
                config.ListviewController.AddItem(mLblHighVoltage, pwmGroup);
            }
            if (HasProperty("PWMLow"))
            {
                mLblLowVoltage = new MGUIListViewItemLabel(SidebarStrings.PWMLow, "V", 3);
                config.ListviewController.AddItem(mLblLowVoltage, pwmGroup);
            }
            if (HasProperty("NumHigh"))
            {
                mLblNumHigh = new MGUIListViewItemLabel(SidebarStrings.NumHigh, "", 0);
                config.ListviewController.AddItem(mLblNumHigh, pwmGroup);
            }
            if (HasProperty("NumLow"))
            {
                mLblNumLow = new MGUIListViewItemLabel(SidebarStrings.NumLow, "", 0);
                config.ListviewController.AddItem(mLblNumLow, pwmGroup);
            }
            var loadGroup = config.ListviewController.AddGroup(SidebarStrings.GroupLoad);
            mCbxLoadMode = new MGUIListViewItemComboBox(SidebarStrings.LoadMode,
                new[] { SidebarStrings.LoadMode_a, SidebarStrings.LoadMode_b, SidebarStrings.LoadMode_c });
            config.ListviewController.AddItem(mCbxLoadMode, loadGroup);
            mTbxTimeout = new MGUIListViewItemTextBox(SidebarStrings.Timeout, "s", false);
            config.ListviewController.AddItem(mTbxTimeout, loadGroup);
            // Current and resistance are written through TryToSetSysvarValue instead of a
            // VTSInterface setter. They are read back from the same system variable names in
            // UpdateSpecificChannelState.
            mTbxCurrent = new MGUIListViewItemTextBox(SidebarStrings.SetCurrent, "A", false);
            config.ListviewController.AddItem(mTbxCurrent, loadGroup);
            mTbxResistance = new MGUIListViewItemTextBox(SidebarStrings.SetResistance, "Ω", false);
            config.ListviewController.AddItem(mTbxResistance, loadGroup);
            if (HasProperty("Current"))
            {
                mLblCurrent = new MGUIListViewItemLabel(SidebarStrings.ActualCurrent, "A", 3);
                config.ListviewController.AddItem(mLblCurrent, loadGroup);
            }
        }

        /// <summary>
        /// Called with the row the user changed. Each branch compares by reference, so only the
        /// branch for that exact item object runs. Numeric entries are checked with
        /// CheckIfValueIsInRange before anything is sent. When a VTSInterface call returns anything
        /// other than ErrorCode.NoError, LvController.SetError marks the control with a matching
        /// message. The target path is always "VTS::" + Name.
        /// </summary>
        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mCbxMeasMode)
            {
                // The selected combo value is passed on as is, with no range check.
                VTSInterface.SetMeasurementMode("VTS::" + Name, ((MGUIComboBox)mCbxMeasMode.Control).Value);
            }
            if (lvi == mCbxImpedanceMode)
            {
                VTSInterface.SetImpedanceMode("VTS::" + Name, ((MGUIComboBox)mCbxImpedanceMode.Control).Value);
            }
            if (lvi == mLlResetMinMax)
            {
                // Any result other than NoError marks the link label with the reset error message.
                if (VTSInterface.ResetMinMax("VTS::" + Name) != ErrorCode.NoError)
                {
                    LvController.SetError(lvi.Control, ErrorMessages.ResetMinMax);
                }
            }
            if (lvi == mTbxMeasDur)
            {
                // Only values from 0.01 to 107 reach SetPWMMeasurementDuration. For example, 0.005
                // fails the check and nothing is sent.
                if (CheckIfValueIsInRange(lvi, 0.01, 107))
                {
                    if (VTSInterface.SetPWMMeasurementDuration("VTS::" + Name, ((MGUITextBox)mTbxMeasDur.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.MeasurementDuration);
                    }
                }
            }
            if (lvi == mTbxThreshold)
            {
                // The threshold must lie between -32 and 32 before SetPWMThreshold is called.
                if (CheckIfValueIsInRange(lvi, -32, 32))
                {
                    if (VTSInterface.SetPWMThreshold("VTS::" + Name, ((MGUITextBox)mTbxThreshold.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.PwmThreshold);
                    }
                }
            }
            if (lvi == mCbxLoadMode)
            {
                VTSInterface.SetLoadMode("VTS::" + Name, ((MGUIComboBox)mCbxLoadMode.Control).Value);
            }
            if (lvi == mTbxTimeout)
            {
                // The bounds are 1 to 255, and 0.0 is passed as an extra listed value. For
                // example, 300 fails the check and SetLoadControlTimeout is not called.
                if (CheckIfValueIsInRange(lvi, 1, 255, new[] { 0.0 }))
                {
                    if (VTSInterface.SetLoadControlTimeout("VTS::" + Name, ((MGUITextBox)mTbxTimeout.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.LoadControlTimeout);
                    }
                }
            }
            if (lvi == mTbxCurrent)
            {
                // Range 0.1 to 10 for the "IntLoadCurrent" system variable.
                TryToSetSysvarValue(lvi, "IntLoadCurrent", 0.1, 10);
            }
            if (lvi == mTbxResistance)
            {
                // Range 1.5 to 1000 for the "IntLoadResistor" system variable.
                TryToSetSysvarValue(lvi, "IntLoadResistor", 1.5, 1000);
            }
        }

        /// <summary>
        ///     Resets all custom property views.
        /// </summary>
        public override void Reset() { }

        /// <summary>
        ///     Updates the channel state and updates the displayed entries.
        /// </summary>
        /// <param name="channelState">Channel state from VTS.</param>
        protected override void UpdateSpecificChannelState(IChannelState channelState)
        {
            // The `as` cast gives null both for a null state and for a state of another channel
            // type, so neither case updates anything.
            if (((channelState as IVT1004ChannelState) == null))
            {
                return;
            }
            var state = channelState as IVT1004ChannelState;

            // Modes, the PWM duration and threshold, the load mode and the timeout come from the
            // typed state. Every measured value is read from a system variable, for example Name
            // "Ch1" reads "VTS::Ch1::Avg".
            SetControlValue(mCbxMeasMode, state.MeasurementMode);
            // mCbxImpedanceMode and the optional labels may be null here, and they are passed to
            // SetControlValue unchanged.
            SetControlValue(mCbxImpedanceMode, state.ImpedanceMode);
            SetControlValue(mLblCur, SVProvider.GetSVValueDouble("VTS::" + Name + "::Cur"));
            SetControlValue(mLblCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::Current"));
            // CurBit is the only value read as an integer. NumHigh and NumLow are read as doubles.
            SetControlValue(mLblCurBit, SVProvider.GetSVValueInteger("VTS::" + Name + "::CurBit"));
            SetControlValue(mLblAvg, SVProvider.GetSVValueDouble("VTS::" + Name + "::Avg"));
            SetControlValue(mLblRms, SVProvider.GetSVValueDouble("VTS::" + Name + "::RMS"));
            SetControlValue(mLblMin, SVProvider.GetSVValueDouble("VTS::" + Name + "::Min"));
            SetControlValue(mLblMax, SVProvider.GetSVValueDouble("VTS::" + Name + "::Max"));
            SetControlValue(mTbxMeasDur, state.PWMMeasurementDuration);
            SetControlValue(mTbxThreshold, state.PWMThreshold);
            SetControlValue(mLblFreq, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMFreq"));
            SetControlValue(mLblDutyCycle, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMDC"));
            SetControlValue(mLblHighVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMHigh"));
            SetControlValue(mLblLowVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMLow"));
            SetControlValue(mLblNumHigh, SVProvider.GetSVValueDouble("VTS::" + Name + "::NumHigh"));
            SetControlValue(mLblNumLow, SVProvider.GetSVValueDouble("VTS::" + Name + "::NumLow"));
            SetControlValue(mCbxLoadMode, state.LoadMode);
            SetControlValue(mTbxTimeout, state.LoadControlTimeout);
            SetControlValue(mTbxCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::IntLoadCurrent"));
            SetControlValue(mTbxResistance, SVProvider.GetSVValueDouble("VTS::" + Name + "::IntLoadResistor"));
            // The null check covers channels without "Avg128us". The IsExpanded check skips
            // reading the array while it is collapsed.
            if (mArrayAvg128Us != null && mArrayAvg128Us.IsExpanded)
            {
                mArrayAvg128Us.SetValues(SVProvider.GetSVValueDoubleArray("VTS::" + Name + "::Avg128us"));
            }
            if (mArrayBits != null && mArrayBits.IsExpanded)
            {
                // Bits are read as a bool array, unlike the double array above.
                mArrayBits.SetValues(SVProvider.GetSVValueBoolArray("VTS::" + Name + "::Bits"));
            }
        }
    }
}
