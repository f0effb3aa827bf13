using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.GUI
{
    /// <summary>
    /// User control that represents a 8 byte array the user can input hex data into.
    /// </summary>
    public partial class ByteArrayEditor : XtraUserControl
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public ByteArrayEditor()
        {
            InitializeComponent();
            // Keeps any factor already set, such as one computed by a SizeChanged raised during
            // InitializeComponent.
            if (mScaleFactor.IsEmpty)
            {
                mScaleFactor = AutoScaleFactor;
            }
        }

        #endregion Construction

        #region Operation control callback

        /// <summary>
        /// Returns whether the model contains valid entries for the byte array.
        /// </summary>
        /// <returns>True if the model contains valid data, false otherwise.</returns>
        internal bool IsModelValid()
        {
            return (mModel != null && mModel.IsValid);
        }

        /// <summary>
        /// Returns the current scale factor of the control.
        /// </summary>
        /// <returns>The scale factor.</returns>
        internal SizeF GetScaleFactor()
        {
            return mScaleFactor;
        }

        /// <summary>
        /// Binds the editor to the byte array data of the given step.
        /// </summary>
        /// <param name="step">Step whose data is edited.</param>
        internal void SetDataSource(Step step)
        {
            // Too small DGV rows: Scale header
            mDataGridViewBytes.RowHeadersWidth = (int)(ROW_HEADER_WIDTH * mScaleFactor.Width);
            // The header padding reuses the scaled header width as its value.
            mDataGridViewBytes.RowHeadersDefaultCellStyle.Padding = new Padding(mDataGridViewBytes.RowHeadersWidth);

            // keep row header numbering (e.g. "scaling damaged")
            mDataGridViewBytes.RowPostPaint -= DgvBytesRowPostPaint;
            // Removing the handler first keeps it attached exactly once when SetDataSource is
            // called repeatedly.
            mDataGridViewBytes.RowPostPaint += DgvBytesRowPostPaint;

            // The model is created only on the first call; later calls reload the same table and
            // keep its view binding and validator.
            if (mModel == null)
            {
                mModel = new ByteArrayEditorModel(step, mDataGridViewBytes);
            }
            else
            {
                mModel.UpdateRowData(step);
            }
            // Runs after the rows are loaded so error marks match the new step's data.
            mModel.Validate();

            // Scale column
            for (int i = 0; i < mDataGridViewBytes.ColumnCount; i++)
            {
                // MAX_COLUMN_WIDTH is the minimal width that avoids scrollbars and row resizing
                mDataGridViewBytes.Columns[i].Width = (int)(MAX_COLUMN_WIDTH * mScaleFactor.Width);
            }
        }

        /// <summary>
        /// Returns the content of the editor as hex string.
        /// </summary>
        /// <returns>The hex string, pretty printed if the content is valid.</returns>
        internal String GetOperandAsString()
        {
            // Stays empty when no model exists.
            String ret = "";

            // kill row limiter
            mDataGridViewBytes.CurrentCell = null;

            // DataTable in model contains a 2d array of strings which represents row/column of the DGV.
            // First get strings as one long string, since the pretty dump function gets rid of the "row jump" (each row
            // has 8 column).
            if (mModel != null)
            {
                // Cells are joined without separators in row-major order; empty cells are skipped,
                // so gaps in the grid collapse.
                for (int i = 0; i < mModel.Rows.Count; i++)
                {
                    for (int j = 0; j < mModel.Columns.Count; j++)
                    {
                        String entry = mModel.Rows[i][j] as String;
                        if (String.IsNullOrEmpty(entry) == false)
                        {
                            ret += entry;
                        }
                    }
                }

                // Only valid content is reformatted; invalid content is returned as the raw joined
                // text.
                if (mModel.IsValid)
                {
                    // Once we have a hex dump, we can pretty print it.
                    Utils.MakePrettyHexdump(ref ret);
                }
            }
            return ret;
        }
        #endregion Operation control callback

        #region Event handling
        /// <summary>
        /// Event handler that prints the row header
        /// </summary>
        private void DgvBytesRowPostPaint(System.Object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView view = sender as DataGridView;

            // Get the row index
            String displayedText = e.RowIndex.ToString();
            StringFormat format = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            // Put text in the middle of the row header
            Rectangle centerOfHeader = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, view.RowHeadersWidth, e.RowBounds.Height);
            // Row indexes start at 0, so the first row is labelled "0".
            e.Graphics.DrawString(displayedText, mDataGridViewBytes.Font, SystemBrushes.ControlText, centerOfHeader, format);
        }

        /// <summary>
        /// Cell validating event handler, calls the model validation API (suppressed for navigation)
        /// </summary>
        private void dgvBytes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv != null)
            {
                // If the validation is triggered because of navigation, we don't want to validate, otherwise we get flickering
                // in the error row due to the invalidation.
                // This is why we don't call the Validate() call here.
                bool isCellSelected = dgv.SelectedCells.Count > 0;
                // Validation runs only while a cell is selected; with no selection the edited
                // value is not checked here.
                if (isCellSelected == true)
                {
                    // The value being typed is written into the model by the validator before it
                    // is checked.
                    mModel.ValidateCell(e.RowIndex, e.ColumnIndex, e.FormattedValue.ToString());
                }
            }
        }

        /// <summary>
        /// Cell end edit event handler, takes care that no char_gaps appear after editing. After all all insignificant char_gaps are deleted in order to maintain
        /// pretty spacing of hex chars for usability
        /// </summary>
        private void dgvBytes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if (mModel != null)
            {
                Tuple<int, int> lastEntryPos = mModel.GetLastEntryPosition();

                // if a position in a following row was edited, we need to update the edit position
                // in the model, otherwise we might get no expansion to fill the air gaps
                if (e.RowIndex > lastEntryPos.Item1 || (e.RowIndex == lastEntryPos.Item1 && e.ColumnIndex > lastEntryPos.Item2))
                {
                    mModel.UpdateLastEntryPosition(e.RowIndex, e.ColumnIndex);
                    lastEntryPos = mModel.GetLastEntryPosition();
                }
                // Converts the row and column to a 1-based byte count with 8 bytes per row, e.g.
                // row 1, column 2 gives 1*8 + 3 = 11.
                int lastEntryAbs = (lastEntryPos.Item1 * 8) + (lastEntryPos.Item2 + 1);

                // Get effective data length and corresponding DLC
                int expectedLength = Utils.GetDataLengthForDLC(Utils.GetDLCForDataLength(lastEntryAbs));

                int maxEntryRow;
                int maxEntryColumn;
                // When the count is not a valid data length, the fill runs up to the next valid
                // length; e.g. 11 rounds to that length and maxEntryRow and maxEntryColumn become
                // its last cell.
                if (lastEntryAbs != expectedLength)
                {
                    // The last edited position does not match the expected DLC, but there would be an air gap
                    maxEntryRow = ((expectedLength - 1) / 8);
                    maxEntryColumn = (expectedLength - 1) % 8;
                }
                else
                {
                    // nothing to extend, we have a matching entry with DLC, do not fill gaps nor extend
                    maxEntryRow = e.RowIndex;
                    maxEntryColumn = e.ColumnIndex;
                }

                // if the step has a non validated to string an entry, we need to fill in the air gaps to ensure
                // that every cell contains a valid entry
                bool someValueEntered = !String.IsNullOrEmpty(mModel.Rows[e.RowIndex][e.ColumnIndex] as String);
                // Padding runs only when the edited cell holds text, so clearing a cell never
                // triggers a fill.
                if (someValueEntered)
                {
                    // Fill gaps to equal current cell in DGV with 00s / Blanks; Fill gaps to equal DLC / EffDataLength
                    // If the current step's DLC/EffDataLength is bigger then what is currently in the DGV fill from lower left up to
                    // end of the effective DLC with 00s
                    for (int i = 0; i <= maxEntryRow; i++)
                    {
                        // Every row before maxEntryRow is filled to its last column, and the last
                        // row only up to maxEntryColumn.
                        int iLastCellToBeInitialized = 0;
                        if (i == maxEntryRow)
                        {
                            iLastCellToBeInitialized = maxEntryColumn;
                        }
                        else
                        {
                            // just go to the end of the row if the current entry is not yet valid but expected to be in the future
                            iLastCellToBeInitialized = mModel.Columns.Count - 1;
                        }

                        for (int j = 0; j <= iLastCellToBeInitialized; j++)
                        {
                            // Adding leading zeros and making the pretty hex dump is done in the model during getter calls.
                            String cellContent = mModel.Rows[i][j] as String;
                            if (String.IsNullOrEmpty(cellContent))
                            {
                                // this entry is initially, make it valid with an empty 00/missing value
                                mModel.Rows[i][j] = "00";
                                // Limit redrawing only to cells which were changed
                                dgv.InvalidateCell(j, i);

                                continue;
                            }

                            // Single hex digits are widened to two characters so every cell ends
                            // up as exactly one byte.
                            if (cellContent.Length == 1)
                            {
                                mModel.Rows[i][j] = "0" + cellContent.ToUpper();
                                // Limit redrawing only to cells which were changed
                                dgv.InvalidateCell(j, i);

                                continue;
                            }
                            else
                            {
                                // Longer values are only upper-cased and left at their length; the
                                // validator flags them.
                                mModel.Rows[i][j] = cellContent.ToUpper();
                            }
                        }
                    }

                    // The last entry position pointer in the model always points to the last valid cell (contains any not
                    // null/empty value). However, the last entry position may be in a further row than we have initialized
                    // with 00 in the above loop as the last entry position update is done after this method is called and 
                    // therefore we cannot ensure that the last entry position points to the actual last entry edited by users
                    // until this method is called. Therefore, when the last entry position is still within the index bounds 
                    // of the initialized rows, we must increment it to the new last index to ensure that the padding with 
                    // 00s gets correctly extended when the next hex entry is made;
                    // the last clause of this if would lead to a deletion of 00s when then previously edited element was 
                    // down right 
                    if (maxEntryRow >= lastEntryPos.Item1 && maxEntryColumn > lastEntryPos.Item2)
                    {
                        mModel.UpdateLastEntryPosition(maxEntryRow, maxEntryColumn);
                    }
                }
                else
                {
                    // someone deleted the airgap fills. Reset the fill, do not reset the last entry, because this could mean
                    // that the clause above could not trigger the padding any more as last entry would be the invalidated entry
                    if (lastEntryPos.Item1 != e.RowIndex || lastEntryPos.Item2 != e.ColumnIndex)
                    {
                        mModel.Rows[e.RowIndex][e.ColumnIndex] = "00";
                        // Limit redrawing only to cells which were changed
                        dgv.InvalidateCell(e.ColumnIndex, e.RowIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the DGV to null - used in Disable/Clear during "Suspend processing" cycle in WorkflowElementPanel.
        /// </summary>
        public void Reset()
        {
            // Clears the binding only; the model and its last entry position stay as they are.
            mDataGridViewBytes.DataSource = null;
        }

        /// <summary>
        /// Key released event handler, handles deletion keys for removing char gaps in the left to right order of the DGV. After all isn't
        /// handled by the cell end edit event and user input in the right order isn't validated so we just don't care and force it for this
        /// use case.
        /// </summary>
        private void dgvBytes_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if (mModel != null)
            {
                Tuple<int, int> lastEntryPos = mModel.GetLastEntryPosition();

                // The current cell can be null as the user may also deselect the selected cell or not do a proper navigation
                // in the DGV. This in turn means there may be an entry which is not at the last entry.
                if (mDataGridViewBytes.SelectedCells.Count > 0)
                {
                    int currRow = mDataGridViewBytes.SelectedCells[0].RowIndex;
                    int currCol = mDataGridViewBytes.SelectedCells[0].ColumnIndex;

                    // Same 1-based byte count as in CellEndEdit, so the two positions can be
                    // compared.
                    int currEntryPos = currRow * 8 + (currCol + 1);
                    int lastEntryAbs = lastEntryPos.Item1 * 8 + (lastEntryPos.Item2 + 1);

                    // Keys pressed after the last entry are ignored.
                    if (currEntryPos <= lastEntryAbs) // Added check against a crash
                    {
                        // Pressing the backspace key or the delete key for the DGV cells
                        if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                        {
                            // if there is only one single cell with content (then lastEntryPos == currentEntryPos), we no not care for
                            // the cell completeness, delete it to eliminate invalidation.
                            if (lastEntryPos.Item1 == currRow && lastEntryPos.Item2 == currCol)
                            {
                                mModel.Rows[currRow][currCol] = "";
                                // Wind back to last non-null and set position pointer
                                if (currCol - 1 < 0)
                                {
                                    if (currRow - 1 < 0)
                                    {
                                        mModel.UpdateLastEntryPosition(0, 0);
                                    }
                                    else
                                    {
                                        mModel.UpdateLastEntryPosition(currRow - 1, mDataGridViewBytes.ColumnCount - 1);
                                    }
                                }
                                else
                                {
                                    mModel.UpdateLastEntryPosition(currRow, currCol - 1);
                                }

                                // only move on backspace if this was pressed
                                if (e.KeyCode == Keys.Back)
                                {
                                    Tuple<int, int> newLastPos = mModel.GetLastEntryPosition();
                                    // Only Backspace moves the selection to the new last entry;
                                    // Delete leaves the selection where it is.
                                    mDataGridViewBytes.CurrentCell = mDataGridViewBytes.Rows[newLastPos.Item1].Cells[newLastPos.Item2];
                                }
                            }
                            else
                            {
                                // otherwise all fields before the last entry are forced to stay filled
                                mModel.Rows[currRow][currCol] = "00";
                            }
                            // Limit redrawing only to cells which were changed.
                            dgv.InvalidateCell(currCol, currRow);
                        }
                    }
                }
            }
        }

        ///<summary>
        /// Monitoring changes of DPI setting and Display
        /// </summary>
        private void ByteArrayEditor_SizeChanged(object sender, EventArgs e)
        {
            // Compares current and designed font scale dimensions; e.g. at 150 percent, 9/6 gives
            // 1.5.
            mScaleFactor = new SizeF(CurrentAutoScaleDimensions.Width / AutoScaleDimensions.Width,
                                     CurrentAutoScaleDimensions.Height / AutoScaleDimensions.Height);

        }
        #endregion Event handling

        #region Private fields

        // Current scale factor of the control
        private SizeF mScaleFactor;

        // Model bound to the DataGridView
        private ByteArrayEditorModel mModel;

        private static int MAX_COLUMN_WIDTH = 30;
        private static int ROW_HEADER_WIDTH = 25;

        #endregion Private fields
    }
}
