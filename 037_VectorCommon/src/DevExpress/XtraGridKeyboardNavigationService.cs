namespace Vector.Common.DevExpress
{
    using System;
    using System.Windows.Forms;

    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraEditors.Controls;
    using global::DevExpress.XtraEditors.Repository;
    using global::DevExpress.XtraGrid.Views.Grid;
    using global::DevExpress.XtraGrid.Views.Grid.ViewInfo;

    // note: you must set the property CloseUpKey to use Enter / Shift + Enter
    //  or set ImmediatePopup to true
    // note: this handler only works for text columns

    /// <summary>
    /// Implements special keyboard editing navigation functionality
    /// </summary>
    public class XtraGridKeyboardNavigationService
    {
        /// <summary>
        /// The grid is fixed at construction and every handler acts on its active editor and
        /// focused cell.
        /// </summary>
        private readonly GridView mGridView;
        /// <summary>
        /// Set when a printable key arrives on a cell with no editor, so the editor that opens next
        /// starts in quick-edit mode with its text selected for overwrite.
        /// </summary>
        private bool mIsQuickEditModeActivating = false;
        /// <summary>
        /// True for full edit mode, where arrows move the caret; false for quick-edit mode, where
        /// arrows commit and leave the cell.
        /// </summary>
        private bool mIsEditModeActive;


        public XtraGridKeyboardNavigationService(GridView gridView)
        {
            if (gridView == null)
            {
                throw new ArgumentNullException(nameof(gridView));
            }
            mGridView = gridView;
        }


        /// <summary>
        /// Call from the grid's ShownEditor event. A typed key opens quick-edit mode; any other way
        /// of opening the editor opens full edit mode with the caret at the end.
        /// </summary>
        public void GridViewShownEditor()
        {
            if (mIsQuickEditModeActivating)
            {
                // The flag stays set so the editor's first KeyDown can select all the text and
                // then clear it.
                mIsEditModeActive = false;
                return;
            }

            mIsEditModeActive = true;

            if (mGridView.ActiveEditor is TextEdit)
            {
                TextEdit editor = mGridView.ActiveEditor as TextEdit;
               
                // Clearing the selection before moving the caret keeps the whole text from staying
                // selected.
                editor.SelectionLength = 0;
                editor.SelectionStart = editor.Text.Length;
            }
        }


        // occurs before BaseView.KeyDown
        public void GridControlProcessGridKey(KeyEventArgs e)
        {
            // Only cells without an open editor are handled here; once an editor is open, its own
            // KeyDown handler takes over.
            if (mGridView.ActiveEditor == null)
            {
                GridViewInfo viewInfo = mGridView.GetViewInfo() as GridViewInfo;
                GridCellInfo cellInfo = viewInfo == null ? null : viewInfo.GetGridCellInfo(mGridView.FocusedRowHandle, mGridView.FocusedColumn);

                // invoke quick-edit mode
                if (KeyCheck.IsPrintable(e.KeyCode) && (!e.Control || e.Alt))
                {
                    // The key is not marked handled, so the grid goes on to open the editor and
                    // pass the typed character to it. A read-only or non-text cell opens no editor
                    // that takes the key, and the flag would stay for the next editor.
                    mIsQuickEditModeActivating = KeyCheck.TakesTypedKey(cellInfo == null ? null : cellInfo.Editor);
                    mIsEditModeActive = false;
                    return;
                }

                // else, check for special unedited-cell keystrokes

                if (cellInfo == null)
                {
                    return;
                }
                
                var popupBaseEditor = cellInfo.Editor as RepositoryItemPopupBase;
                // On an unopened popup cell, the popup's CloseUpKey opens the editor and its popup
                // in one step. This is why CloseUpKey must be set to use Enter or Shift+Enter.
                if (popupBaseEditor != null &&
                    e.KeyData == popupBaseEditor.CloseUpKey.Key)
                {
                    mGridView.ShowEditor();

                    // ShowEditor can be cancelled, so the active editor may be null or of another
                    // type; the key is then left unhandled.
                    var popupBase = mGridView.ActiveEditor as PopupBaseEdit;
                    if (popupBase != null)
                    {
                        popupBase.ShowPopup();
                        e.Handled = true;
                    }
                }

                var buttonEditEditor = cellInfo.Editor as RepositoryItemButtonEdit;
                if (buttonEditEditor != null)
                {
                    // The first button whose shortcut matches is clicked, and the loop returns so
                    // that only one button fires.
                    foreach (EditorButton button in buttonEditEditor.Buttons)
                    {
                        if (button.Shortcut.Key == e.KeyData)
                        {
                            mGridView.ShowEditor();

                            var buttonEdit = mGridView.ActiveEditor as ButtonEdit;
                            if (buttonEdit != null)
                            {
                                buttonEdit.PerformClick(button);
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }
            }
        }


        // occurs in BaseEdit.OnKeyDown
        public void GridControlEditorKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // useless normal tab handling, since horizontal navigation with tab is enabled here
                if (!mGridView.OptionsNavigation.UseTabKey || !mGridView.IsNewItemRow(mGridView.FocusedRowHandle))
                {
                    // So pressing tab will cause the cell to.... lose its editor....!
                    // This is a requirement
                    SendKeys.SendWait("^{Enter}");
                    return;
                }
            }

            // editor is null for plain text editors, and editorSearch is null for popups without
            // auto-search.
            var editor = mGridView.ActiveEditor as PopupBaseEdit;
            var editorSearch = editor as PopupBaseAutoSearchEdit;

            // handle text edits (instead of combos and lists)
            if (mGridView.ActiveEditor is TextEdit &&
                (editor == null ||
                editorSearch != null &&
                    !editor.IsPopupOpen))
            {
                // The two modes differ in how arrow keys and F2 are treated; F2 switches between
                // them.
                if (mIsEditModeActive)
                    HandleTextEditorKeyUpEditMode(e);
                else
                    HandleTextEditorKeyUpQuickEditMode(e);
            }
                
            // close/commit editing and traverse to next cell
            else if (KeyCheck.IsArrowKey(e.KeyCode) &&
                !e.Control)
            {
                // Alt+Down on a closed popup is left to the editor, which opens its list.
                if (editor != null &&
                    (!editor.IsPopupOpen &&
                    ((e.KeyCode & Keys.Down) == Keys.Down &&
                    e.Alt)))
                {
                    // show combo/list-box with Alt+Down arrow
                    return;
                }

                // While a popup is open, arrows move through its list instead of leaving the cell.
                if (editor == null ||
                    !editor.IsPopupOpen)
                {
                    mGridView.CloseEditor();

                    // e.Handled == false
                    // the grid will traverse the grid surface if e.Handled == false
                    // and Options.Behavior.EditorShowMode == TabDown -- (default)
                }
            }
        }


        // keyboard handler ONLY for text editors
        private void HandleTextEditorKeyUpEditMode(KeyEventArgs e)
        {
            BaseEdit editor = mGridView.ActiveEditor;

            var popupBaseEdit = editor as PopupBaseEdit;
            if (editor is TextEdit &&
                (popupBaseEdit == null || !popupBaseEdit.IsPopupOpen))
            {
                TextEdit textEdit = editor as TextEdit;

                // suppress key-up and key-down so that we remain at the current cell
                if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
                {
                    // Up and Down do nothing inside the text, so they are suppressed to keep the
                    // edit in the current row.
                    e.SuppressKeyPress = true;
                }
                // interpret right-arrow at end-of-text as a request to move to the next cell
                else if (e.KeyData == Keys.Right &&
                        textEdit.SelectionStart + textEdit.SelectionLength >= textEdit.Text.Length)
                {
                    // suppress textbox processing of the key, grid will continue processing it
                    e.SuppressKeyPress = true;
                    // The selection is collapsed so a later Left or Right starts from the text
                    // edge.
                    textEdit.SelectionLength = 0;
                    textEdit.SelectionStart = textEdit.Text.Length;
                }
                else if (e.KeyData == Keys.Left &&
                        textEdit.SelectionStart == 0)
                {
                    // suppress textbox processing of the key, grid will continue processing it
                    e.SuppressKeyPress = true;
                    textEdit.SelectionLength = 0;
                    textEdit.SelectionStart = 0;
                }
                // suppress editting of unmodified-text when F2 is pressed
                else if (e.KeyData == Keys.F2)
                {
                    // return to unedited-value mode
                    mIsEditModeActive = false;
                    // Handled stops the editor's own F2 processing after the switch to quick-edit
                    // mode.
                    e.Handled = true;
                }
            }
        }


        // keyboard handler ONLY for text editors
        private void HandleTextEditorKeyUpQuickEditMode(KeyEventArgs e)
        {
            BaseEdit editor = mGridView.ActiveEditor;

            var popupBaseEdit = editor as PopupBaseEdit;
            if (editor is TextEdit &&
                (popupBaseEdit == null || !popupBaseEdit.IsPopupOpen))
            {
                TextEdit textEdit = editor as TextEdit;
            
                if (mIsQuickEditModeActivating)
                {
                    // The selection goes only on the first key after activation, so the typed
                    // character replaces the old value.
                    textEdit.SelectAll();
                }
                mIsQuickEditModeActivating = false;

                // interpret arrow -- except aboved handled right/left arrows -- as end-of-text
                if (KeyCheck.IsArrowKey(e.KeyData))
                {
                    // On the new-item row, committing would add a row, so quick-edit is re-armed
                    // and the arrow is not committed.
                    if (mGridView.IsNewItemRow(mGridView.FocusedRowHandle))
                    {
                        // reactivate in response to keyboard edit on blank-row
                        mIsQuickEditModeActivating = true;
                        return;
                    }
                    else
                    {
                        SendKeys.SendWait("^{Enter}");
                    }
                }
                // suppress editting of unmodified-text when F2 is pressed
                else if (e.KeyData == Keys.F2)
                {
                    // return to unedited-value mode
                    mIsEditModeActive = true;
                    // In quick-edit mode F2 switches to full edit mode without changing the text.
                    e.Handled = true;
                }
            }

            // reset quick-edit mode if user-mode was invoked by other means
            mIsQuickEditModeActivating = false;
        }
    }
}
