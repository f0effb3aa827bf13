/*
 * Applies shared editing, drawing, context-menu and mouse rules to one TreeList. The host forwards
 * the tree list's events to the matching public methods. The editor show mode is chosen from the
 * repository item under the focused cell. MouseDown records in mButtonClickedInEditor whether an
 * editor button was pressed, and UpdateEditorShowMode reads that flag, so MouseDown must run
 * before the mode is recomputed. Two caller-supplied read-only checks serve both to cancel editing
 * and to draw cells in a disabled look. The constructor also ties disposal of the column
 * customization form to the tree list's handle and visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using Keys = System.Windows.Forms.Keys;
using TreeListColumn = DevExpress.XtraTreeList.Columns.TreeListColumn;
using TreeListNode = DevExpress.XtraTreeList.Nodes.TreeListNode;

namespace Vector.Common.DevExpress
{
    public class XtraTreeListGeneralService
    {
        /// <summary>
        /// Either callback returning true blocks editing and gives the disabled look. Only a true
        /// result from IsReadOnlyByCellContent also changes the cell's fore color in
        /// CustomDrawCellReadOnlyInactiveState.
        /// </summary>
        public delegate bool IsReadOnlyAtAll<in T>(T dataRecord, TreeListColumn column) where T : class;
        public delegate bool IsReadOnlyByCellContent<in T>(T dataRecord, TreeListColumn column) where T : class;

        private readonly TreeList mTreeList;
        /// <summary>
        /// Reset at the start of every MouseDown. It is set when that press hit an editor button or
        /// spin-up button, and UpdateEditorShowMode reads it when choosing the mode for button
        /// editors.
        /// </summary>
        private bool mButtonClickedInEditor;

        public XtraTreeListGeneralService(TreeList treeList)
        {
            mTreeList = treeList ?? throw new ArgumentNullException(nameof(treeList));

            // Both handlers call DisposeCustomizationForm.
            mTreeList.HandleDestroyed += TreeList_HandleDestroyed;
            mTreeList.VisibleChanged += TreeList_VisibleChanged;

            // Turns off the find panel and the expand/collapse entries of the context menu for the
            // wrapped list.
            mTreeList.OptionsFind.AllowFindPanel = false;
            mTreeList.OptionsMenu.ShowExpandCollapseItems = false;
        }

        public void InitAppearance()
        {
            // HideSelectionRow is the appearance of selected rows while the tree list lacks focus;
            // here it gets the control color with black text.
            mTreeList.Appearance.HorzLine.BackColor = GridColors.GridLines;
            mTreeList.Appearance.VertLine.BackColor = GridColors.GridLines;
            mTreeList.Appearance.HideSelectionRow.BackColor = SystemColors.Control;
            mTreeList.Appearance.HideSelectionRow.ForeColor = Color.Black;
            mTreeList.Appearance.EvenRow.BackColor = GridColors.EvenRows;
        }

        public void FocusedColumnChanged(FocusedColumnChangedEventArgs e)
        {
            // Uses the newly focused column with the node that is focused now.
            UpdateEditorShowMode(e.Column, mTreeList.FocusedNode);
        }

        public void FocusedNodeChanged(FocusedNodeChangedEventArgs e)
        {
            // Uses the newly focused node with the column that is focused now.
            UpdateEditorShowMode(mTreeList.FocusedColumn, e.Node);
        }

        /// <summary>
        /// Picks the editor show mode by repository item type. Check, track bar, hyperlink and
        /// radio group editors open on mouse down. Button editors open on click when their buttons
        /// appear only inside the editor. Otherwise they open on mouse down if the press hit a
        /// button, and on mouse down in a focused cell if not. Every other editor uses the
        /// focused-cell mode.
        /// </summary>
        private void UpdateEditorShowMode(TreeListColumn column, TreeListNode node)
        {
            RepositoryItem item = GetRepositoryItem(node, column);
            if (item == null)
            {
                // With no view info for this cell, the current show mode is left unchanged.
                return;
            }

            if (item is RepositoryItemCheckEdit || item is RepositoryItemTrackBar ||
                item is RepositoryItemHyperLinkEdit || item is RepositoryItemRadioGroup)
            {
                mTreeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDown;
            }
            else if (item is RepositoryItemButtonEdit)
            {
                if (mTreeList.ShowButtonMode == ShowButtonModeEnum.ShowOnlyInEditor)
                {
                    mTreeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.Click;
                }
                else
                {
                    if (mButtonClickedInEditor)
                    {
                        mTreeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDown;
                    }
                    else
                    {
                        mTreeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
                    }
                }
            }
            else
            {
                mTreeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
            }
        }

        /// <summary>
        /// Returns without cancelling when the record is null. Otherwise both callbacks are invoked
        /// before their results are combined.
        /// </summary>
        public void ShowingEditor<T>(CancelEventArgs e, T dataRecord, TreeListColumn column,
            IsReadOnlyAtAll<T> callbackIsReadOnlyAtAll, IsReadOnlyByCellContent<T> callbackIsReadOnlyByCellContent)
            where T : class
        {
            if (dataRecord == null)
            {
                return;
            }

            bool isReadOnlyAtAll = callbackIsReadOnlyAtAll(dataRecord, column);
            bool isReadOnlyByCellContent = callbackIsReadOnlyByCellContent(dataRecord, column);

            ShowingEditor(e, isReadOnlyAtAll, isReadOnlyByCellContent);
        }

        public void ShowingEditor(CancelEventArgs e, bool isReadOnlyAtAll, bool isReadOnlyByCellContent)
        {
            // Either flag cancels opening the editor; with both false, e is left untouched.
            if (isReadOnlyAtAll || isReadOnlyByCellContent)
            {
                e.Cancel = true;
            }
        }

        public void CustomDrawNodeCell<T>(CustomDrawNodeCellEventArgs e,
            IsReadOnlyAtAll<T> callbackIsReadOnlyAtAll, IsReadOnlyByCellContent<T> callbackIsReadOnlyByCellContent)
            where T : class
        {
            if (e.Node == null)
            {
                return;
            }

            if (e.Column == null)
            {
                return;
            }

            // The pattern match skips nodes whose record is null or not of type T, so no callback
            // runs for them.
            if (!(mTreeList.GetDataRecordByNode(e.Node) is T dataRecord))
            {
                return;
            }

            bool isReadOnlyAtAll = callbackIsReadOnlyAtAll(dataRecord, e.Column);
            bool isReadOnlyByCellContent = callbackIsReadOnlyByCellContent(dataRecord, e.Column);

            CustomDrawCellReadOnlyInactiveState(e, isReadOnlyAtAll, isReadOnlyByCellContent);
        }

        /// <summary>
        /// Works in two steps. For any read-only flag, it switches the editor view info to a
        /// disabled state so the cell is drawn inactive. Only when the cell is read-only by content
        /// does it also choose a fore color from the selection and focus state. It returns early if
        /// the column, node, editor view info or appearance is missing.
        /// </summary>
        public void CustomDrawCellReadOnlyInactiveState(CustomDrawNodeCellEventArgs e, bool isReadOnlyAtAll, bool isReadOnlyByCellContent)
        {
            if (e.Column == null)
            {
                return;
            }

            if (e.Node == null)
            {
                return;
            }

            if (e.EditViewInfo == null)
            {
                return;
            }

            if (e.Appearance == null)
            {
                return;
            }

            // When the cell has no repository item, bool columns are treated as check editors and
            // all others as text editors.
            if (isReadOnlyAtAll || isReadOnlyByCellContent)
            {
                RepositoryItem item = e.EditViewInfo.Item;

                if (item != null)
                {
                    // This test stands apart from the chain below, so an item matching both this
                    // and a later type gets the text state first and then that type's overrides.
                    if (item is RepositoryItemTextEdit)
                    {
                        if (e.EditViewInfo is TextEditViewInfo textEditViewInfo)
                        {
                            textEditViewInfo.State = ObjectState.Disabled;
                        }
                    }

                    if (item is RepositoryItemButtonEdit)
                    {
                        if (e.EditViewInfo is ButtonEditViewInfo buttonEditViewInfo)
                        {
                            // Besides overriding the editor state, every left and right button is
                            // disabled one by one so that the buttons are drawn inactive too.
                            buttonEditViewInfo.AllowOverridedState = true;
                            buttonEditViewInfo.OverridedState = ObjectState.Disabled;
                            foreach (object info in buttonEditViewInfo.LeftButtons)
                            {
                                ((ObjectInfoArgs)info).State = ObjectState.Disabled;
                            }

                            foreach (object info in buttonEditViewInfo.RightButtons)
                            {
                                ((ObjectInfoArgs)info).State = ObjectState.Disabled;
                            }
                        }
                    }
                    else if (item is RepositoryItemTrackBar)
                    {
                        if (e.EditViewInfo is TrackBarViewInfo viewInfo)
                        {
                            viewInfo.AllowOverridedState = true;
                            viewInfo.OverridedState = ObjectState.Disabled;
                        }
                    }
                    else if (item is RepositoryItemCheckEdit)
                    {
                        if (e.EditViewInfo is CheckEditViewInfo checkEditViewInfo)
                        {
                            checkEditViewInfo.AllowOverridedState = true;
                            checkEditViewInfo.OverridedState = ObjectState.Disabled;
                            // The view info is recalculated after the state change so the drawn
                            // check box reflects the disabled state.
                            checkEditViewInfo.CalcViewInfo(e.Graphics);
                        }

                    }
                }
                else if (e.Column.ColumnType == typeof(bool))
                {
                    if (e.EditViewInfo is CheckEditViewInfo checkEditViewInfo)
                    {
                        checkEditViewInfo.AllowOverridedState = true;
                        checkEditViewInfo.OverridedState = ObjectState.Disabled;
                        checkEditViewInfo.CalcViewInfo(e.Graphics);
                    }
                }
                else
                {
                    if (e.EditViewInfo is TextEditViewInfo textEditViewInfo)
                    {
                        textEditViewInfo.State = ObjectState.Disabled;
                    }
                }
            }

            // A cell that is read-only only at all keeps its fore color; only read-only content
            // changes it.
            if (!isReadOnlyByCellContent)
            {
                return;
            }

            // For a selected node while the list is focused or editing, only the focused cell
            // becomes GrayText, and the other selected cells keep their selection colors.
            if (mTreeList.Selection.Contains(e.Node))
            {
                if (mTreeList.Focused || mTreeList.ActiveEditor != null)
                {
                    if (mTreeList.FocusedColumn == e.Column && mTreeList.FocusedNode == e.Node)
                    {
                        e.Appearance.ForeColor = SystemColors.GrayText;
                    }

                    return;
                }
            }

            // A selected node that reaches this point means the list is neither focused nor
            // editing. Such a row gets ControlDarkDark, and any node that is not selected gets
            // GrayText.
            if (mTreeList.Selection.Contains(e.Node) && !mTreeList.Focused && mTreeList.ActiveEditor == null)
            {
                e.Appearance.ForeColor = SystemColors.ControlDarkDark;
                return;
            }

            e.Appearance.ForeColor = SystemColors.GrayText;
        }

        public void ShownEditor()
        {
            if (mTreeList.ActiveEditor != null)
            {
                // Makes the open editor use the FocusedCell appearance of the tree list.
                mTreeList.ActiveEditor.Properties.Appearance.Assign(mTreeList.Appearance.FocusedCell);
            }
        }

        /// <summary>
        /// Acts only on column header menus. It walks backwards so that RemoveAt does not shift
        /// items still to be visited, clears every group separator, and removes the sort-ascending
        /// and sort-descending items.
        /// </summary>
        public void PopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null)
            {
                return;
            }

            if (e.Menu.MenuType != TreeListMenuType.Column)
            {
                return;
            }

            for (int i = e.Menu.Items.Count - 1; i >= 0; i--)
            {
                DXMenuItem menuItem = e.Menu.Items[i];
                menuItem.BeginGroup = false;

                if (menuItem.Tag.Equals(TreeListStringId.MenuColumnSortAscending) ||
                    menuItem.Tag.Equals(TreeListStringId.MenuColumnSortDescending))
                {
                    e.Menu.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Menu items kept or removed when XtraTreeListMenuGroups.Fit is set.
        /// </summary>
        private static readonly IList<TreeListStringId> sTreeListMenuGroupFit = new List<TreeListStringId>
        {
            TreeListStringId.MenuColumnBestFit,
            TreeListStringId.MenuColumnBestFitAllColumns
        };

        /// <summary>
        /// Menu items kept or removed when XtraTreeListMenuGroups.Sort is set.
        /// </summary>
        private static readonly IList<TreeListStringId> sTreeListMenuGroupSort = new List<TreeListStringId>
        {
            TreeListStringId.MenuColumnSortAscending,
            TreeListStringId.MenuColumnSortDescending,
            TreeListStringId.MenuColumnClearSorting
        };

        /// <summary>
        /// Menu items kept or removed when XtraTreeListMenuGroups.Customize is set.
        /// </summary>
        private static readonly IList<TreeListStringId> sTreeListMenuGroupCustomize = new List<TreeListStringId>
        {
            TreeListStringId.MenuColumnColumnCustomization
        };

        /// <summary>
        /// Builds a list from the chosen groups plus any extra items. With hideItems true, the
        /// listed items are removed. With hideItems false, only the listed items are kept, and
        /// items whose tag is not a TreeListStringId are removed too. Example: Fit with hideItems
        /// false leaves only the two best-fit items.
        /// </summary>
        public void PopupMenuShowing(PopupMenuShowingEventArgs e, XtraTreeListMenuGroups groups,
            IEnumerable<TreeListStringId> items = null, bool hideItems = false)
        {
            if (e.Menu == null)
            {
                return;
            }

            if (e.Menu.MenuType != TreeListMenuType.Column)
            {
                return;
            }

            List<TreeListStringId> menuList = new List<TreeListStringId>();
            if (groups.HasFlag(XtraTreeListMenuGroups.Fit))
            {
                menuList.AddRange(sTreeListMenuGroupFit);
            }

            if (groups.HasFlag(XtraTreeListMenuGroups.Sort))
            {
                menuList.AddRange(sTreeListMenuGroupSort);
            }

            if (groups.HasFlag(XtraTreeListMenuGroups.Customize))
            {
                menuList.AddRange(sTreeListMenuGroupCustomize);
            }

            if (items != null)
            {
                menuList.AddRange(items);
            }

            for (int i = e.Menu.Items.Count - 1; i >= 0; i--)
            {
                DXMenuItem menuItem = e.Menu.Items[i];

                // Do we hide or show only items specified?
                if ((hideItems && menuItem.Tag is TreeListStringId && menuList.Contains((TreeListStringId)menuItem.Tag)) ||
                    (!hideItems && !(menuItem.Tag is TreeListStringId && menuList.Contains((TreeListStringId)menuItem.Tag))))
                {
                    // A removed item that started a group passes its separator to the item after
                    // it. With items A, B and C, where B begins a group, removing B sets
                    // BeginGroup on C.
                    if (menuItem.BeginGroup && i + 1 < e.Menu.Items.Count)
                    {
                        e.Menu.Items[i + 1].BeginGroup = true;
                    }

                    e.Menu.Items.RemoveAt(i);
                }
            }

            // After removals, the first remaining item must not start with a separator.
            if (e.Menu.Items.Count > 0)
            {
                e.Menu.Items[0].BeginGroup = false;
            }

            foreach (object o in e.Menu.Items)
            {
                if (o is DXMenuItem menuItem)
                {
                    // Only the first item tagged best-fit-all-columns loses its separator; the
                    // loop stops there.
                    if (menuItem.Tag != null && menuItem.Tag.Equals(TreeListStringId.MenuColumnBestFitAllColumns))
                    {
                        menuItem.BeginGroup = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The flag is reset, and a press on an editor button or spin-up button sets it and
        /// recomputes the show mode at once for that cell. In multi-select mode, a plain left click
        /// on a node other than the focused one then clears the selection.
        /// </summary>
        public void MouseDown(MouseEventArgs e)
        {
            mButtonClickedInEditor = false;

            TreeListHitInfo hitInfo = mTreeList.CalcHitInfo(e.Location);
            if (hitInfo == null)
            {
                return;
            }

            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                // The cell's view info is looked up by the hit node in the row infos and then by
                // the hit column.
                CellInfo cell = (mTreeList.ViewInfo.RowsInfo[hitInfo.Node])[hitInfo.Column];
                if (cell != null)
                {
                    EditHitInfo hit = cell.EditorViewInfo.CalcHitInfo(e.Location);
                    if (hit != null)
                    {
                        mButtonClickedInEditor = hit.HitTest == EditHitTest.Button ||
                                                 hit.HitTest == EditHitTest.SpinUpButton;

                        if (mButtonClickedInEditor)
                        {
                            UpdateEditorShowMode(hitInfo.Column, hitInfo.Node);
                        }
                    }
                }
            }

            if (!mTreeList.OptionsSelection.MultiSelect)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Reached only when neither Shift nor Control is held, so the click would start a new
            // selection.
            if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == 0)
            {
                if (hitInfo.Node != null)
                {
                    // Clicking the already focused node keeps the current selection.
                    if (hitInfo.Node != mTreeList.FocusedNode)
                    {
                        mTreeList.Selection.Clear();
                    }
                }
            }
        }

        public void MouseUp(MouseEventArgs e)
        {
            // Currently not used.
        }

        /// <summary>
        /// Walks the node's own tree list view info to its row info, then to the cell info, and
        /// returns that cell's repository item. A null at any step yields null.
        /// </summary>
        private static RepositoryItem GetRepositoryItem(TreeListNode node, TreeListColumn column)
        {
            if (column == null || node == null)
            {
                return null;
            }

            // Some code to get us the custom repository item and some unexplainable null checks.
            TreeListViewInfo info = node.TreeList.ViewInfo;
            if (info == null)
            {
                return null;
            }

            RowInfo rowInfo = info.RowsInfo[node];
            if (rowInfo == null)
            {
                return null;
            }

            CellInfo cellInfo = rowInfo[column];
            return (cellInfo == null) ? null : cellInfo.Item;
        }

        /// <summary>
        /// Sets the column MinWidth property according to the caption width.
        /// </summary>
        public void SetMinColumnWidths()
        {
            // Create Graphics object of TreeList;
            using (Graphics g = mTreeList.CreateGraphics())
            {
                // Go through all columns and measure GDI+ size of caption, set as MinWidth.
                // Need to add some space to the text measured, so we add 24.
                foreach (TreeListColumn col in mTreeList.Columns)
                {
                    // The measured caption width plus 24 is truncated to an integer; a caption
                    // measured at 57.6 gives a MinWidth of 81.
                    col.MinWidth = (int)(global::DevExpress.Utils.Text.TextUtils.GetStringSize(g, col.Caption, col.AppearanceHeader.Font).Width + 24.0);
                }
            }
        }

        /// <summary>
        /// Dispose the customization form if the tree list is destroyed
        /// This ensures that we do not leak delegates into the static hooks it has registered.
        /// </summary>
        private void TreeList_HandleDestroyed(object sender, EventArgs e)
        {
            DisposeCustomizationForm();
        }

        /// <summary>
        /// Dispose the customization form if tree list becomes invisible.
        /// </summary>
        private void TreeList_VisibleChanged(object sender, EventArgs e)
        {
            // This runs on every visibility change, whether the list is being shown or hidden.
            DisposeCustomizationForm();
        }

        /// <summary>
        /// Dispose the customization form if it is open somewhere.
        /// </summary>
        private void DisposeCustomizationForm()
        {
            // The null-conditional calls make this a no-op when no customization form exists. The
            // form is hidden before it is disposed.
            mTreeList?.CustomizationForm?.Hide();
            mTreeList?.CustomizationForm?.Dispose();
        }
    }
}
