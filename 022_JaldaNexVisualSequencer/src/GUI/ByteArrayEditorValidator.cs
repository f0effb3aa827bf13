using System.Windows.Forms;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.GUI
{
    /// <summary>
    /// Validator that checks, whether a given cell in the model is valid - just a hex char sort of [0-F] essentially
    /// </summary>
    internal class ByteArrayEditorValidator
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model to be validated</param>
        public ByteArrayEditorValidator(ByteArrayEditorModel model)
        {
            mModel = model;
        }
        #endregion Construction

        #region Operation control callbacks

        /// <summary>
        /// Returns the current validation state of the cell; performs validation on the internal model of the DGV 
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <param name="column">Column to be validated.</param>
        /// <returns>True if the cell contains valid data.</returns>
        public bool HasError(int row, int column)
        {
            return HasError(row, column, null);
        }

        /// <summary>
        /// Returns the current validation state of the cell; performs validation on a new entry pair <newValue>.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <param name="column">Column to be validated.</param>
        /// <param name="newValue">New value to be validated.</param>
        /// <returns>True if the cell contains valid data.</returns>
        public bool HasError(int row, int column, string newValue)
        {
            // The cell is looked up in the view by model index, so the model and the grid must
            // have the same row and column layout.
            var cell = mModel.GetView().Rows[row].Cells[column];
            if (cell.Visible == true)
            {
                // overwrite the old model data before validation is done
                if (newValue != null)
                {
                    // The value is stored in the model before the check, so an invalid entry stays
                    // in the table with an error mark.
                    mModel.Rows[row][column] = newValue;
                }
                string cellText = mModel.Rows[row][column].ToString();

                // prefix "0" if we have only one hexdump number (2fix "number entered in cell must be larger or equal ten")
                if (cellText.Length == 1)
                {
                    // A single digit is checked as a padded byte, the same way CellEndEdit will
                    // store it.
                    cellText = "0" + cellText.ToUpper();
                }

                if (cellText != null)
                {
                    // A cell is valid only as hex of at most two characters.
                    if (Utils.IsHexdump(cellText) == false || cellText.Length > 2)
                    {
                        // ErrorText and cellErrors change only when the state flips, so repeated
                        // checks do not count a cell twice.
                        if (string.IsNullOrEmpty(cell.ErrorText))
                        {
                            cell.ErrorText = Properties.TextResources.Validation_ExpectedType_Hexdump;
                            mModel.GetView().InvalidateCell(cell);
                            cellErrors++;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(cell.ErrorText) == false)
                        {
                            cell.ErrorText = string.Empty;
                            mModel.GetView().InvalidateCell(cell);
                            cellErrors--;
                        }
                    }
                }
            }
            // Hidden cells are not checked and report their current error state.
            return cell.ErrorText == string.Empty;
        }
        #endregion Operation control callbacks

        #region Private fields

        // Model that stores the cell content
        private ByteArrayEditorModel mModel;

        // The number of cell errors 
        private int cellErrors;
        #endregion Private fields
    }
}
