/*
 * Static helpers for a DevExpress GridView that collect the non-negative row handles that are
 * selected, with or without the focused row, and custom-draw cells from RowCellCustomDraw
 * handlers. Most Draw methods first paint the selection background and focus frame through
 * DrawBackGround. They then pick a text colour with GetForeColor from the cell state and an
 * enabled flag, draw the text themselves and set e.Handled. Columns they do not draw get Handled
 * set to false or left unchanged. DrawDisabledEditors switches the cell's editor view info to the
 * disabled state, and that state shows when the grid paints the editor itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Controls;

namespace JaldaNex.StateMonitor.Utils
{
    sealed class GridHelper
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated; every member is static.
        /// </summary>
        private GridHelper()
        {

        }

        /// <summary>
        /// Uses the dictionary as a set, so a focused row that is also selected is counted once,
        /// and skips negative handles. Example: with rows 3 and 5 selected and 5 focused the result
        /// is {3, 5}; with 7 focused instead it is {3, 5, 7}.
        /// </summary>
        private static ICollection<int> GetSelectedAndFocusedRowHandlesInternal(GridView gridView)
        {
            // A null view yields an empty collection, so callers get a count of zero rather than
            // an exception.
            if (gridView == null)
            {
                return new List<int>();
            }
            Dictionary<int, int> rowHandlesByKey = new Dictionary<int, int>();
            int[] selectedRows = gridView.GetSelectedRows();
            foreach (int rowHandle in selectedRows)
            {
                if (rowHandle >= 0)
                {
                    rowHandlesByKey[rowHandle] = rowHandle;
                }
            }
            // The focused row hasn't been selected:
            if (gridView.FocusedRowHandle >= 0)
            {
                rowHandlesByKey[gridView.FocusedRowHandle] = gridView.FocusedRowHandle;
            }
            // The key collection stays tied to the dictionary; the public wrappers copy it into a
            // new List before handing it out.
            return rowHandlesByKey.Keys;
        }

        /// <summary>
        /// Keeps only non-negative handles from the selection, in the order GetSelectedRows returns
        /// them, and does not add the focused row.
        /// </summary>
        private static ICollection<int> GetSelectedRowHandlesInternal(GridView gridView)
        {
            if (gridView == null)
            {
                return new List<int>();
            }

            List<int> ret = new List<int>();

            int[] selectedRows = gridView.GetSelectedRows();
            foreach (int rowHandle in selectedRows)
            {
                if (rowHandle >= 0)
                {
                    ret.Add(rowHandle);
                }
            }
            return ret;
        }

        internal static int GetSelectedAndFocusedRowsCount(GridView gridView)
        {
            // A focused row that is also selected counts once.
            ICollection<int> rowHandles = GetSelectedAndFocusedRowHandlesInternal(gridView);
            return rowHandles.Count;
        }

        internal static List<int> GetSelectedAndFocusedRowHandles(GridView gridView)
        {
            return new List<int>(GetSelectedAndFocusedRowHandlesInternal(gridView));
        }

        internal static List<int> GetSelectedRowHandles(GridView gridView)
        {
            return new List<int>(GetSelectedRowHandlesInternal(gridView));
        }

        /// <summary>
        /// A selected cell in a focused grid gets HighlightText unless it is the focused cell, and
        /// a selected cell in an unfocused grid gets WindowText even when disabled. The selected
        /// focused cell and every unselected cell fall through to GrayText when disabled and
        /// WindowText otherwise.
        /// </summary>
        private static Color GetForeColor(GridRowCellState state, bool enabled)
        {
            if ((state & GridRowCellState.Selected) == GridRowCellState.Selected)
            {
                if ((state & GridRowCellState.GridFocused) != GridRowCellState.GridFocused)
                {
                    return SystemColors.WindowText;
                }
                else if ((state & GridRowCellState.FocusedCell) != GridRowCellState.FocusedCell &&
                    (state & GridRowCellState.Focused) == GridRowCellState.Focused)
                {
                    return SystemColors.HighlightText;
                }
                else if ((state & GridRowCellState.FocusedCell) != GridRowCellState.FocusedCell &&
                    (state & GridRowCellState.Focused) != GridRowCellState.Focused)
                {
                    return SystemColors.HighlightText;
                }
            }

            if(!enabled)
            {
                return SystemColors.GrayText;
            }

            return SystemColors.WindowText;
        }

        private static void DrawBackGround(RowCellCustomDrawEventArgs e)
        {
            Rectangle bounds = e.Bounds;
            // Grows the rectangle by one pixel on every side, so width and height grow by two and
            // the fill and focus frame reach one pixel past the cell bounds.
            bounds.Inflate(1, 1);

            GridRowCellState state = ((GridCellInfo)e.Cell).State;

            // Only selected cells get a background fill from this method.
            if ((state & GridRowCellState.Selected) == GridRowCellState.Selected)
            {
                e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), bounds);
            }
            // The focus frame uses the appearance colours, so it follows the same colour scheme as
            // the cell.
            if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Graphics, bounds, e.Appearance.ForeColor, e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Draws the symbol 6 pixels below the cell's top-left corner and the text in a rectangle
        /// shifted 20 pixels right and 6 down, in bold when the presenter is Trigged. Example: a
        /// cell at (0, 0, 150, 24) gives text bounds (20, 6, 130, 22) and asks
        /// GetDynamicDisplayText for text that fits 118 pixels.
        /// </summary>
        internal static void DrawLegendNameCell(LegendSignalPresenter presenter, RowCellCustomDrawEventArgs e)
        {
            DrawBackGround(e);

            GridRowCellState state = ((GridCellInfo)e.Cell).State;
            Color foreColor = GetForeColor(state, presenter.Item.Active);

            Point iconPosition = e.Bounds.Location;
            iconPosition.Y += 6;
            if (presenter.Item.Symbol != null)
            {
                e.Graphics.DrawImage(presenter.Item.Symbol, iconPosition);
            }
            // outlook behavior
            Rectangle bounds = e.Bounds;
            bounds.Width -= 20;
            bounds.Height -= 2;
            bounds.X += 20;
            bounds.Y += 6;
            if (presenter.Trigged)
            {
                using (SolidBrush brush = new SolidBrush(foreColor))
                using (Font bold = new Font(e.Appearance.Font, FontStyle.Bold))
                {
                    string str = presenter.Item.GetDynamicDisplayText(e.Graphics, bold, bounds.Width - 12);

                    // FrameState items are drawn in the regular font with an ellipsis even when
                    // Trigged, so the bold font only shows for other renderer types.
                    if (presenter.Item.RendererType != DrawType.FrameState)
                        TextRenderer.DrawText(e.Graphics, str, bold, bounds, foreColor, TextFormatFlags.Default);
                    else
                        TextRenderer.DrawText(e.Graphics, str, e.Appearance.Font, bounds, foreColor, TextFormatFlags.EndEllipsis);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    string str = presenter.Item.GetDynamicDisplayText(e.Graphics, e.Appearance.Font, bounds.Width - 12);
                    
                    if (presenter.Item.RendererType != DrawType.FrameState)
                        TextRenderer.DrawText(e.Graphics, str, e.Appearance.Font, bounds, foreColor, TextFormatFlags.Default);
                    else
                        TextRenderer.DrawText(e.Graphics, str, e.Appearance.Font, bounds, foreColor, TextFormatFlags.EndEllipsis);
                }
            }

            // Marks the cell as painted so the grid does not draw its default content over it.
            e.Handled = true;
        }

        internal static void DrawLegendValueCell(LegendSignalPresenter presenter, RowCellCustomDrawEventArgs e)
        {
            DrawBackGround(e);

            GridRowCellState state = ((GridCellInfo)e.Cell).State;
            Color foreColor = GetForeColor(state, presenter.Item.Active);

            Rectangle bounds = e.Bounds;
            // Vertically centres the text on the symbol height. Without a symbol the full cell
            // bounds are used, as in the name cell.
            if (presenter.Item.Symbol != null)
            {
                // Example: a 24-pixel cell and a 16-pixel symbol give an offset of 4, so the text
                // area moves down 4 and shrinks to 20 pixels; a symbol taller than the cell gives
                // a negative offset.
                bounds.Height -= (e.Bounds.Height - presenter.Item.Symbol.Height) / 2;
                bounds.Y += (e.Bounds.Height - presenter.Item.Symbol.Height) / 2;
            }

            using (SolidBrush brush = new SolidBrush(foreColor))
            {
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, bounds, foreColor, TextFormatFlags.EndEllipsis);
            }

            e.Handled = true;
        }

        internal static void DrawSignalConfigurationNameCell(ObjectConfigurationPresenterBase presenter, RowCellCustomDrawEventArgs e)
        {
            // Inactive items get their editor view info switched to disabled before any drawing,
            // so columns left to the grid also look disabled.
            if (!presenter.Item.Active)
            {
                DrawDisabledEditors(e);
            }

            // The background and focus frame are drawn for every column, including those later
            // handed back to the grid.
            DrawBackGround(e);

            GridRowCellState state = ((GridCellInfo)e.Cell).State;
            Color foreColor = GetForeColor(state, presenter.Item.Active);

            // Columns are matched by their Name string; any other name reaches the final else and
            // is left to the grid.
            if (e.Column.Name == "colName")
            {
                Point iconPosition = e.Bounds.Location;
                iconPosition.Y += 1;
                if (presenter.Item.Symbol != null)
                {
                    e.Graphics.DrawImage(presenter.Item.Symbol, iconPosition);
                }
                // outlook behavior
                Rectangle bounds = e.Bounds;
                // Same layout as the legend name cell, but with a 1-pixel icon offset and the text
                // moved only 2 pixels down.
                bounds.Width -= 20;
                bounds.Height -= 2;
                bounds.X += 20;
                bounds.Y += 2;
                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    string str = presenter.Item.GetDynamicDisplayText(e.Graphics, e.Appearance.Font, bounds.Width - 12);
                     
                    if (presenter.Item.RendererType != DrawType.FrameState)
                        TextRenderer.DrawText(e.Graphics, str, e.Appearance.Font, bounds, foreColor, TextFormatFlags.Default);
                    else
                        TextRenderer.DrawText(e.Graphics, str, e.Appearance.Font, bounds, foreColor, TextFormatFlags.EndEllipsis);
                }
                e.Handled = true;
            }
            else if (e.Column.Name == "colStateType")
            {
                // FrameState items show the state type in the disabled colour, except where
                // GetForeColor's selection rules take precedence.
                if (presenter.Item.RendererType == DrawType.FrameState)
                    foreColor = GetForeColor(state, false);

                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, e.Bounds, foreColor, TextFormatFlags.EndEllipsis);
                }

                e.Handled = true;
            }
            else if (e.Column.Name == "colDisplayMode")
            {
                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, e.Bounds, foreColor, TextFormatFlags.EndEllipsis);
                }

                e.Handled = true;
            }
            else if (e.Column.Name == "colDrawMissingData")
            {
                if (presenter.Item.RendererType == DrawType.FrameState)
                {
                    // The editor is disabled but Handled is not set here, so the grid paints the
                    // disabled editor itself.
                    DrawDisabledEditors(e);
                }
                else
                    e.Handled = false;
            } 
            else
                e.Handled = false;
        }

        internal static void DrawPropertyCell(ObjectConfigurationProperty property, RowCellCustomDrawEventArgs e)
        {
            DrawBackGround(e);

            GridRowCellState state = ((GridCellInfo)e.Cell).State;
            // The enabled flag is the inverse of ReadOnly, so read-only properties get GrayText
            // outside the selection rules.
            Color foreColor = GetForeColor(state, !property.ReadOnly);

            // Only read-only names are drawn here; editable names reach the final else with
            // Handled false.
            if (property.ReadOnly && e.Column.Name == "colAttributeName")
            {
                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, e.Bounds, foreColor, TextFormatFlags.EndEllipsis);
                }

                e.Handled = true;
            }
            else if (e.Column.Name == "colAttributeValue")
            {
                // Colour and check box values keep the grid's own editor painting, switched to
                // disabled only when read-only; every other value type is drawn as plain text.
                if (property is ColorEditProperty || property is CheckBoxProperty)
                {
                    if (property.ReadOnly)
                    {
                        DrawDisabledEditors(e);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(foreColor))
                    {
                        TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, e.Bounds, foreColor, TextFormatFlags.EndEllipsis);
                    }

                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        internal static void DrawColorMappingCell(ValueConfigurationPresenter property, RowCellCustomDrawEventArgs e)
        {
            // When colour value definitions are disabled, every column's editor is disabled, but
            // only gridColumnValueDefinition is drawn here and the other columns keep Handled as
            // it was. When the definitions are enabled, the grid draws every column.
            if (!property.ColorValueDefinitionsEnabled)
            {
                DrawDisabledEditors(e);
            }

            if (!property.ColorValueDefinitionsEnabled)
            {
                if (e.Column.Name == "gridColumnValueDefinition")
                {
                    DrawBackGround(e);

                    GridRowCellState state = ((GridCellInfo)e.Cell).State;
                    Color foreColor = GetForeColor(state, property.ColorValueDefinitionsEnabled);

                    using (SolidBrush brush = new SolidBrush(foreColor))
                    {
                        TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, e.Bounds, foreColor, TextFormatFlags.EndEllipsis);
                    }

                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// The branches are tried in order and only the first matching type runs. Each cast assumes
        /// the cell's ViewInfo belongs to the matching editor type, and any other view info throws
        /// InvalidCastException.
        /// </summary>
        internal static void DrawDisabledEditors(RowCellCustomDrawEventArgs e)
        {
            if (e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)
            {
                ButtonEditViewInfo viewInfo = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                if (viewInfo.RightButtons.Count > 0)
                {
                    // Only the first right-hand button is disabled; an editor with no right
                    // buttons is left unchanged.
                    viewInfo.RightButtons[0].State = ObjectState.Disabled;
                }
            }
            else if (e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)
            {
                TextEditViewInfo viewInfo = (TextEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                viewInfo.State = ObjectState.Disabled;
            }
            else if (e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemComboBox)
            {
                ComboBoxViewInfo viewInfo = (ComboBoxViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                viewInfo.State = ObjectState.Disabled;
            }
            else if (e.Column.ColumnEdit is CustomRepositoryColorEdit)
            {
                ColorEditViewInfo viewInfo = (ColorEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                viewInfo.State = ObjectState.Disabled;
            }
            else if (e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)
            {
                CheckEditViewInfo viewInfo = (CheckEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                
                // The check edit takes an overridden state, and CalcViewInfo recomputes its view
                // info with that state for this paint.
                viewInfo.AllowOverridedState = true;
                viewInfo.OverridedState = ObjectState.Disabled;
                viewInfo.CalcViewInfo(e.Graphics);
            }
        }
    }
}
