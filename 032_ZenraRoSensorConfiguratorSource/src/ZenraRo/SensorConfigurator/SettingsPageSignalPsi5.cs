/*
 * Signals page for PSI5 in the main settings dialog. Selecting a tree entry loads that signal's
 * data, and a message ID edit is passed to MessageIDValueChanged. Offset and length edits write to
 * the assigned signal and tighten each other's maximum so that offset plus length never exceeds
 * 128. These edits mark the document modified even when no signal is assigned.
 */
using System;
using System.Windows.Forms;
using JaldaNex.Sensor.Serializer;


namespace ZenraRo.SensorConfigurator
{
    /// <summary>
    /// Signals page in main settings dialog
    /// </summary>
    public partial class SettingsPageSignalPsi5 : SettingsTabPage
    {
        #region Main
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsPageSignalPsi5()
        {
            InitializeComponent();
        }

        #endregion

        #region Events
        private void mSignalTree_SelectionChanged(object sender, EventArgs e)
        {
            LoadDefinedSignalData(GetSelectedSignal(SignalTree));
        }

        private void MessageID_ValueChanged(object sender, EventArgs e)
        {
            MessageIDValueChanged((uint)mNumSignalMsgID.Value);
        }

        private void LayoutOffset_ValueChanged(object sender, EventArgs e)
        {
            if (AssignedSignal != null)
                SetSignalLayoutOffset(AssignedSignal, (uint)mNumSignalLayoutOffset.Value, (uint)mNumSignalLayoutLength.Value);
            SetDocumentModified(true);
        }

        private void LayoutLength_ValueChanged(object sender, EventArgs e)
        {
            if (AssignedSignal != null)
                SetSignalLayoutLength(AssignedSignal, (uint)mNumSignalLayoutOffset.Value, (uint)mNumSignalLayoutLength.Value);
            SetDocumentModified(true);
        }
        #endregion

        #region Local Methods

        private void SetSignalLayoutLength(SensorSignal signal, uint offset, uint length)
        {
            signal.Length = length;
            // Length caps the offset box at 128 minus length; a length of 16 allows offsets up to
            // 112. SetPower is called only on length changes.
            mNumSignalLayoutOffset.Maximum = 128 - (decimal)length;
            SetPower();
            SetDocumentModified(true);
        }

        private void SetSignalLayoutOffset(SensorSignal signal, uint offset, uint length)
        {
            signal.Offset = offset;
            // Offset caps the length box at 128 minus offset, so an offset of 100 allows lengths
            // up to 28.
            mNumSignalLayoutLength.Maximum = 128 - (decimal)offset;
            SetDocumentModified(true);
        }

        #endregion
    }
}
