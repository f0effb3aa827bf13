/*
 * Builds the sidebar view for one channel of a VT7820 application board. The constructor creates
 * eight list groups, fills them with text boxes, check boxes, combo boxes and one status label,
 * and keeps each item in a readonly field. When HandleSpecificActions receives one of those items,
 * it matches it by reference, range-checks its value and writes it to a named system variable
 * resolved through GetFullSysvarPath. UpdateSpecificChannelState goes the other way and reads the
 * same variables back into the controls. A valid start angle also fires a short true-then-false
 * pulse on a separate variable through ToggleSysvarValue.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.ApplicationBoards.VT7820
{
    internal class AppBoardPropertyViewVT7820Channel : UserValuePropertyView
    {
        /// <summary>
        /// These items are created only in the constructor, and HandleSpecificActions identifies
        /// them by reference equality. Apart from the output type combo box, which writes two
        /// variables, each item maps to one system variable.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxNumTeeth;
        private readonly MGUIListViewItemTextBox mTbxRemoveToothIndex;
        private readonly MGUIListViewItemTextBox mTbxDownloadAddress;
        private readonly MGUIListViewItemTextBox mTbxDownloadData;
        private readonly MGUIListViewItemCheckBox mChxDownloadEnable;
        private readonly MGUIListViewItemTextBox mTbxDownloadUpdate;
        /// <summary>
        /// Display only. No branch in HandleSpecificActions handles it, and
        /// UpdateSpecificChannelState fills it from DownloadUpdateAck, the one variable read here
        /// that this view never writes.
        /// </summary>
        private readonly MGUIListViewItemLabel mLblDownloadUpdateStatus;
        private readonly MGUIListViewItemTextBox mTbxRotationFreq;
        private readonly MGUIListViewItemCheckBox mChxOutputActive;
        private readonly MGUIListViewItemComboBox mCbxOutputType;
        private readonly MGUIListViewItemTextBox mTbxCurHigh;
        private readonly MGUIListViewItemTextBox mTbxCurMiddle;
        private readonly MGUIListViewItemTextBox mTbxCurLow;
        private readonly MGUIListViewItemTextBox mTbxCurSlewRate;
        private readonly MGUIListViewItemTextBox mTbxVoltageHigh;
        private readonly MGUIListViewItemTextBox mTbxVoltageMiddle;
        private readonly MGUIListViewItemTextBox mTbxVoltageLow;
        private readonly MGUIListViewItemTextBox mTbxVoltageSlewRate;
        private readonly MGUIListViewItemComboBox mCbxSensorSelect;
        private readonly MGUIListViewItemTextBox mTbxTPulse;
        private readonly MGUIListViewItemTextBox mTbxSensorData;
        private readonly MGUIListViewItemTextBox mTbxStartAngle;

        /// <summary>
        /// All eight groups are created first. Each item is then built and added to its group
        /// straight away, so within a group the items are added in the order shown.
        /// </summary>
        public AppBoardPropertyViewVT7820Channel(PropertyViewConfig config)
            : base(config, 0, true)
        {
            var teethGroup = config.ListviewController.AddGroup(SidebarStrings.VT7820GroupTeeth);
            var downloadGroup = config.ListviewController.AddGroup(SidebarStrings.VT7820GroupDownload);
            var outputSignalGroup = config.ListviewController.AddGroup(SidebarStrings.VT7820GroupOutputSignal);
            var outputTypeGroup = config.ListviewController.AddGroup(SidebarStrings.VT7820GroupOutputType);
            var currentGroup = config.ListviewController.AddGroup(SidebarStrings.VT7820GroupCurrent);
            var voltageGroup = config.ListviewController.AddGroup(SidebarStrings.VT7820GroupVoltage);
            var sensorGroup = config.ListviewController.AddGroup(SidebarStrings.VT7820GroupSensor);
            var agleGroup = config.ListviewController.AddGroup(SidebarStrings.VT7820GroupAngle);

            // teeth
            mTbxNumTeeth = new MGUIListViewItemTextBox(SidebarStrings.VT7820NumOfTeeth, SidebarStrings.VT7820Teeth, true);
            config.ListviewController.AddItem(mTbxNumTeeth, teethGroup);

            mTbxRemoveToothIndex = new MGUIListViewItemTextBox(SidebarStrings.VT7820RemoveToothIndex, "", true);
            config.ListviewController.AddItem(mTbxRemoveToothIndex, teethGroup);

            // download
            mTbxDownloadAddress = new MGUIListViewItemTextBox(SidebarStrings.VT7820DownloadAddress, "°", false);
            config.ListviewController.AddItem(mTbxDownloadAddress, downloadGroup);

            mTbxDownloadData = new MGUIListViewItemTextBox(SidebarStrings.VT7820DownloadData, "", true);
            config.ListviewController.AddItem(mTbxDownloadData, downloadGroup);

            mChxDownloadEnable = new MGUIListViewItemCheckBox(SidebarStrings.VT7820DownloadEnable);
            config.ListviewController.AddItem(mChxDownloadEnable, downloadGroup);

            mTbxDownloadUpdate = new MGUIListViewItemTextBox(SidebarStrings.VT7820DownloadUpdate, "", true);
            config.ListviewController.AddItem(mTbxDownloadUpdate, downloadGroup);

            mLblDownloadUpdateStatus = new MGUIListViewItemLabel(SidebarStrings.VT7820DownloadUpdateStatus, "");
            config.ListviewController.AddItem(mLblDownloadUpdateStatus, downloadGroup);

            // output signal
            mTbxRotationFreq = new MGUIListViewItemTextBox(SidebarStrings.VT7820RotationFreq, "rps", false);
            config.ListviewController.AddItem(mTbxRotationFreq, outputSignalGroup);

            mChxOutputActive = new MGUIListViewItemCheckBox(SidebarStrings.VT7820OutputActive);
            config.ListviewController.AddItem(mChxOutputActive, outputSignalGroup);

            // The order of these entries matters. HandleSpecificActions treats SelectedIndex 1 as
            // true, so selecting the second entry sets both OutputType and RelaySwitch.
            String[] values1 =
            {
                SidebarStrings.VT7820OutputType_a,
                SidebarStrings.VT7820OutputType_b,
            };
            mCbxOutputType = new MGUIListViewItemComboBox(SidebarStrings.VT7820OutputType, values1);
            config.ListviewController.AddItem(mCbxOutputType, outputTypeGroup);

            mTbxCurHigh = new MGUIListViewItemTextBox(SidebarStrings.VT7820CurHigh, "A", false);
            config.ListviewController.AddItem(mTbxCurHigh, currentGroup);

            mTbxCurMiddle = new MGUIListViewItemTextBox(SidebarStrings.VT7820CurMiddle, "A", false);
            config.ListviewController.AddItem(mTbxCurMiddle, currentGroup);

            mTbxCurLow = new MGUIListViewItemTextBox(SidebarStrings.VT7820CurLow, "A", false);
            config.ListviewController.AddItem(mTbxCurLow, currentGroup);

            mTbxCurSlewRate = new MGUIListViewItemTextBox(SidebarStrings.VT7820CurSlewRate, "A/µs", false);
            config.ListviewController.AddItem(mTbxCurSlewRate, currentGroup);

            mTbxVoltageHigh = new MGUIListViewItemTextBox(SidebarStrings.VT7820VoltageHigh, "V", false);
            config.ListviewController.AddItem(mTbxVoltageHigh, voltageGroup);

            mTbxVoltageMiddle = new MGUIListViewItemTextBox(SidebarStrings.VT7820VoltageMiddle, "V", false);
            config.ListviewController.AddItem(mTbxVoltageMiddle, voltageGroup);

            mTbxVoltageLow = new MGUIListViewItemTextBox(SidebarStrings.VT7820VoltageLow, "V", false);
            config.ListviewController.AddItem(mTbxVoltageLow, voltageGroup);

            mTbxVoltageSlewRate = new MGUIListViewItemTextBox(SidebarStrings.VT7820VoltageSlewRate, "V/µs", false);
            config.ListviewController.AddItem(mTbxVoltageSlewRate, voltageGroup);

            // The selected index, 0 to 4, is written unchanged as the SensorSelect integer, so
            // reordering this list changes the value sent.
            String[] values2 =
            {
                SidebarStrings.VT7820SensorSelect_a,
                SidebarStrings.VT7820SensorSelect_b,
                SidebarStrings.VT7820SensorSelect_c,
                SidebarStrings.VT7820SensorSelect_d,
                SidebarStrings.VT7820SensorSelect_e,
            };
            mCbxSensorSelect = new MGUIListViewItemComboBox(SidebarStrings.VT7820SensorSelect, values2);
            config.ListviewController.AddItem(mCbxSensorSelect, sensorGroup);

            mTbxTPulse = new MGUIListViewItemTextBox(SidebarStrings.VT7820TPulse, "µs", true);
            config.ListviewController.AddItem(mTbxTPulse, sensorGroup);

            mTbxSensorData = new MGUIListViewItemTextBox(SidebarStrings.VT7820SensorData, "", true);
            config.ListviewController.AddItem(mTbxSensorData, sensorGroup);

            // angle
            mTbxStartAngle = new MGUIListViewItemTextBox(SidebarStrings.VT7820StartAngle, "°", false);
            config.ListviewController.AddItem(mTbxStartAngle, agleGroup);
        }

        /// <summary>
        /// Each branch compares lvi with one field by reference, so at most one branch acts per
        /// call. Integer fields pass CheckIfValueIsInRange first and are then cast to int, which
        /// truncates: an entry of 12.9 teeth is written as 12. Most double fields go through
        /// TryToSetSysvarValue with their own limits. Check boxes and combo boxes are written
        /// without any range check.
        /// </summary>
        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mTbxNumTeeth && CheckIfValueIsInRange(lvi, 0, 3600))
            {
                SVProvider.SetSVValueInteger(GetFullSysvarPath("NumberOfTeeth"), (int)((MGUITextBox)mTbxNumTeeth.Control).Value);
            }
            if (lvi == mTbxRemoveToothIndex && CheckIfValueIsInRange(lvi, 0, 3600))
            {
                SVProvider.SetSVValueInteger(GetFullSysvarPath("RemoveToothAtIndex"),
                    (int)((MGUITextBox)mTbxRemoveToothIndex.Control).Value);
            }
            // The upper bound of 359.95 keeps the angle below one full turn.
            if (lvi == mTbxDownloadAddress && CheckIfValueIsInRange(lvi, 0, 359.95))
            {
                SVProvider.SetSVValueDouble(GetFullSysvarPath("DownloadAngle"), ((MGUITextBox)mTbxDownloadAddress.Control).Value);
            }
            // Accepts 0 to 1 and turns it into a bool with a 0.5 threshold. For example, 0.7 sets
            // DownloadEdge to true and 0.3 sets it to false.
            if (lvi == mTbxDownloadData && CheckIfValueIsInRange(lvi, 0, 1))
            {
                var value = ((MGUITextBox)mTbxDownloadData.Control).Value > 0.5;
                SVProvider.SetSVValueBool(GetFullSysvarPath("DownloadEdge"), value);
            }
            // The limits -32768 to 32767 are the signed 16-bit range, although the value is
            // written as an int.
            if (lvi == mTbxDownloadUpdate && CheckIfValueIsInRange(lvi, -32768, 32767))
            {
                SVProvider.SetSVValueInteger(GetFullSysvarPath("DownloadUpdate"), (int)((MGUITextBox)mTbxDownloadUpdate.Control).Value);
            }
            if (lvi == mChxDownloadEnable)
            {
                SVProvider.SetSVValueBool(GetFullSysvarPath("DownloadTrigger"), ((MGUICheckBox)mChxDownloadEnable.Control).Checked);
            }

            // Rotation frequency is limited to 0 through 300, in rps.
            if (lvi == mTbxRotationFreq)
            {
                TryToSetSysvarValue(lvi, "RotationFreq", 0.0, 300);
            }
            if (lvi == mChxOutputActive)
            {
                SVProvider.SetSVValueBool(GetFullSysvarPath("ActivateOutput"), ((MGUICheckBox)mChxOutputActive.Control).Checked);
            }
            if (lvi == mCbxOutputType)
            {
                // Both variables always receive the same value, which is true only when index 1 is
                // selected.
                SVProvider.SetSVValueBool(GetFullSysvarPath("OutputType"), ((MGUIComboBox)mCbxOutputType.Control).SelectedIndex == 1);
                SVProvider.SetSVValueBool(GetFullSysvarPath("RelaySwitch"), ((MGUIComboBox)mCbxOutputType.Control).SelectedIndex == 1);
            }
            if (lvi == mTbxCurHigh)
            {
                TryToSetSysvarValue(lvi, "HighCurrent", 0.0, 100);
            }
            if (lvi == mTbxCurMiddle)
            {
                TryToSetSysvarValue(lvi, "MiddleCurrent", 0.0, 100);
            }
            if (lvi == mTbxCurLow)
            {
                TryToSetSysvarValue(lvi, "LowCurrent", 0.0, 100);
            }
            // The double.MaxValue upper limit leaves the slew rate with only a lower bound of
            // zero, as for the voltage slew rate below.
            if (lvi == mTbxCurSlewRate)
            {
                TryToSetSysvarValue(lvi, "SlewRateCurrent", 0.0, double.MaxValue);
            }
            if (lvi == mTbxVoltageHigh)
            {
                // Voltages may be negative, from -12 to 12, unlike the currents, which start at 0.
                TryToSetSysvarValue(lvi, "HighVoltage", -12, 12);
            }
            if (lvi == mTbxVoltageMiddle)
            {
                TryToSetSysvarValue(lvi, "MiddleVoltage", -12, 12);
            }
            if (lvi == mTbxVoltageLow)
            {
                TryToSetSysvarValue(lvi, "LowVoltage", -12, 12);
            }
            if (lvi == mTbxVoltageSlewRate)
            {
                TryToSetSysvarValue(lvi, "SlewRateVoltage", 0.0, double.MaxValue);
            }
            if (lvi == mCbxSensorSelect)
            {
                // The selected index goes straight to SensorSelect with no range check.
                SVProvider.SetSVValueInteger(GetFullSysvarPath("SensorSelect"), ((MGUIComboBox)mCbxSensorSelect.Control).SelectedIndex);
            }
            if (lvi == mTbxTPulse)
            {
                // Pulse duration is limited to 0 through 409, in µs.
                TryToSetSysvarValue(lvi, "PulseDuration", 0.0, 409);
            }
            // Sensor data must lie in 0 to 511 before it is cast to int and written.
            if (lvi == mTbxSensorData && CheckIfValueIsInRange(lvi, 0, 511))
            {
                SVProvider.SetSVValueInteger(GetFullSysvarPath("SensorData"), (int)((MGUITextBox)mTbxSensorData.Control).Value);
            }
            // Because of the short-circuit, TryToSetSysvarValue runs only for the start-angle
            // item, and the pulse follows only when it returns true. StartNew runs the toggle off
            // the calling thread, and ToggleSysvarValue sends its writes back through the control.
            if (lvi == mTbxStartAngle && TryToSetSysvarValue(lvi, "StartAngle", 0.0, 360))
            {
                Task.Factory.StartNew(() =>
                {
                    ToggleSysvarValue(mTbxStartAngle.Control, "SetStartAddress");
                });
            }
        }

        /// <summary>
        /// Pulses svName. It queues a write of true on the thread that owns the control, waits 100
        /// ms, and then queues a write of false.
        /// </summary>
        private async void ToggleSysvarValue(Control control, string svName)
        {
            control.BeginInvoke((MethodInvoker)delegate
            {
                SVProvider.SetSVValueBool(GetFullSysvarPath(svName), true);
            });

            // The 100 ms delay sets the pulse width. BeginInvoke does not wait for the write to
            // run, so the actual gap between the two writes also depends on when the UI thread
            // processes them.
            await Task.Delay(100);

            control.BeginInvoke((MethodInvoker)delegate
            {
                SVProvider.SetSVValueBool(GetFullSysvarPath(svName), false);
            });
        }

        /// <summary>
        /// Does nothing unless chState is an IVT7900ChannelState. The state object is only
        /// type-checked, and every value is read from SVProvider under the same variable names that
        /// HandleSpecificActions writes.
        /// </summary>
        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
            if (!(chState is IVT7900ChannelState))
            {
                return;
            }

            SetControlValue(mTbxNumTeeth, SVProvider.GetSVValueInteger(GetFullSysvarPath("NumberOfTeeth")));
            SetControlValue(mTbxRemoveToothIndex, SVProvider.GetSVValueInteger(GetFullSysvarPath("RemoveToothAtIndex")));
            SetControlValue(mTbxRotationFreq, SVProvider.GetSVValueDouble(GetFullSysvarPath("RotationFreq")));
            SetControlValue(mChxOutputActive, SVProvider.GetSVValueBool(GetFullSysvarPath("ActivateOutput")));
            // OutputType is passed as a bool. RelaySwitch is not read back here.
            SetControlValue(mCbxOutputType, SVProvider.GetSVValueBool(GetFullSysvarPath("OutputType")));
            SetControlValue(mTbxCurHigh, SVProvider.GetSVValueDouble(GetFullSysvarPath("HighCurrent")));
            SetControlValue(mTbxCurMiddle, SVProvider.GetSVValueDouble(GetFullSysvarPath("MiddleCurrent")));
            SetControlValue(mTbxCurLow, SVProvider.GetSVValueDouble(GetFullSysvarPath("LowCurrent")));
            SetControlValue(mTbxCurSlewRate, SVProvider.GetSVValueDouble(GetFullSysvarPath("SlewRateCurrent")));
            SetControlValue(mTbxVoltageHigh, SVProvider.GetSVValueDouble(GetFullSysvarPath("HighVoltage")));
            SetControlValue(mTbxVoltageMiddle, SVProvider.GetSVValueDouble(GetFullSysvarPath("MiddleVoltage")));
            SetControlValue(mTbxVoltageLow, SVProvider.GetSVValueDouble(GetFullSysvarPath("LowVoltage")));
            SetControlValue(mTbxVoltageSlewRate, SVProvider.GetSVValueDouble(GetFullSysvarPath("SlewRateVoltage")));
            SetControlValue(mTbxTPulse, SVProvider.GetSVValueDouble(GetFullSysvarPath("PulseDuration")));
            SetControlValue(mTbxSensorData, SVProvider.GetSVValueInteger(GetFullSysvarPath("SensorData")));
            SetControlValue(mCbxSensorSelect, SVProvider.GetSVValueInteger(GetFullSysvarPath("SensorSelect")));
            SetControlValue(mTbxStartAngle, SVProvider.GetSVValueDouble(GetFullSysvarPath("StartAngle")));
            SetControlValue(mTbxDownloadAddress, SVProvider.GetSVValueDouble(GetFullSysvarPath("DownloadAngle")));
            // DownloadEdge is a bool but its box is numeric, so true is shown as 1 and false as 0.
            // Writing a shown value back reproduces the same bool through the 0.5 threshold.
            SetControlValue(mTbxDownloadData, SVProvider.GetSVValueBool(GetFullSysvarPath("DownloadEdge"))
                ? 1
                : 0);
            SetControlValue(mChxDownloadEnable, SVProvider.GetSVValueBool(GetFullSysvarPath("DownloadTrigger")));
            SetControlValue(mTbxDownloadUpdate, SVProvider.GetSVValueInteger(GetFullSysvarPath("DownloadUpdate")));
            // The label receives the integer DownloadUpdateAck, which no control in this view
            // writes.
            SetControlValue(mLblDownloadUpdateStatus, SVProvider.GetSVValueInteger(GetFullSysvarPath("DownloadUpdateAck")));
        }
    }
}
