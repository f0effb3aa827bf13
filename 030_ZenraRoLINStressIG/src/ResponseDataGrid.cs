/*
 * Shows the response timing of GUIManager's current entry in two rows, bits and milliseconds, and
 * writes edits in the bits row back into the entry's ResponseData. Initialize must run once to add
 * the data and checksum columns and the two rows. InvalidateData then refills the cells whenever
 * the entry changes. An edit is parsed by ResponseData and stored, and a refresh is posted that
 * refills the grid and updates the stress marks in the entries table. mIsDataLoading keeps the
 * grid's own cell writes from being treated as user edits.
 */
using System;
using System.Windows.Forms;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    /// Shows and edits the response timing of the current entry: one row in bits (editable), one in
    /// milliseconds; after the unit and the response length come the response space before D1, the
    /// interbyte spaces before D2..D10 and the space before the checksum.
    /// </summary>
    class ResponseDataGrid : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// These row indexes follow the order in which Initialize adds the two rows; only the bits
        /// row accepts edits.
        /// </summary>
        const int kRowBits = 0;
        const int kRowMilliseconds = 1;

        #region Public Methods

        /// <summary>
        /// Must run once before InvalidateData, after the designer columns exist; each call appends
        /// another set of D and CS columns.
        /// </summary>
        public void Initialize(GUIManager guiManagerInstance)
        {
            if (guiManagerInstance == null) throw new ArgumentNullException("GUIManager cannot be null");
            // The designer columns must reach RespSpace, because Column2ValueIndex maps RespSpace
            // to value index 1 and the added columns carry on from there.
            if (Columns.Count <= (int)ColRespData.RespSpace) throw new ApplicationException("Not all required columns defined in response data view");

            mGUIManager = guiManagerInstance;

            // Set so the cell writes below are not taken as user edits by OnCellValueChanged.
            mIsDataLoading = true;
            // one column per timing value after the response space (value index 1)
            for (int valueIndex = 2; valueIndex <= FrameData.kMaxFrameLengthTrans + 1; valueIndex++)
            {
                // Value indexes up to kMaxFrameLengthTrans become D columns and the one extra
                // index becomes CS; for a maximum of 10 this adds D2..D10 and then CS.
                string header = (valueIndex <= FrameData.kMaxFrameLengthTrans) ? "D" + valueIndex.ToString() : "CS";
                int col = Columns.Add("colResp" + header, header);
                Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            Rows.Clear();
            // Exactly two rows, matching kRowBits and kRowMilliseconds.
            Rows.Add(2);
            Rows[kRowBits].Cells[(int)ColRespData.Unit].Value = Strings.STR_BITS;
            Rows[kRowMilliseconds].Cells[(int)ColRespData.Unit].Value = Strings.STR_MILLISECONDS;
            foreach (DataGridViewRow row in Rows)
            {
                row.Cells[(int)ColRespData.Unit].ReadOnly = true;
                row.Cells[(int)ColRespData.RespLength].ReadOnly = true;
                // The rows stay hidden until InvalidateData finds a current entry.
                row.Visible = false;
            }
            mIsDataLoading = false;
        }

        /// <summary>
        /// Shows the response settings of the current entry; hides the rows when there is none.
        /// </summary>
        public void InvalidateData()
        {
            StressEntryData entryData = mGUIManager.EntryData;
            // Tag holds the entry the cells were filled from, and OnCellValueChanged writes to
            // that entry.
            this.Tag = entryData;
            foreach (DataGridViewRow row in Rows)
            {
                row.Visible = (entryData != null);
            }
            if (entryData != null)
            {
                FillData(entryData);
            }
            this.Invalidate();
        }

        #endregion // Public Methods

        #region Private Methods

        // value index of the timing value shown in the column, 0 for the other columns
        static int Column2ValueIndex(int col)
        {
            // RespSpace maps to 1 and the next column (D2) to 2, so the columns follow the value
            // indexes; Unit and RespLength map to 0.
            return (col >= (int)ColRespData.RespSpace) ? col - (int)ColRespData.RespSpace + 1 : 0;
        }

        // whether the timing value is sent with the entry's transmit length
        static bool IsValueIndexUsed(FrameData frame, int valueIndex)
        {
            // The checksum index always counts; data indexes count from 1 up to the transmit
            // length, and a length of 0 still keeps index 1. With LengthTrans 3, indexes 1..3 and
            // CS are used and D4 onward are not.
            return (valueIndex == FrameData.kMaxFrameLengthTrans + 1) || (valueIndex >= 1 && valueIndex <= Math.Max(1, frame.LengthTrans));
        }

        void FillData(StressEntryData entryData)
        {
            mIsDataLoading = true;
            ResponseData response = entryData.Frame.ResponseSettings;
            // Indexed by row, so row 0 is filled in bits and row 1 in milliseconds.
            TimingUnits[] units = { TimingUnits.Bits, TimingUnits.Milliseconds };
            bool lengthStressed = response.IsResponseLengthStressed();
            for (int rowIndex = kRowBits; rowIndex <= kRowMilliseconds; rowIndex++)
            {
                DataGridViewRow row = Rows[rowIndex];
                row.Cells[(int)ColRespData.RespLength].Value = response.GetResponseLengthAsText(units[rowIndex]);
                // The response length is never editable; only its colour and tooltip show whether
                // it is stressed, with its range given in bits.
                row.Cells[(int)ColRespData.RespLength].Style.BackColor = lengthStressed ? StressIG.kBckColorStressed : StressIG.kBckColorReadOnly;
                row.Cells[(int)ColRespData.RespLength].ToolTipText = lengthStressed
                    ? Strings.STR_STRESSED_RESP_LENGTH + " " + response.GetResponseLengthMinInBits() + " - " + response.GetResponseLengthMaxInBits() + " " + Strings.STR_BITS : "";
                for (int col = (int)ColRespData.RespSpace; col < Columns.Count; col++)
                {
                    int valueIndex = Column2ValueIndex(col);
                    // A cell counts as used only when the frame's length covers it and
                    // ResponseData allows changing that value.
                    bool used = IsValueIndexUsed(entryData.Frame, valueIndex) && response.IsComponentValidForModification(valueIndex);
                    DataGridViewCell cell = row.Cells[col];
                    // Unused cells still show a value, formatted with TimingUnits.None instead of
                    // the row's unit.
                    cell.Value = used ? response.GetComponentValueAsText(valueIndex, units[rowIndex]) : response.GetComponentValueAsText(valueIndex, TimingUnits.None);
                    // The milliseconds row is always read-only, so values are entered only in
                    // bits.
                    cell.ReadOnly = !used || rowIndex != kRowBits;
                    // The stressed colour takes precedence over the read-only and editable
                    // colours, but only on used cells.
                    cell.Style.BackColor = (used && response.IsStressed(valueIndex)) ? StressIG.kBckColorStressed
                        : (cell.ReadOnly ? StressIG.kBckColorReadOnly : StressIG.kBckColorEdiatble);
                }
            }
            mIsDataLoading = false;
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            // Ignores loads, the milliseconds row, the Unit and RespLength columns, and header
            // cells, since a RowIndex of -1 never equals kRowBits.
            if (mIsDataLoading || e.RowIndex != kRowBits || e.ColumnIndex < (int)ColRespData.RespSpace)
                return;

            try
            {
                StressEntryData entryData = this.Tag as StressEntryData;
                if (entryData == null)
                    throw new ApplicationException("Inconsistent state. Response Data Grid has invalid data connection");

                ResponseData response = entryData.Frame.ResponseSettings;
                int valueIndex = Column2ValueIndex(e.ColumnIndex);
                object value = Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                // An empty cell reaches the parser as an empty string.
                int newValue = response.GetComponentValueFromText(valueIndex, value != null ? value.ToString() : "");
                // The value is stored on the entry held in Tag, not on GUIManager's current entry.
                response.SetTimingValue(valueIndex, (byte)newValue);
                // The refresh is posted because InvalidateData rewrites cells while this
                // value-changed event is still running; BeginInvoke needs a window handle, so
                // without one the refresh runs at once.
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(RefreshAfterEdit));
                else
                    RefreshAfterEdit();
            }
            catch (Exception ex)
            {
                // On failure nothing is refreshed, so the typed text stays in the cell until the
                // next InvalidateData.
                MessageBox.Show(ex.ToString());
            }
        }

        void RefreshAfterEdit()
        {
            // Refilling shows the value as ResponseData stored it, along with any change in its
            // stressed colour.
            InvalidateData();
            mGUIManager.RefreshEntriesTableStressIndication();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Keys the grid leaves unhandled go to GUIManager; before Initialize there is no
            // GUIManager to pass them to.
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
        /// True while code fills cells, so OnCellValueChanged can tell its own writes from user
        /// edits.
        /// </summary>
        bool mIsDataLoading;

        #endregion // Members
    }
}
