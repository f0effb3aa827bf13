/*
 * Holds the behaviour shared by one GridView: the host forwards grid events to these handlers, and
 * they act on the view passed to the constructor. The handlers set colours, strip entries from the
 * auto-filter dropdown and from the column header menus, and pick when cell editors open. They
 * also cancel editing of read-only cells, paint the row on past its last column and size column
 * minimum widths. MouseDown stores whether the click hit an editor button, and the focus-change
 * handlers read that flag when they pick the editor show mode. The constructor hooks two grid
 * control events so the column customization form is hidden and disposed when the control is
 * hidden or loses its handle.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Vector.Common.DevExpress
{
    public partial class XtraGridGeneralService
    {
        /// <summary>
        /// Fixed groups of menu item ids; the overload of PopupMenuShowing that takes
        /// XtraGridMenuGroups joins the lists for every flag that is set.
        /// </summary>
        private static readonly IList<GridStringId> sGridMenuGroupFit = new List<GridStringId>()
        {
            GridStringId.MenuColumnBestFit,
            GridStringId.MenuColumnBestFitAllColumns
        };

        private static readonly IList<GridStringId> sGridMenuGroupSort = new List<GridStringId>()
        {
            GridStringId.MenuColumnSortAscending,
            GridStringId.MenuColumnSortDescending,
            GridStringId.MenuColumnClearSorting,
            GridStringId.MenuColumnClearAllSorting
        };

        private static readonly IList<GridStringId> sGridMenuGroupCustomize = new List<GridStringId>()
        {
            GridStringId.MenuColumnColumnCustomization,
            GridStringId.MenuCustomizationFormCaption
        };

        private static readonly IList<GridStringId> sGridMenuGroupFilter = new List<GridStringId>()
        {
            GridStringId.MenuColumnShowFilterEditor,
            GridStringId.MenuColumnFilterEditor,
            GridStringId.MenuColumnClearFilter,
            GridStringId.MenuColumnClearAllFilters,
            GridStringId.MenuColumnAutoFilterRowReal
        };

        private static readonly IList<GridStringId> sGridMenuGroupGroup = new List<GridStringId>()
        {
            GridStringId.MenuColumnGroup,
            GridStringId.MenuColumnUngroup,
            GridStringId.MenuGroupPanelPresentationReal,
            GridStringId.MenuColumn_GroupInterval
        };

        /// <summary>
        /// Both delegates have the same signature and are always called together; their results are
        /// ORed, so either one returning true blocks editing and marks the cell for read-only
        /// drawing.
        /// </summary>
        public delegate bool IsReadOnlyAtAll<in T>(T dataRecord, GridColumn column);

        public delegate bool IsReadOnlyByCellContent<in T>(T dataRecord, GridColumn column);

        private readonly GridView mGridView;
        /// <summary>
        /// Reset to false on every MouseDown and set to true only when that click landed on an
        /// editor button; read only for ButtonEdit cells in UpdateEditorShowMode.
        /// </summary>
        private bool mButtonClickedInEditor;

        public XtraGridGeneralService(GridView gridView)
        {
            // Fails fast on null, because every handler below dereferences the view without
            // checking it.
            mGridView = gridView ?? throw new ArgumentNullException(nameof(gridView));

            mGridView.GridControl.HandleDestroyed += GridControl_HandleDestroyed;
            mGridView.GridControl.VisibleChanged += GridControl_VisibleChanged;

            // Turns off the find panel as soon as the service is attached, whatever the designer
            // set.
            mGridView.OptionsFind.AllowFindPanel = false;
        }

        /// <summary>
        /// Must be called by the host; the constructor does not apply these colours.
        /// </summary>
        public void InitAppearance()
        {
            // Farben überschreiben
            mGridView.Appearance.HorzLine.BackColor = GridColors.GridLines;
            mGridView.Appearance.VertLine.BackColor = GridColors.GridLines;
            mGridView.Appearance.HideSelectionRow.BackColor = SystemColors.Control;
            mGridView.Appearance.HideSelectionRow.ForeColor = Color.Black;
            mGridView.Appearance.EvenRow.BackColor = GridColors.EvenRows;
        }

        public void ShowFilterPopupListBox(FilterPopupListBoxEventArgs e) // Verhindert Anzeige von '(Alle)', '(Leere)' und '(Nicht Leere)' als Optionen im Auto-Filter Dropdown
        {
            if (e.ComboBox == null)
                return;

            string translatedBlanks = GridLocalizer.Active.GetLocalizedString(GridStringId.FilterSelectBlanks);
            string translatedNonBlanks = GridLocalizer.Active.GetLocalizedString(GridStringId.FilterSelectNonBlanks);
            string translatedAll = GridLocalizer.Active.GetLocalizedString(GridStringId.FilterSelectAll);

            // Walks backwards so that RemoveAt only shifts items already checked: with 5 items,
            // removing index 3 leaves indexes 0 to 2 unchanged for the next steps.
            for (int i = e.ComboBox.Items.Count - 1; i >= 0; i--)
            {
                // Compares the display text against the strings of the active localizer, so the
                // match works in whatever language the grid is using.
                string item = e.ComboBox.Items[i].ToString();
                if (item == translatedBlanks || item == translatedNonBlanks || item == translatedAll)
                    e.ComboBox.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Acts only on the column header menu and removes a fixed set of items, plus the group and
        /// ungroup items when grouping is switched off.
        /// </summary>
        public void PopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null)
                return;

            if (e.MenuType != GridMenuType.Column)
                return;

            // Iterates over a snapshot because items are removed from e.Menu.Items inside the
            // loop.
            foreach (DXMenuItem dxMenuItem in e.Menu.Items.ToList())
            {
                // The Tag holds a boxed GridStringId, and Equals on a boxed enum matches only the
                // same enum value.
                if (dxMenuItem.Tag.Equals(GridStringId.MenuColumnSortAscending) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuColumnSortDescending) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuGroupPanelPresentationReal) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuColumnColumnCustomization) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuColumnShowFilterEditor) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuColumnClearFilter) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuFooterCount) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuFooterSum) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuColumnClearAllFilters) ||
                    dxMenuItem.Tag.Equals(GridStringId.MenuColumnAutoFilterRowReal))
                {
                    e.Menu.Items.Remove(dxMenuItem);
                }

                // Gruppierung ist nicht erlaubt
                if (!mGridView.OptionsCustomization.AllowGroup)
                {
                    if (dxMenuItem.Tag.Equals(GridStringId.MenuColumnGroup) ||
                        dxMenuItem.Tag.Equals(GridStringId.MenuColumnUngroup))
                    {
                        e.Menu.Items.Remove(dxMenuItem);
                    }
                }
            }

            // A removed item may have been the one before a separator, so the new first item could
            // start with a group line; clearing BeginGroup prevents a separator at the top.
            DXMenuItem firstMenuItem = e.Menu.Items.FirstOrDefault();
            if (firstMenuItem != null)
                firstMenuItem.BeginGroup = false; // workaround, necessary because no group item after the menu items are removed
        }

        /// <summary>
        /// Unlike the overload above, this one does not check the menu type. With hideItems false
        /// it keeps only the selected ids and removes everything else, including items whose Tag is
        /// not a GridStringId. With hideItems true it removes only the selected ids.
        /// </summary>
        public void PopupMenuShowing(PopupMenuShowingEventArgs e, XtraGridMenuGroups groups, IEnumerable<GridStringId> items = null, bool hideItems = false)
        {
            if (e.Menu == null)
                return;

            // Duplicates from overlapping groups or from items do no harm, because the list is
            // used only through Contains.
            List<GridStringId> selectedItems = new List<GridStringId>();

            if (groups.HasFlag(XtraGridMenuGroups.Fit))
                selectedItems.AddRange(sGridMenuGroupFit);

            if (groups.HasFlag(XtraGridMenuGroups.Sort))
                selectedItems.AddRange(sGridMenuGroupSort);

            if (groups.HasFlag(XtraGridMenuGroups.Customize))
                selectedItems.AddRange(sGridMenuGroupCustomize);

            if (groups.HasFlag(XtraGridMenuGroups.Filter))
                selectedItems.AddRange(sGridMenuGroupFilter);

            if (groups.HasFlag(XtraGridMenuGroups.Group))
                selectedItems.AddRange(sGridMenuGroupGroup);

            if (items != null)
                selectedItems.AddRange(items);

            // Walks backwards so removals do not skip items.
            for (int i = e.Menu.Items.Count - 1; i >= 0; i--)
            {
                DXMenuItem menuItem = e.Menu.Items[i];
                if (
                    (!hideItems || (menuItem.Tag is GridStringId && selectedItems.Contains((GridStringId)menuItem.Tag))) &&
                    (hideItems || (!(menuItem.Tag is GridStringId) || !selectedItems.Contains((GridStringId)menuItem.Tag)))
                    )
                {
                    // Passes a removed item's separator on to the next item. For A, B (begins
                    // group), C, removing B gives C the separator, so the line between A and C
                    // stays.
                    if (menuItem.BeginGroup && i + 1 < e.Menu.Items.Count)
                        e.Menu.Items[i + 1].BeginGroup = true;

                    e.Menu.Items.RemoveAt(i);
                }
            }

            // Same top separator cleanup as in the other overload.
            if (e.Menu.Items.Count > 0)
                e.Menu.Items[0].BeginGroup = false; // workaround, necessary because no group item after the menu items are removed
        }

        public void FocusedColumnChanged(FocusedColumnChangedEventArgs e)
        {
            // Pairs the new column with the row that is currently focused.
            UpdateEditorShowMode(e.FocusedColumn, mGridView.FocusedRowHandle);
        }

        public void FocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            // Pairs the new row with the column that is currently focused.
            UpdateEditorShowMode(mGridView.FocusedColumn, e.FocusedRowHandle);
        }

        /// <summary>
        /// Only a click inside a row cell whose editor reports Button or FixedButton sets the flag;
        /// every other path leaves it false.
        /// </summary>
        public void MouseDown(MouseEventArgs e)
        {
            mButtonClickedInEditor = false;

            if (!(mGridView.CalcHitInfo(e.Location) is GridHitInfo gridViewHitInfo))
                return;

            if (!gridViewHitInfo.InRowCell)
                return;

            if (!(mGridView.GetViewInfo() is GridViewInfo gridViewInfo))
                return;

            if (!(gridViewInfo.GetGridCellInfo(gridViewHitInfo) is GridCellInfo gridCellInfo))
                return;

            BaseEditViewInfo baseEditViewInfo = gridCellInfo.ViewInfo;
            if (baseEditViewInfo == null)
                return;

            // The editor's hit test works in cell-relative coordinates. A click at (150, 40) in a
            // cell whose bounds start at (120, 30) is tested at (30, 10).
            EditHitInfo hitInfo = baseEditViewInfo.CalcHitInfo(new Point(e.X - gridCellInfo.Bounds.X, e.Y - gridCellInfo.Bounds.Y));
            if (hitInfo != null)
                mButtonClickedInEditor = hitInfo.HitTest == EditHitTest.Button || hitInfo.HitTest == EditHitTest.FixedButton;
        }

        /// <summary>
        /// Picks the grid-wide EditorShowMode from the repository item type of the cell now
        /// focused. Because the setting is for the whole view, it is recalculated on every row or
        /// column focus change.
        /// </summary>
        private void UpdateEditorShowMode(GridColumn column, int rowHandle) // Workaround, damit Multiline nach dem 'Alle anzeigen'-Button aktiv bleibt, https://www.devexpress.com/Support/Center/Question/Details/T616953
        {
            if (column == null)
                return;

            // The new item row is accepted even though it does not count as a valid row handle.
            if (!mGridView.IsValidRowHandle(rowHandle) && !mGridView.IsNewItemRow(rowHandle))
                return;

            if (!(mGridView.GetViewInfo() is GridViewInfo gridViewInfo))
                return;

            if (!(gridViewInfo.GetGridCellInfo(rowHandle, column) is GridCellInfo gridCellInfo))
                return;

            if (!(gridCellInfo.Editor is RepositoryItem editor))
                return;

            // Checkboxes, track bars, hyperlinks and radio groups respond to the first mouse down,
            // without a prior click to focus the cell.
            if (editor is RepositoryItemCheckEdit ||
                editor is RepositoryItemTrackBar ||
                editor is RepositoryItemHyperLinkEdit ||
                editor is RepositoryItemRadioGroup)
            {
                // immer aktiv
                mGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            }
            else if (editor is RepositoryItemButtonEdit)
            {
                // With buttons shown on every row, Click mode is required so the buttons stay
                // visible; otherwise a press on an editor button opens the editor at once, and a
                // press elsewhere needs the cell to be focused first.
                if (mGridView.OptionsView.ShowButtonMode == ShowButtonModeEnum.ShowAlways) //'Alle Buttons anzeigen' ist aktiv
                {
                    mGridView.OptionsBehavior.EditorShowMode = EditorShowMode.Click; // muss zwingend Click sein, um die Buttons immer anzeigen zu können
                }
                else if (mButtonClickedInEditor)
                {
                    mGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
                }
                else
                {
                    mGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused; // nur aktiv, wenn zuvor schon die aktive Zelle angeklickt wurde
                }
            }
            else
            {
                mGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused; // nur aktiv, wenn zuvor schon die aktive Zelle angeklickt wurde
            }
        }

        public void ShowingEditor<T>(CancelEventArgs e, T dataRecord, GridColumn column, IsReadOnlyAtAll<T> callbackIsReadOnlyAtAll, IsReadOnlyByCellContent<T> callbackIsReadOnlyByCellContent)
            where T : class
        {
            // A null record returns without setting Cancel, so the editor opens.
            if (dataRecord == null)
                return;

            // Both callbacks always run; the second is not skipped when the first already returns
            // true.
            bool tmpIsReadOnlyAtAll = callbackIsReadOnlyAtAll(dataRecord, column);
            bool tmpIsReadOnlyByCellContent = callbackIsReadOnlyByCellContent(dataRecord, column);

            ShowingEditor(e, tmpIsReadOnlyAtAll, tmpIsReadOnlyByCellContent);
        }

        public void ShowingEditor(CancelEventArgs e, bool isReadOnlyAtAll, bool isReadOnlyByCellContent)
        {
            // Only ever sets Cancel to true, so a cancellation made earlier by another handler
            // stays in place.
            if (isReadOnlyAtAll || isReadOnlyByCellContent)
                e.Cancel = true;
        }

        public void CustomDrawCell<T>(RowCellCustomDrawEventArgs e, IsReadOnlyAtAll<T> callbackIsReadOnlyAtAll, IsReadOnlyByCellContent<T> callbackIsReadOnlyByCellContent)
            where T : class
        {
            if (e.Column == null)
                return;

            // Invalid row handles get no drawing at all, neither the read-only state nor the row
            // continuation.
            if (!mGridView.IsValidRowHandle(e.RowHandle))
                return;

            bool isReadOnlyAtAll = false;
            bool isReadOnlyByCellContent = false;

            // When the row is not a T, both flags stay false and the cell is drawn as editable.
            if (mGridView.GetRow(e.RowHandle) is T row)
            {
                isReadOnlyAtAll = callbackIsReadOnlyAtAll(row, e.Column);
                isReadOnlyByCellContent = callbackIsReadOnlyByCellContent(row, e.Column);
            }

            CustomDrawCell(e, isReadOnlyAtAll, isReadOnlyByCellContent);
        }

        public void CustomDrawCell(RowCellCustomDrawEventArgs e, bool isReadOnlyAtAll, bool isReadOnlyByCellContent)
        {
            // Read-only drawing runs first, then the continuation, which only adds painting past
            // the last column.
            CustomDrawCellReadOnlyInactiveState(e, isReadOnlyAtAll, isReadOnlyByCellContent);
            CustomDrawCellRowContinuation(e);
        }

        private static BaseEditViewInfo GetViewInfo(RowCellCustomDrawEventArgs e)
        {
            if (e is null) return null;

            return (e.Cell as GridCellInfo)?.ViewInfo;
        }

        public void CustomDrawCellRowContinuation(RowCellCustomDrawEventArgs e)
        {
            if (e.Column == null)
                return;

            if (e.Graphics == null)
                return;

            // With ColumnAutoWidth on, the columns fill the panel and no free space is left to
            // paint.
            if (mGridView.OptionsView.ColumnAutoWidth)
                return;

            bool isMasterRowExpanded = mGridView.GetMasterRowExpanded(e.RowHandle);

            // make sure current row continues after last column if there's space
            if (e.Column == mGridView.VisibleColumns[mGridView.VisibleColumns.Count - 1])
            {
                if (!(mGridView.GetViewInfo() is GridViewInfo gridViewInfo))
                    return;

                // Free width right of the columns: a panel 800 px wide with 650 px of columns
                // leaves 150.
                int remainingSpace = gridViewInfo.ViewRects.ColumnPanelWidth - gridViewInfo.ViewRects.ColumnTotalWidth;
                if (remainingSpace > 0)
                {
                    // restricts the remaining space to its view and draws it in the current row appearance (selected/alternated etc.)
                    Rectangle drawRectangle = new Rectangle(
                        (int)e.Graphics.ClipBounds.X,
                        (int)e.Graphics.ClipBounds.Y,
                        (int)e.Graphics.ClipBounds.Width + remainingSpace - 1,
                        (int)e.Graphics.ClipBounds.Height);

                    // Widens the clip by the free width so the fill below can reach past the
                    // cell's own clip bounds.
                    e.Graphics.Clip = new Region(drawRectangle);

                    // Precedence is focused selection, then selection while the grid control lacks
                    // focus, then the OddRow brush for handles divisible by two, the EvenRow brush
                    // for the rest, and the plain Row brush when those appearances are off.
                    bool selected = mGridView.OptionsSelection.EnableAppearanceFocusedRow && mGridView.IsRowSelected(e.RowHandle);
                    bool focused = mGridView.IsFocusedView && selected;
                    bool unfocused = !mGridView.GridControl.ContainsFocus && mGridView.GridControl.FocusedView == mGridView && selected;
                    bool odd = (e.RowHandle % 2) == 0 && mGridView.OptionsView.EnableAppearanceOddRow;
                    bool even = (e.RowHandle % 2) != 0 && mGridView.OptionsView.EnableAppearanceEvenRow;
                    Brush brush = focused ? mGridView.PaintAppearance.SelectedRow.GetBackBrush(e.Cache)
                        : unfocused ? mGridView.PaintAppearance.HideSelectionRow.GetBackBrush(e.Cache)
                        : odd ? mGridView.PaintAppearance.OddRow.GetBackBrush(e.Cache)
                        : even ? mGridView.PaintAppearance.EvenRow.GetBackBrush(e.Cache)
                        : mGridView.PaintAppearance.Row.GetBackBrush(e.Cache);
                    // Starts one pixel right of the cell and one above it, three pixels taller.
                    // For a cell with Right 700, Y 40 and Height 20, and 150 px free, it is X 701,
                    // Y 39, width 149, height 23.
                    Rectangle additionalRectangle = new Rectangle(
                        e.Bounds.Right + 1,
                        e.Bounds.Y - 1,
                        remainingSpace - 1,
                        e.Bounds.Height + 3);
                    Pen pen = mGridView.PaintAppearance.HorzLine.GetBackPen(e.Cache);

                    // The bottom grid line is left out when the detail rows are expanded beneath.
                    if (!isMasterRowExpanded)
                    {
                        e.Graphics.DrawLine(pen, additionalRectangle.X, additionalRectangle.Y + additionalRectangle.Height - 1, additionalRectangle.Right, additionalRectangle.Bottom - 1);
                    }
                    // The fill ends one pixel above the bottom line. In the example it covers y 39
                    // to 60 and leaves the line at y 61 visible.
                    e.Graphics.FillRectangle(brush, additionalRectangle.X + 1, additionalRectangle.Y, additionalRectangle.Width, additionalRectangle.Height - 1);
                }
            }

            // Leaves the grid's default cell painting in place; this method only adds to it.
            e.Handled = false;
        }

        public void ShownEditor()
        {
            // Workaround, um die Grid-Selection-Colors auf die Repository-Colors zu kopieren
            if (mGridView.ActiveEditor != null)
                mGridView.ActiveEditor.Properties.Appearance.Assign(mGridView.PaintAppearance.FocusedCell);
        }

        public void SetColumnMinWidths()
        {
            if (mGridView == null)
                return;

            // Minimale Spaltenbreite = Breite des CaptionTexts + Abstand (= 12 px) + 12 px für das Menüsymbol des mGridView.OptionsView.ShowColumnHeaderDropDownButton = 24 px
            using (Graphics gr = mGridView.GridControl.CreateGraphics())
            {
                foreach (GridColumn column in mGridView.Columns)
                {
                    // Each caption is measured in its header font, and 24 px are added for padding
                    // and the dropdown button: a caption 60 px wide gives a MinWidth of 84.
                    column.MinWidth = TextUtils.GetStringSize(gr, column.Caption, column.AppearanceHeader.Font).Width + 24;
                }
            }
        }

        private void GridControl_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the control and destroying its handle both close the customization form. When
            // no form exists, the null-conditional calls do nothing.
            DisposeCustomizationForm();
        }

        private void GridControl_HandleDestroyed(object sender, EventArgs e)
        {
            DisposeCustomizationForm();
        }

        private void DisposeCustomizationForm()
        {
            // Hides the form before disposing it.
            mGridView?.CustomizationForm?.Hide();
            mGridView?.CustomizationForm?.Dispose();
        }
    }
}
