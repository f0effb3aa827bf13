using System;
using System.Windows.Forms;
using System.Data;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.GUI
{
    /// <summary>
    /// DataTable derivative that represents a 8 byte string array data structure which is bound to the DataGrid view API
    /// and is used by the byte-array editor.
    /// </summary>
    internal class ByteArrayEditorModel : DataTable
    {
        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="step">Step to add the editor to</param>
        /// <param name="view">DataGridView</param>
        public ByteArrayEditorModel(Step step, DataGridView view)
        {
            // A null step leaves the table without columns, view or validator, and later calls
            // that use them will fail.
            if (step != null)
            {
                int rowCount = 1;

                // Create columns
                for (int i = 0; i < 8; i++)
                {
                    DataColumn dataColumn = new DataColumn(i.ToString());
                    this.Columns.Add(dataColumn);
                }

                // Create rows
                // do not iterate over the CAN-FDActive flag but over the step configure flag
                if (step.ObjectDetailIsCANFDActive == true)
                {
                    // legacy step or extended frame?
                    if (step.CANFDFeatureConfigureable == false || step.ObjectDetailCanIsEDLEnabled == true)
                    {
                        // CAN FD with EDL, or a step that cannot configure FD, gets 8 rows of 8
                        // bytes (64 bytes); any other step gets one row.
                        rowCount = 8;
                    }
                }

                for (int i = 0; i < rowCount; i++)
                {
                    this.Rows.Add(NewRow());
                }

                // Initial setup of rows
                UpdateRowData(step);

                // Create validator and data binding
                mView = view;
                if (view != null)
                {
                    // Binding creates the view's columns, so the sort modes can be set only after
                    // this line.
                    mView.DataSource = this;

                    // Deactivate sorting for columns
                    for (int i = 0; i < mView.Columns.Count; i++)
                    {
                        mView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    // The validator is created only when a view is given; Validate and
                    // ValidateCell need it.
                    mValidator = new ByteArrayEditorValidator(this);
                }

            }
        }
        #endregion Initialization


        #region Operation control callbacks

        /// <summary>
        /// Updates the last entry row and column.
        /// </summary>
        /// <param name="aLastEntryRow">Row to be updated.</param>
        /// <param name="aLastEntryColumn">Column to be updated.</param>
        public void UpdateLastEntryPosition(int aLastEntryRow, int aLastEntryColumn)
        {
            this.lastEntryRow = aLastEntryRow;
            this.lastEntryColumn = aLastEntryColumn;
        }

        /// <summary>
        /// Returns a tuple of last entry row and column.
        /// </summary>
        /// <returns>Tuple of row and column.</returns>
        public Tuple<int, int> GetLastEntryPosition()
        {
            return new Tuple<int, int>(lastEntryRow, lastEntryColumn);
        }

        /// <summary>
        /// Full validation of all cells in the editor.
        /// </summary>
        /// <returns>True if the editor contains valid data.</returns>
        public bool Validate()
        {
            // HasError returns true for a valid cell, so the AND leaves mIsValid true only when
            // every cell passes.
            mIsValid = true;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                for (int j = 0; j < this.Columns.Count; j++)
                {
                    mIsValid &= mValidator.HasError(i, j); // has inverse semantic :-/
                }
            }
            return mIsValid;
        }

        /// <summary>
        /// Validate only one cell
        /// </summary>
        /// <param name="row">The row to validate.</param>
        /// <param name="column">The column to validate.</param>
        /// <returns>True if the cell contains valid data.</returns>
        public bool ValidateCell(int row, int column)
        {
            return ValidateCell(row, column, null);
        }

        /// <summary>
        /// Validate only one cell with a new value not yet inserted
        /// </summary>
        /// <param name="row">The row to validate.</param>
        /// <param name="column">The column to validate.</param>
        /// <param name="value">The new value of the cell.</param>
        /// <returns>True if the editor still contains valid data.</returns>
        public bool ValidateCell(int row, int column, string value)
        {
            // Can only turn mIsValid from true to false; a corrected cell does not restore it
            // until Validate runs again.
            mIsValid &= mValidator.HasError(row, column, value); // has inverse semantic :-/
            return mIsValid;
        }

        /// <summary>
        /// Property that returns whether the editor contains only valid data.
        /// </summary>
        public bool IsValid
        {
            get { return mIsValid; }
        }

        /// <summary>
        /// Returns the DataGridView used by this model.
        /// </summary>
        public DataGridView GetView()
        {
            return mView;
        }

        /// <summary>
        /// Property that returns the step the model is bound to
        /// </summary>
        public Step Step
        {
            get { return this.mStep; }
        }

        /// <summary>
        /// Updates the row with the correct byte array data of current step whenever the step is changed (tree click)
        /// </summary>
        /// <param name="step">Currently selected step</param>
        public void UpdateRowData(Step step)
        {
            mStep = step;

            this.lastEntryColumn = 0;
            this.lastEntryRow = 0;

            String newOperandString = step.OperandString;
            // delete whitespace since OperandString from full echo command string contains whitespace. We would have to
            // iterate over the cells later to make the BA then from cell to string for display again. This approach
            // here is faster and better.
            newOperandString = newOperandString.Replace(" ", "");

            int newStringPos = 0;
            int rows = 1;
            // Must use the same row rule as the constructor, or the row count and the loop below
            // would disagree.
            if (mStep.ObjectDetailIsCANFDActive == true && (mStep.CANFDFeatureConfigureable == false || mStep.ObjectDetailCanIsEDLEnabled == true))
            {
                rows = 8;

                // user switch from std can to canfd in current session. Initialize the DGV with 8 rows still. otherwise we would get a crash
                // because the DATA FIELD is asked to be setup with 8 rows - but this code would initialize it with 1 row
                // see #VC-914 (do not remove the branching!)
                if (Rows.Count == 1)
                {
                    // Grows a one-row table to 8 rows so the loop below can index rows 0 to 7.
                    for (int i = 0; i < 7; i++)
                    {
                        Rows.Add(NewRow());
                    }
                }
            }
            else
            {
                // If the step has a String operand, e.g. 01020304 but the model has more then 1 row (DLC == 255),
                // we reduce it again, so the data is not shown in a grid of a bigger DLC.
                // VC-740 hotfixes step operand updates. Now we need only to check for row count from DLC 255 down to
                // DLC 9
                if (Rows.Count == 8)
                {
                    // Removes rows 7 down to 1 and keeps row 0.
                    for (int i = 7; i > 0; i--)
                    {
                        Rows.Remove(Rows[i]);
                    }
                }
            }

            // iterate over rows of this step, either init with 00s or map there
            for (int i = 0; i < rows; i++)
            {
                DataRow dataRow = this.Rows[i];
                // characters left, maybe less then 16 = 8 Rows
                int charsLeft = newOperandString.Length - newStringPos;

                // Prefill operand string if its length is matching, meaning at least 1 character still present
                if (newOperandString.Length > newStringPos)
                {
                    // 16 characters fill one row of 8 bytes.
                    if (charsLeft >= 16) // minimum error: charsleft > 15 => 16 since charsleft counts up from 0
                    {
                        // full line can be done with chars in string
                        dataRow.ItemArray = new object[8] { newOperandString.Substring(newStringPos + 0, 2),
                                                            newOperandString.Substring(newStringPos + 2, 2),
                                                            newOperandString.Substring(newStringPos + 4, 2),
                                                            newOperandString.Substring(newStringPos + 6, 2),
                                                            newOperandString.Substring(newStringPos + 8, 2),
                                                            newOperandString.Substring(newStringPos + 10, 2),
                                                            newOperandString.Substring(newStringPos + 12, 2),
                                                            newOperandString.Substring(newStringPos + 14, 2) };

                        // set new String position, we handled 16 chars of hex data
                        newStringPos += 16;

                        // mark as finished with initialization only if 16 chars covered - otherwise we have to do more work, see below
                        lastEntryColumn = 7;
                    }
                    else
                    {
                        /* cells need to be initialized with special function to display air gaps - to do this we step through column by column, delete/insert 'expected' 00s 
                         * and insert 'unexpected' airgaps to a finally correctly displayed model content for the DGV
                         */

                        lastEntryColumn = 0;
                        // A partial row is filled two characters per cell; an odd trailing digit
                        // becomes "0X", e.g. "ABC" gives "AB" and "0C".
                        while (charsLeft > 0)
                        {
                            if (charsLeft == 1)
                            {
                                // handle case of non-even hex length - separate path adds leading zero to cell and transforms to upper case
                                dataRow[lastEntryColumn] = "0" + newOperandString.Substring(newStringPos, 1).ToUpper();
                                // forward string pos to the end, the last char is used
                                newStringPos += 1;
                                // iterator below for character left
                                charsLeft--;
                            }
                            else
                            {
                                // standard case - str position will now point to a cell again after forwarding by two and hence we expect zero chars left then
                                // pad the data cells with two chars (a fully valid hex nibble pair)
                                dataRow[lastEntryColumn] = newOperandString.Substring(newStringPos, 2);
                                // forward string pos by 2
                                newStringPos += 2;
                                // counter is later forwad by one so we can check for less then two chars left with this implementation VC-879
                                charsLeft -= 2;
                            }
                            // forward to next cell as long as there are chars left to handle
                            if (charsLeft > 0)
                            {
                                // Advances only while characters remain, so lastEntryColumn ends
                                // on the last cell written.
                                lastEntryColumn++;
                            }
                        }

                        // guard against always true if string was fully filled so no empty string was there
                        if (lastEntryColumn >= 0 && lastEntryColumn < 7)
                        {
                            // cells left which of this row are left to fill - but are not initialized with 00 due to the airgap fix in CellEndEdit
                            // this will be detected by the validation or if the user navigates away (UserEvent dgvBytes_CellEndEdit()) this is repaired to 00
                            // or filled with gap fix
                            // we still need to fill them with empty strings - lastEntryColum was forwarded at least once above.
                            for (int i1 = lastEntryColumn + 1; i1 < 8; i1++)
                            {
                                // The cells after the last entry are set empty rather than "00";
                                // CellEndEdit pads them later.
                                dataRow[i1] = String.Empty;
                            }
                        }
                    }

                    // Keep track of last valid entry if the passed out not empty
                    lastEntryRow = i;

                    // this else clause is hit if there is no operand available from the model or if there are no charsLeft to fill into the row -> reset the row
                    // only for spare rows of CAN FD
                }
                else if (newOperandString.Length == 0 || charsLeft == 0)
                {
                    // create non-valid entry strings, validation during init is not done, first call to new validation
                    // is at tree selection change in workflow _panel: validate()
                    dataRow.ItemArray = new object[8] { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, };
                }
            }
        }
        #endregion Operation control callbacks

        #region Private fields
        // Validator used by the model
        private ByteArrayEditorValidator mValidator;

        // The DataGridView used by the model
        private DataGridView mView;

        // The step for which the model contains editor data
        private Step mStep;

        // Last entry pointers
        private int lastEntryRow;
        private int lastEntryColumn;

        // Model validity
        private bool mIsValid;
        #endregion Private fields
    }
}
