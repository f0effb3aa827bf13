/*
 * Moves keyboard focus and the in-cell editor around a DevExpress grid of payload data rows while
 * the user types in a TextEdit cell. DoActiveEditorHandling is the entry point: it turns the
 * pressed key into a direction, and the caret position inside the editor then decides whether the
 * key only moves the caret or leaves the cell. HandleEditorActivation then computes the next row
 * and column, and ActivateEditorByRowAndColumn focuses that cell and opens its editor. Each row
 * has its own number of used columns (DataLength), so horizontal moves wrap between rows at that
 * length rather than at the grid's column count. The only state is the grid view passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex.A429.IG.View.Presenters;
using DevExpress.XtraEditors;

namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    //this classes will manage all actions of the active editors of signal payloads
    //it handles keys like  Arrow (Left,Right,Up, Down) und Tabulator

    class ActiveEditorManager
    {
        #region DATA
        /// <summary>
        /// eNone means the key stays inside the current cell; the other values name which
        /// neighbouring cell HandleEditorActivation should open.
        /// </summary>
        private enum NavigationDirection { eNone, eRight, eLeft, eDown, eUp};
        /// <summary>
        /// Grid view whose focus, selection and editor are changed; set once in the constructor and
        /// never replaced.
        /// </summary>
        private GridView mView;

        #endregion

        #region Constructors

        public ActiveEditorManager(GridView view)
        {
            mView = view;
        }

        #endregion

        /// <summary>
        /// Gives the caret position at which typing moves on to the next cell, judged from the
        /// editor's current text. Hex format gives 4 when the text starts with "0x", else 2.
        /// Decimal format gives 3 for empty text. For text that parses, it gives 2 when the value
        /// is 26 or more ("30" -&gt; 2) and 3 otherwise ("7" -&gt; 3). Text that does not parse as
        /// Int32 keeps 0, so any caret position then counts as full.
        /// </summary>
        public int MaxLength(string text, bool useHexFormat)
        {
            int length = 0;
            if (useHexFormat)
            {
                if (text.Length >= 2 && text.Substring(0, 2) == "0x")
                {  // is hex number format -> MaxLength = 4
                    length = 4;
                }
                else
                {  // is not a hex number format -> MaxLength = 2
                    length = 2;
                }
            }
            else
            {  // decimal number format
                String value = text;
                if (value.Length == 0)
                {
                    length = 3;
                }
                else
                {
                    Int32 intValue = 0;
                    if (Int32.TryParse(text, out intValue))
                    {
                         if (intValue >= 26)
                        {  // is more than 25 -> MaxLength = 2
                            length = 2;
                        }
                        else
                        {  // is 25 or lower -> MaxLength = 3
                            length = 3;
                        }
                    }
                }


            }
            return length;
        }

        /// <summary>
        /// Closes any open editor and clears the selection before checking bounds, so even a false
        /// return (column beyond Columns.Count or row beyond RowCount) leaves no cell selected and
        /// no editor open. On success the target cell is focused and selected before ShowEditor,
        /// because HandleEditorActivation later reads the position back from GetSelectedCells.
        /// </summary>
        private bool ActivateEditorByRowAndColumn(int columnIndex, int rowHandle)
        {
            mView.CloseEditor();
            mView.ClearSelection();

            if (columnIndex < mView.Columns.Count)
            {
                GridColumn column = mView.Columns[columnIndex];

                if (rowHandle < mView.RowCount)
                {
                    mView.FocusedRowHandle = rowHandle;
                    mView.FocusedColumn = column;

                    mView.SelectCell(rowHandle, column);

                    mView.ShowEditor();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps arrow keys to their direction and Tab to right; only Modifiers exactly equal to
        /// Shift turn Tab into left, so Ctrl+Shift+Tab still goes right. Any other key gives eNone.
        /// </summary>
        private NavigationDirection GetNavigationDirectionByKey(KeyEventArgs keyEventArgs)
        {
            switch (keyEventArgs.KeyCode)
            {
                case Keys.Left:
                    return NavigationDirection.eLeft;
                case Keys.Right:
                    return NavigationDirection.eRight;
                case Keys.Up:
                    return NavigationDirection.eUp;
                case Keys.Down:
                    return NavigationDirection.eDown;
                case Keys.Tab:
                    // Shift+Tab navigates left, Tab alone navigates right
                    if (keyEventArgs.Modifiers == Keys.Shift)
                    {
                        return NavigationDirection.eLeft;
                    }
                    else
                    {
                        return NavigationDirection.eRight;
                    }
            }
            return NavigationDirection.eNone;
        }

        /// <summary>
        /// True for the letters A to F and the digits of the top row and the number pad; the range
        /// checks rely on each group having consecutive Keys values. Other keys, including Back and
        /// Delete, count as non-data.
        /// </summary>
        private bool IsDataKey(Keys key)
        {
            if (((int)key >= (int)Keys.A) && ((int)key <= (int)Keys.F))  // A, B, C, D, E, F  at Keyboard
            {
                return true;
            }

            if (((int)key >= (int)Keys.D0) && ((int)key <= (int)Keys.D9))  //  Digit Tasten  oben drüber ist 0
            {
                return true;
            }

            if (((int)key >= (int)Keys.NumPad0) && ((int)key <= (int)Keys.NumPad9))  // Digit Tasten im rechten Block
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides whether a key should leave the cell or only move the caret inside it. It returns
        /// eRight when a data key (direction eNone) finds the caret at or past MaxLength, or when
        /// Right is pressed with the caret at the end. For Left or Right otherwise it moves the
        /// caret itself, collapses the selection and returns eNone so the cell is kept. Left with
        /// the caret at 0, and Up or Down, come back unchanged and so leave the cell.
        /// </summary>
        private NavigationDirection GetNavigationDirectionByCursorPosition(TextEdit edit,  bool useHexdecimalNumberFormat, NavigationDirection direction)
        {
            NavigationDirection returnDirection = direction;

            int cursorPos = edit.SelectionStart; // > 0
            // True when the selection spans the text from position 0. For example, text "12" with
            // SelectionStart 0 and SelectionLength 2 gives 2 - 0 == 2.
            bool selectionStartToEndEqualsToTextLength = ((edit.SelectionLength - edit.SelectionStart) == edit.Text.Length);

            if (((cursorPos >= MaxLength(edit.Text, useHexdecimalNumberFormat)) && (direction == NavigationDirection.eNone)) ||
                ((cursorPos == edit.Text.Length) && (direction == NavigationDirection.eRight)))
            {//if the maximum length is reached by data input or the cursor is at the end, select next cell
                returnDirection = NavigationDirection.eRight;
            }
            else if ((direction == NavigationDirection.eLeft) || (direction == NavigationDirection.eRight))
            {
                // A whole-text selection is first collapsed instead of leaving the cell: Left puts
                // the caret before the last character, Right after it.
                if (selectionStartToEndEqualsToTextLength)
                {
                    if (edit.Text.Length > 0)
                    {
                        edit.SelectionStart = edit.Text.Length;
                        if (direction == NavigationDirection.eLeft)
                        {  
                            edit.SelectionStart = edit.Text.Length - 1;
                        }
                        else
                        {
                            edit.SelectionStart = edit.Text.Length;
                        }
                        edit.SelectionLength = 0;
                        returnDirection = NavigationDirection.eNone;
                    }
                }
                else if (cursorPos == 0)
                {
                    // Caret at the start: Right steps to position 1 when there is text, while Left
                    // falls through with eLeft and so moves to the previous cell.
                    if (direction == NavigationDirection.eRight)
                    {
                        if (edit.Text.Length > 0)  // empty edit check
                        {
                            edit.SelectionStart = cursorPos + 1;
                            edit.SelectionLength = 0;
                            returnDirection = NavigationDirection.eNone;
                        }
                    }
                }
                else
                {
                    // Caret inside the text: move it one step and stay in the cell. Example: "123"
                    // with caret 1 and Left gives caret 0; a second Left then leaves the cell.
                    if (edit.Text.Length > 0) // empty edit check
                    {
                        if (direction == NavigationDirection.eLeft)
                        {
                            edit.SelectionStart = cursorPos - 1;
                        }
                        else if (direction == NavigationDirection.eRight)
                        {
                            edit.SelectionStart = cursorPos + 1;
                        }

                        returnDirection = NavigationDirection.eNone;
                        edit.SelectionLength = 0;
                    }
                }
            }

            return returnDirection;
        }

        /// <summary>
        /// Entry point for a key pressed in an active editor. Navigation keys and data keys are
        /// always reported as handled, even when the result is eNone and nothing moves; every other
        /// key returns false and is left to the caller.
        /// </summary>
        public bool DoActiveEditorHandling(IList<DataRowPresenter> items, bool useHexadecimalNumberFormat, TextEdit edit, KeyEventArgs keyEventArgs)
        {
            // return true if the event is not required any more by the caller
            //        false otherwise                                            

            bool eventHandled = false;
            NavigationDirection direction = GetNavigationDirectionByKey(keyEventArgs);

            if (direction != NavigationDirection.eNone ||
                IsDataKey(keyEventArgs.KeyCode))
            {  // the key shold be checked for navigation or data setting
                // Tab skips the caret check, so it always moves one cell regardless of where the
                // caret is.
                if (keyEventArgs.KeyCode != Keys.Tab) // Tab should be handled by CellValueChange Event or here (if nothing changed)
                {
                    direction = GetNavigationDirectionByCursorPosition(edit, useHexadecimalNumberFormat, direction);
                }

                HandleEditorActivation(items, direction);

                eventHandled = true;
            }

            return eventHandled;
        }

        /// <summary>
        /// Computes the neighbouring cell from the first selected cell and opens its editor; does
        /// nothing when no cell is selected or the direction is eNone. Row handles are used
        /// directly as indexes into items, so items must be in grid row order with one entry per
        /// row.
        /// </summary>
        private void HandleEditorActivation(IList<DataRowPresenter> items, NavigationDirection direction)
        {
            if (mView.GetSelectedCells().Length>0 && direction != NavigationDirection.eNone)
            {
                GridCell selectedCell = mView.GetSelectedCells()[0];
                int rowHandle = selectedCell.RowHandle;
                int columnIndex = selectedCell.Column.AbsoluteIndex;
                int lastRowIndex = items.Count - 1;
                DataRowPresenter currentPresenter = items[rowHandle];

                switch (direction)
                {
                    // Left at column 0 goes to the last used column (DataLength - 1) of the row
                    // above, and from row 0 wraps to the last row.
                    case NavigationDirection.eLeft:
                        if (columnIndex == 0)
                        {
                            if (rowHandle == 0)
                            {
                                rowHandle = items.Count - 1;
                                columnIndex = items[items.Count - 1].DataLength - 1;
                            }
                            else
                            {
                                rowHandle--;
                                columnIndex = items[rowHandle].DataLength - 1;
                            }
                        }
                        else
                        {
                            columnIndex--;
                        }
                        break;

                    case NavigationDirection.eRight:
                        // Right ends a row at its own DataLength, not at the grid's column count.
                        // Example: a row with DataLength 4 at column 3 moves to column 0 of the
                        // next row; from the last row it wraps to row 0, column 0.
                        if (columnIndex == currentPresenter.DataLength - 1)
                        {
                            if (rowHandle < lastRowIndex)
                            {
                                rowHandle++;
                                columnIndex = 0;
                            }
                            else
                            {   //last row reached -> wrap to the first cell
                                rowHandle = 0;
                                columnIndex = 0;
                            }
                        }
                        else
                        {
                            columnIndex++;
                        }
                        break;

                    // Up keeps the column and stops at the first row.
                    case NavigationDirection.eUp:
                        if (rowHandle > 0)
                        {
                            rowHandle--;
                        }
                        break;

                    // Down moves only if a next row exists and has at least columnIndex + 1 used
                    // columns; otherwise the same cell is reopened.
                    case NavigationDirection.eDown:
                        if (rowHandle + 1 <= lastRowIndex)
                        {
                            DataRowPresenter nextPresenter = items[rowHandle + 1];
                            if (columnIndex < nextPresenter.DataLength)
                            {
                                rowHandle++;

                            }

                        }
                        break;

                }
                // Called even when the position did not change, which closes and reopens the
                // current editor.
                ActivateEditorByRowAndColumn(columnIndex, rowHandle);
            }
        }
    }
}
