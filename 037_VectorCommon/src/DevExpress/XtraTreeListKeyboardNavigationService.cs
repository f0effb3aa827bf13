/*
 * Handles keyboard input for a DevExpress TreeList. The owner forwards three calls: the tree's
 * KeyDown, the active editor's KeyDown (EditorKeyDown), and ShownEditor when an editor opens. Two
 * flags link these calls. KeyDown sets mIsQuickEditModeActivating before a typed key opens an
 * editor. ShownEditor reads that flag to choose quick mode or edit mode. EditorKeyDown then routes
 * arrows and F2: in edit mode they stay inside the text, and in quick mode they commit. The static
 * helpers collapse and expand subtrees, and focus a node without scrolling rows that are already
 * on screen.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// Stores only the TreeList and subscribes to nothing, so nothing happens unless the owner
    /// forwards KeyDown, EditorKeyDown and ShownEditor in that order of events.
    /// </summary>
    public class XtraTreeListKeyboardNavigationService
    {
        private readonly TreeList mTreeList;
        /// <summary>
        /// Set by KeyDown when a printable key will open an editor. ShownEditor reads it to pick
        /// quick mode, and HandleTextEditorKeyUpQuickEditMode clears it.
        /// </summary>
        private bool mIsQuickEditModeActivating;
        /// <summary>
        /// True in edit mode, where arrows move the caret within the text; false in quick mode,
        /// where an arrow commits the cell. F2 flips it while an editor is open.
        /// </summary>
        private bool mIsEditModeActive;

        public XtraTreeListKeyboardNavigationService(TreeList treeList)
        {
            mTreeList = treeList ?? throw new ArgumentNullException(nameof(treeList));
        }

        /// <summary>
        /// Tells this navigation service, that an editor in the TreeList has just activated.
        /// </summary>
        public void ShownEditor()
        {
            // An editor opened by typing starts in quick mode and leaves the caret alone; the
            // quick-mode handler selects the text instead.
            if (mIsQuickEditModeActivating)
            {
                mIsEditModeActive = false;
            }
            else
            {
                // Any other opening enters edit mode with no selection and the caret after the
                // text, e.g. text "abc" gives SelectionStart 3.
                mIsEditModeActive = true;
                TextEdit textEditor = mTreeList.ActiveEditor as TextEdit;
                if (textEditor != null)
                {
                    textEditor.SelectionLength = 0;
                    textEditor.SelectionStart = textEditor.Text.Length;
                }
            }
        }

        public void KeyDown(KeyEventArgs e)
        {
            // Keys typed into an open editor are handled by EditorKeyDown instead.
            if (mTreeList.ActiveEditor != null) return;

            // Tree-style Left/Right applies only when no more than one column can take focus, so
            // these keys are not needed to move between cells.
            if (mTreeList.VisibleColumns.Count == 1 || mTreeList.VisibleColumns.OfType<TreeListColumn>().All(col => !col.OptionsColumn.AllowFocus))
            {
                if (e.KeyData == Keys.Left)
                {
                    TreeListNode focusedNode = mTreeList.FocusedNode;

                    if (focusedNode == null) return;

                    e.Handled = true;
                    // With ShowRoot false, level 0 counts as above the root, so an expanded top
                    // node is not collapsed by Left. Having no parent, it simply keeps focus.
                    int rootNodeAbsoluteLevel = mTreeList.OptionsView.ShowRoot ? 0 : 1;
                    if (focusedNode.Level >= rootNodeAbsoluteLevel && focusedNode.Expanded)
                    {
                        focusedNode.Expanded = false;
                    }
                    else
                    {
                        // Left on a collapsed node moves focus to its parent; a top node has none
                        // and stays focused.
                        if (mTreeList.FocusedNode.ParentNode != null)
                        {
                            SetFocusedNode(mTreeList, mTreeList.FocusedNode.ParentNode);
                        }
                    }
                }
                else if (e.KeyData == Keys.Right)
                {
                    TreeListNode focusedNode = mTreeList.FocusedNode;

                    if (focusedNode == null) return;

                    e.Handled = true;
                    // A first Right expands the node and a second moves to its first child; a node
                    // without children keeps focus.
                    if (!focusedNode.Expanded)
                    {
                        focusedNode.Expanded = true;
                    }
                    else
                    {
                        if (focusedNode.Nodes.FirstNode != null)
                        {
                            SetFocusedNode(mTreeList, focusedNode.Nodes.FirstNode);
                        }
                    }
                }
                else if (e.KeyCode == Keys.Divide)
                {
                    // Divide collapses the focused node's subtree; with Shift it collapses each
                    // selected node's subtree instead.
                    bool focusedNodeOnly = !e.Modifiers.HasFlag(Keys.Shift);
                    CollapseAll(mTreeList, focusedNodeOnly);
                }
                else if (e.KeyCode == Keys.Multiply)
                {
                    // Multiply follows the same rule as Divide, but expands.
                    bool focusedNodeOnly = !e.Modifiers.HasFlag(Keys.Shift);
                    ExpandAll(mTreeList, focusedNodeOnly);
                }
            }
            // A read-only cell, or no focused column, opens no editor, so Space toggles the
            // checkboxes of the whole selection here.
            if (mTreeList.OptionsView.ShowCheckBoxes && e.KeyData == Keys.Space && IsColumnReadOnly(mTreeList.FocusedColumn)) // Do your own more flexible spacebar handling
            {
                // All selected nodes get one shared state: Checked if any is not Checked,
                // otherwise Unchecked. For example, {Checked, Unchecked} makes both Checked, and
                // {Checked, Checked} makes both Unchecked.
                CheckState invertCheckState = CheckState.Unchecked;

                foreach (TreeListNode node in mTreeList.Selection)
                {
                    if (node.CheckState != CheckState.Checked) invertCheckState = CheckState.Checked;
                }

                // Loops over a snapshot of the selection, so the loop runs on a fixed list even if
                // setting check states alters Selection.
                foreach (TreeListNode node in mTreeList.Selection.OfType<TreeListNode>().ToList())
                {
                    XtraTreeListCheckStateService.SetNodeCheckState(node, invertCheckState);
                    // The tree call passes AllowRecursiveNodeChecking as its recursive flag, after
                    // the shared check-state service has been updated.
                    mTreeList.SetNodeCheckState(node, invertCheckState, mTreeList.OptionsBehavior.AllowRecursiveNodeChecking);
                }
                e.Handled = true;
            }
            else
            {
                if (KeyCheck.IsPrintable(e.KeyCode))
                {   // Start quick mode editing, unless a Ctrl chord (AltGr aside) or a read-only or non-text cell
                    // opens no editor that takes the key: the flag would stay for the next editor.
                    mIsQuickEditModeActivating = (!e.Control || e.Alt) && KeyCheck.TakesTypedKey(GetFocusedRepositoryItem());
                    // Each printable key resets to quick mode; ShownEditor later confirms or
                    // overrides this through the activating flag.
                    mIsEditModeActive = false;
                    // On a cell that is not a check editor, Space is not left to the checkbox: the
                    // editor is opened explicitly and the key is forwarded to it as input.
                    if (mTreeList.OptionsView.ShowCheckBoxes && e.KeyData == Keys.Space && !(GetFocusedRepositoryItem() is RepositoryItemCheckEdit))
                    {
                        mTreeList.ShowEditor();
                        mTreeList.ActiveEditor?.SendKey(e);
                    }
                }
            }

            // Read after the steps above, which may have opened an editor. It comes from the
            // focused cell's view info and may be null.
            RepositoryItem focusedRepositoryItem = GetFocusedRepositoryItem();

            if (focusedRepositoryItem is RepositoryItemPopupBase popupBase)
            {
                // The item's close-up key on a cell that is not yet editing opens the editor and
                // drops down its popup in one step.
                if (e.KeyData == popupBase.CloseUpKey.Key || e.KeyData == (Keys.Back | Keys.Space | Keys.Alt))
                {
                    mTreeList.ShowEditor();
                    if (mTreeList.ActiveEditor is PopupBaseEdit baseEdit)
                    {
                        baseEdit.ShowPopup();
                        e.Handled = true;
                    }
                }
            }

            // Check cells are toggled through a live CheckEdit. The key is marked handled only
            // when more than one node is selected.
            if (focusedRepositoryItem is RepositoryItemCheckEdit && mTreeList.OptionsView.ShowCheckBoxes && e.KeyData == Keys.Space)
            {
                mTreeList.ShowEditor();
                if (mTreeList.ActiveEditor is CheckEdit checkEdit)
                {
                    checkEdit.Toggle();
                    if (mTreeList.Selection.Count > 1)
                    {
                        e.Handled = true;
                    }
                }
            }

            // The rest applies only to button editors: a key matching a button's Shortcut opens
            // the editor and clicks that button.
            if (!(focusedRepositoryItem is RepositoryItemButtonEdit buttonEdit)) return;

            foreach (EditorButton button in buttonEdit.Buttons)
            {
                if (button.Shortcut.Key == e.KeyData)
                {
                    mTreeList.ShowEditor();
                    if (mTreeList.ActiveEditor is ButtonEdit activeEditor)
                    {
                        activeEditor.PerformClick(button);
                        e.Handled = true;
                        // Only the first matching button is clicked.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Counts as read-only when there is no column, either read-only flag is set, editing is
        /// not allowed, or it is a button editor whose TextEditStyle is not Standard. KeyDown uses
        /// this to pick the bulk Space toggle.
        /// </summary>
        private static bool IsColumnReadOnly(TreeListColumn column)
        {
            if (column == null) return true;

            if (column.ReadOnly) return true;
            if (column.OptionsColumn.ReadOnly) return true;
            if (column.ColumnEdit is RepositoryItemButtonEdit editor && editor.TextEditStyle != TextEditStyles.Standard) return true;
            if (!column.OptionsColumn.AllowEdit) return true;

            return false;
        }

        public void EditorKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Tab is replaced by a synthetic Ctrl+Enter keystroke; SendWait blocks until the
                // keystroke has been processed.
                SendKeys.SendWait("^{Enter}");
                return;
            }

            PopupBaseEdit baseEdit = mTreeList.ActiveEditor as PopupBaseEdit;
            PopupBaseAutoSearchEdit autoSearchEdit = baseEdit as PopupBaseAutoSearchEdit; // Spinner and ComboBox have a common ancestor called PopupBaseAutoSearchEdit.
            // Counts as closed when there is no popup editor, or an auto-search popup editor whose
            // popup is shut. Any other popup editor is treated as open here.
            bool isPopupClosed = baseEdit == null || (autoSearchEdit != null && !baseEdit.IsPopupOpen);

            // Text editors are split by mode: edit mode keeps arrows in the text, and quick mode
            // commits on them.
            if (mTreeList.ActiveEditor is TextEdit && isPopupClosed)
            {
                if (mIsEditModeActive)
                {
                    HandleTextEditorKeyUpEditMode(e);
                }
                else
                {
                    HandleTextEditorKeyUpQuickEditMode(e);
                }
            }
            else if (KeyCheck.IsArrowKey(e.KeyCode) && !e.Control) // Control + Left/Right can be used to navigate inside the editor, so ignore them.
            {
                if (baseEdit != null && !baseEdit.IsPopupOpen && ((e.KeyCode & Keys.Down) == Keys.Down) && e.Alt)
                {   // User has pressed alt + down
                    return;
                }
                // Other editors are closed by an arrow, except while a popup is open.
                if (baseEdit == null || !baseEdit.IsPopupOpen)
                {
                    mTreeList.CloseEditor();
                }
            }
        }

        #region CollapseAll / ExpandAll

        /// <summary>
        /// With an empty selection, only the first top-level node's subtree is collapsed; its
        /// siblings are untouched.
        /// </summary>
        public static void CollapseAll(TreeList treeList)
        {
            if (treeList.Selection.Count > 0)
            {
                foreach (TreeListNode node in treeList.Selection)
                {
                    CollapseAll(treeList, node);
                }
            }
            else
            {
                CollapseAll(treeList, treeList.Nodes.FirstNode);
            }
        }

        public static void CollapseAll(TreeList treeList, bool focusedNodeOnly)
        {
            // If focusedNodeOnly is true but no node is focused, nothing is collapsed; the
            // selection is used only when focusedNodeOnly is false.
            if (focusedNodeOnly && treeList.FocusedNode != null)
            {
                CollapseAll(treeList, treeList.FocusedNode);
            }
            else
            {
                if (!focusedNodeOnly && treeList.Selection.Count > 0)
                {
                    foreach (TreeListNode node in treeList.Selection)
                    {
                        CollapseAll(treeList, node);
                    }
                }
            }
        }

        private static void CollapseAll(TreeList treeList, TreeListNode node)
        {
            if (node == null || treeList == null) return;

            int rootNodeAbsoluteLevel = treeList.OptionsView.ShowRoot ? 0 : 1;
            // Nodes above the root level stay expanded so their children remain listed. For
            // example, with ShowRoot false, level 0 is set expanded and level 1 and deeper are
            // collapsed.
            node.Expanded = (node.Level < rootNodeAbsoluteLevel);
            foreach (TreeListNode n in node.Nodes)
            {
                CollapseAll(treeList, n);
            }
        }

        public static void ExpandAll(TreeList treeList, bool focusedNodeOnly)
        {
            if (focusedNodeOnly && treeList.FocusedNode != null)
            {
                // Same choice as CollapseAll: nothing happens when focusedNodeOnly is true and no
                // node is focused.
                treeList.FocusedNode.ExpandAll();
            }
            else
            {
                if (!focusedNodeOnly && treeList.Selection.Count > 0)
                {
                    foreach (TreeListNode node in treeList.Selection)
                    {
                        node.ExpandAll();
                    }
                }
            }
        }

        #endregion

        public static void SetFocusedNode(TreeListNode node)
        {
            if (node != null)
            {
                SetFocusedNode(node.TreeList, node);
            }
        }

        /// <summary>
        /// The visible range is captured before focus moves. If the node was on screen, the same
        /// top row is restored; otherwise the tree scrolls to the node.
        /// </summary>
        private static void SetFocusedNode(TreeList treeList, TreeListNode node)
        {
            if (node == null || treeList == null) return;

            int currentTopVisibleNodeIndex = treeList.TopVisibleNodeIndex;
            // Example: top index 10 with 20 visible rows gives a bottom index of 29.
            int currentBottomVisibleNodeIndex = currentTopVisibleNodeIndex + treeList.ViewInfo.VisibleRowCount - 1;
            int nodeVisibleIndex = treeList.GetVisibleIndexByNode(node);

            treeList.FocusedNode = node;

            if (node == treeList.FocusedNode)
            {
                if (node.Expanded != treeList.FocusedNode.Expanded)
                {
                    treeList.FocusedNode.Expanded = node.Expanded;
                }
            }

            if (nodeVisibleIndex <= currentBottomVisibleNodeIndex && nodeVisibleIndex >= currentTopVisibleNodeIndex)
            {
                // Writing back the captured top index keeps the rows from shifting when the target
                // was already on screen.
                treeList.TopVisibleNodeIndex = currentTopVisibleNodeIndex;
            }
            else if (nodeVisibleIndex > currentBottomVisibleNodeIndex || nodeVisibleIndex < currentTopVisibleNodeIndex)
            {
                treeList.MakeNodeVisible(treeList.FocusedNode);
            }
        }

        /// <summary>
        /// Edit mode keeps the caret inside the cell. Up/Down are suppressed, and Right at the end
        /// or Left at the start is suppressed and collapses the selection to that edge.
        /// </summary>
        private void HandleTextEditorKeyUpEditMode(KeyEventArgs e)
        {
            BaseEdit baseEdit = mTreeList.ActiveEditor;
            PopupBaseEdit popupBaseEdit = baseEdit as PopupBaseEdit;
            if (baseEdit is TextEdit && (popupBaseEdit == null || !popupBaseEdit.IsPopupOpen))
            {
                TextEdit textEditor = baseEdit as TextEdit;

                if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
                {
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyData == Keys.Right && textEditor.SelectionStart + textEditor.SelectionLength >= textEditor.Text.Length)
                {
                    e.SuppressKeyPress = true;
                    textEditor.SelectionLength = 0;
                    textEditor.SelectionStart = textEditor.Text.Length;
                }
                else if (e.KeyData == Keys.Left && textEditor.SelectionStart == 0)
                {
                    e.SuppressKeyPress = true;
                    textEditor.SelectionLength = 0;
                    textEditor.SelectionStart = 0;
                }
                else if (e.KeyData == Keys.F2)
                {
                    // F2 switches back to quick mode, where the next arrow commits the edit.
                    mIsEditModeActive = false;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Quick mode: the first key after the editor was opened by typing selects all text. An
        /// arrow then commits with Ctrl+Enter, and F2 switches to edit mode.
        /// </summary>
        private void HandleTextEditorKeyUpQuickEditMode(KeyEventArgs e)
        {
            BaseEdit baseEdit = mTreeList.ActiveEditor;
            PopupBaseEdit popupBaseEdit = baseEdit as PopupBaseEdit;
            if (baseEdit is TextEdit && (popupBaseEdit == null || !popupBaseEdit.IsPopupOpen))
            {
                TextEdit textEditor = baseEdit as TextEdit;

                if (mIsQuickEditModeActivating)
                {
                    textEditor.SelectAll();

                    if (mTreeList.OptionsView.ShowCheckBoxes && e.KeyData == Keys.Space)
                    {
                        // With checkboxes shown, Space becomes the whole cell value, with the
                        // caret after it.
                        textEditor.EditValue = " ";
                        textEditor.Select(1, 0);
                        e.Handled = true;
                    }
                }
                mIsQuickEditModeActivating = false;

                if (KeyCheck.IsArrowKey(e.KeyData))
                {
                    SendKeys.SendWait("^{Enter}"); // Close editor and consume keystroke
                }
                else if (e.KeyData == Keys.F2)
                {   // F2 toggles edit mode on and off
                    mIsEditModeActive = true;
                    e.Handled = true;
                }
            }
            // Cleared on every path, including when the editor is not a text editor or its popup
            // is open, so the flag cannot carry over to the next ShownEditor.
            mIsQuickEditModeActivating = false;
        }

        /// <summary>
        /// Walks from the view info to the focused row and then to the focused column's cell.
        /// Returns null as soon as any of these is missing.
        /// </summary>
        private RepositoryItem GetFocusedRepositoryItem()
        {
            TreeListViewInfo info = mTreeList.ViewInfo;
            if (info == null) return null;

            RowInfo rowInfo = info.RowsInfo[mTreeList.FocusedNode];
            if (rowInfo == null) return null;

            CellInfo cellInfo = rowInfo[mTreeList.FocusedColumn];
            if (cellInfo == null) return null;

            return cellInfo.Item;
        }
    }
}
