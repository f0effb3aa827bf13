/*
 * Lists the signals of GUIManager's current entry, one row each, and turns an edited raw or
 * physical value into new data bytes. InvalidateData first recomputes the signal values from the
 * raw bytes, using the frame description from the channel data, and then rebuilds every row. An
 * edit sets the signal's value. WriteSignalsToDataBytes then packs all signals into bytes through
 * DBUtil and reads the signals back from those bytes. A posted refresh redraws the grid and
 * notifies GUIManager that the bytes changed. mIsDataLoading keeps the rebuild from counting as an
 * edit.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Vector.COMdbLib;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    /// Shows and edits the signal values of the current symbolic entry, one row per signal; an edited
    /// value is written into the data bytes, so bytes and signals stay in step.
    /// </summary>
    class SignalDataGrid : System.Windows.Forms.DataGridView
    {
        #region Public Methods

        public void Initialize(GUIManager guiManagerInstance)
        {
            if (guiManagerInstance == null) throw new ArgumentNullException("GUIManager cannot be null");
            // ColSignalDataCount is the number of designer columns the code indexes into.
            if (Columns.Count < (int)ColSignalData.ColSignalDataCount) throw new ApplicationException("Not all required columns defined in signal data view");

            mGUIManager = guiManagerInstance;
            // Rows are created only by InvalidateData.
            Rows.Clear();
        }

        /// <summary>
        /// Shows the signals of the current entry.
        /// </summary>
        public void InvalidateData()
        {
            StressEntryData entryData = mGUIManager.EntryData;
            // Tag records which entry the rows belong to, and the edit handler writes to that
            // entry.
            this.Tag = entryData;
            mIsDataLoading = true;
            // All rows are rebuilt, so each row's Tag always points at a signal of the entry in
            // Tag.
            Rows.Clear();
            if (entryData != null)
            {
                // the bytes may have been edited in the raw data view
                ChannelData chanData = entryData.GetChannelData();
                // Without channel data, a null frame description is passed on.
                entryData.Frame.UpdateSignalValuesFromRawDataBytes((chanData != null) ? chanData.GetFrameInfo(entryData.Frame.Id) : null);
                foreach (SignalData signal in entryData.Frame.Signals)
                {
                    int rowIndex = Rows.Add();
                    DataGridViewRow row = Rows[rowIndex];
                    // The row's Tag carries the SignalData itself, so an edit reaches the signal
                    // without a lookup.
                    row.Tag = signal;
                    row.Cells[(int)ColSignalData.Name].Value = signal.Name;
                    row.Cells[(int)ColSignalData.RawValue].Value = mGUIManager.AppData.GetHexDecLongNumberAsText(signal.RawValue);
                    // Uses the same number format that OnCellValueChanged parses with, so the
                    // shown text reads back unchanged whatever the user's culture.
                    row.Cells[(int)ColSignalData.PhysValue].Value = signal.PhysicalValue.ToString(StressIG.kNumFormatEn_Us);
                    row.Cells[(int)ColSignalData.Offset].Value = signal.Offset.ToString();
                    row.Cells[(int)ColSignalData.Length].Value = signal.Length.ToString();
                    row.Cells[(int)ColSignalData.Info].Value = "";
                    // Only the raw and physical value cells stay editable; the other cells are
                    // read-only and shaded.
                    foreach (int col in new int[] { (int)ColSignalData.Name, (int)ColSignalData.Offset, (int)ColSignalData.Length, (int)ColSignalData.Info })
                    {
                        row.Cells[col].ReadOnly = true;
                        row.Cells[col].Style.BackColor = StressIG.kBckColorReadOnly;
                    }
                }
            }
            mIsDataLoading = false;
            this.Invalidate();
        }

        #endregion // Public Methods

        #region Private Methods

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            // Skips writes made during InvalidateData and header cells.
            if (mIsDataLoading || e.RowIndex < 0)
                return;

            try
            {
                StressEntryData entryData = this.Tag as StressEntryData;
                SignalData signal = Rows[e.RowIndex].Tag as SignalData;
                if (entryData == null || signal == null)
                    throw new ApplicationException("Inconsistent state. Signal Data Grid has invalid data connection");

                object value = Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                string text = (value != null) ? value.ToString() : "";
                if (e.ColumnIndex == (int)ColSignalData.RawValue)
                {
                    // UInt64.MaxValue counts as a failed parse; the signal keeps its old value,
                    // and the refresh puts that value back in the cell.
                    UInt64 raw = mGUIManager.AppData.GetHexDecLongNumberFromText(text);
                    if (raw != UInt64.MaxValue)
                        signal.RawValue = raw;
                }
                else if (e.ColumnIndex == (int)ColSignalData.PhysValue)
                {
                    double phys;
                    // Text that does not parse leaves the physical value unchanged.
                    if (double.TryParse(text, NumberStyles.Float, StressIG.kNumFormatEn_Us, out phys))
                        signal.PhysicalValue = phys;
                }
                // Runs even after a failed parse and rebuilds the bytes and signals from the
                // current values.
                WriteSignalsToDataBytes(entryData);
                // Posted because InvalidateData clears Rows while this row's value-changed event
                // is still running; without a window handle, BeginInvoke cannot be used, so the
                // refresh runs directly.
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(RefreshAfterEdit));
                else
                    RefreshAfterEdit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        // Writes the signal values into the entry's data bytes and reads them back from there.
        void WriteSignalsToDataBytes(StressEntryData entryData)
        {
            // Without channel data, or without a frame description for this ID, nothing is
            // written, but the refresh still runs.
            ChannelData chanData = entryData.GetChannelData();
            ILINFrame linFrame = (chanData != null) ? chanData.GetFrameInfo(entryData.Frame.Id) : null;
            if (linFrame == null)
                return;

            LINDatafieldContainer container = new LINDatafieldContainer(entryData.Frame);
            // DBUtil fills the container's data field from the signal values according to the
            // frame description.
            DBUtil.FillDatafieldFromSignalValues(linFrame, container);
            for (int i = 0; i < container.Datafiled.Count; i++)
            {
                // Each packed byte is copied into the raw settings at the same index.
                entryData.Frame.RawSettings.ModifyDatabyteValue(i, container.Datafiled[i]);
            }
            // The signals are recomputed from the stored bytes, so the grid shows what the bytes
            // now hold.
            entryData.Frame.UpdateSignalValuesFromRawDataBytes(linFrame);
        }

        void RefreshAfterEdit()
        {
            InvalidateData();
            // OnDatabyteModified runs after the grid is redrawn.
            mGUIManager.OnDatabyteModified();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && mGUIManager != null)
                mGUIManager.OnUnhandledKeyDown(this, e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled && mGUIManager != null)
                mGUIManager.OnUnhandledKeyUp(this, e);
        }

        #endregion // Private Methods

        #region Members

        GUIManager mGUIManager;
        /// <summary>
        /// True while InvalidateData fills cells, so those writes are not handled as edits.
        /// </summary>
        bool mIsDataLoading;

        #endregion // Members
    }
}
