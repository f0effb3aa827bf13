/*
 * Paints the cells of the filter grids from the grid's per-cell custom draw event. Each cell
 * drawer first repaints the focus background and focus frame from the cell's state flags. For the
 * name column it then draws an icon followed by shortened text and marks the event handled, while
 * other columns are left to the grid's default painting. GetForeColor picks the text color from
 * the same flags, and DrawDisabledEditors changes an editor's view info so the grid paints it
 * disabled.
 */
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace JaldaNex.J1587.FilterBlock
{
    class Drawing
    {

        private Drawing()
        {
        }

        /// <summary>
        /// Trace of the flags: a focused row in an unfocused grid gives WindowText; a focused row
        /// in a focused grid whose cell is not the focused cell gives HighlightText whether or not
        /// it is selected, since the two tests below cover both cases; the focused cell and
        /// unfocused rows fall through to GrayText for a disabled item or WindowText otherwise.
        /// </summary>
        private static Color GetForeColor(bool enabledItem, GridRowCellState state)
        {
          
            if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
            {
                
                if ((state & GridRowCellState.GridFocused) !=
                    GridRowCellState.GridFocused)
                {
                    return SystemColors.WindowText;
                }
                if ((state & GridRowCellState.FocusedCell) !=
                    GridRowCellState.FocusedCell &&
                    ((state & GridRowCellState.Selected) ==
                    GridRowCellState.Selected))
                {
                    return SystemColors.HighlightText;
                }
                if ((((state & GridRowCellState.FocusedCell) !=
                    GridRowCellState.FocusedCell) && ((state & GridRowCellState.Selected) !=
                    GridRowCellState.Selected)))
                {
                    return SystemColors.HighlightText;
                }
            }
            // Both drawers below pass true, so GrayText is not reached from them.
            if (!enabledItem)
                return SystemColors.GrayText;

            return SystemColors.WindowText;
        }

        internal static void DrawPGFilterCell(IConfiguredParameterFilter pgFilter, RowCellCustomDrawEventArgs e) 
        {
            Rectangle bounds = e.Bounds;
            // Inflate grows the rectangle by one pixel on every side, so bounds (10,5,100,18)
            // become (9,4,102,20) and the fill and frame reach one pixel past the cell.
            bounds.Inflate(1, 1);

            // The cast expects the grid to pass a GridCellInfo; its state bits drive both the
            // background and the text color.
            GridRowCellState state = ((GridCellInfo)e.Cell).State;
            if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
            {
                e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), bounds);
            }
            if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Graphics, bounds, e.Appearance.ForeColor, e.Appearance.BackColor);
            }

            Color colorText = GetForeColor(true, state);
            if (e.Column.FieldName == "NameRaw")
            {
                Point point = e.Bounds.Location;
                Image image = Resources.messageJ1708;
                e.Graphics.DrawImage(image, point);
                Rectangle rect = e.Bounds;
                // Leaves a 20-pixel strip for the icon drawn at the top-left corner and trims one
                // pixel at the top and bottom: bounds (10,5,100,18) give a text rectangle
                // (30,6,80,16).
                rect.Width -= 20;
                rect.Height -= 2;
                rect.X += 20;
                rect.Y += 1;

                // Drops the first four characters of the display text, so the text must be at
                // least four characters long or Substring throws; EndEllipsis shortens text wider
                // than the rectangle.
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, e.DisplayText.Substring(4), e.Appearance.Font, rect, colorText,
                                       System.Windows.Forms.TextFormatFlags.EndEllipsis);
                // Handled tells the grid to skip its default painting for this cell.
                e.Handled = true;
            }
            else
            {
                if (e.Column.FieldName == "Enabled")
                {
                    // With Handled false the grid paints this cell its default way after the
                    // handler returns.
                    e.Handled = false;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Same steps as the parameter drawer, but matches the Name field and draws the node icon.
        /// </summary>
        internal static void DrawNodeFilterCell(IConfiguredNodeFilter nodeFilter, RowCellCustomDrawEventArgs e)
        {
            Rectangle bounds = e.Bounds;
            bounds.Inflate(1, 1);
            GridRowCellState state = ((GridCellInfo)e.Cell).State;
            if ((state & GridRowCellState.Focused) ==
                GridRowCellState.Focused)
            {
                e.Graphics.FillRectangle(
                    e.Appearance.GetBackBrush(e.Cache),
                    bounds);
            }
            if ((state & GridRowCellState.FocusedCell) ==
                GridRowCellState.FocusedCell)
            {
                e.Cache.Paint.DrawFocusRectangle(
                    e.Graphics, bounds,
                    e.Appearance.ForeColor,
                    e.Appearance.BackColor);
            }

            Color colorText = GetForeColor(true, state);
            if (e.Column.FieldName == "Name")
            {
                Point point = e.Bounds.Location;
                Image image = Resources.nodeJ1708;
                e.Graphics.DrawImage(image, point);
                Rectangle rect = e.Bounds;
                rect.Width -= 20;
                rect.Height -= 2;
                rect.X += 20;
                rect.Y += 1;
                
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, e.DisplayText.Substring(4), e.Appearance.Font, rect, colorText,
                                       System.Windows.Forms.TextFormatFlags.EndEllipsis);
                e.Handled = true;
            }
            else
            {
                if (e.Column.FieldName == "Enabled")
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Only the focus background and frame, with no text; Handled is not touched here.
        /// </summary>
        internal static void DrawBackground(RowCellCustomDrawEventArgs e)
        {
            Rectangle bounds = e.Bounds;
            bounds.Inflate(1, 1);
            GridRowCellState state = ((GridCellInfo)e.Cell).State;

            if ((state & GridRowCellState.Focused) ==
                GridRowCellState.Focused)
            {
                e.Graphics.FillRectangle(
                    e.Appearance.GetBackBrush(e.Cache),
                    bounds);
            }
            if ((state & GridRowCellState.FocusedCell) ==
                GridRowCellState.FocusedCell)
            {
                e.Cache.Paint.DrawFocusRectangle(
                    e.Graphics,
                    bounds,
                    e.Appearance.ForeColor,
                    e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// The type tests run in order, so the first matching editor kind wins and the view info is
        /// cast to that kind's type.
        /// </summary>
        internal static void DrawDisabledEditors(RowCellCustomDrawEventArgs e)
        {
            if (e.Column.ColumnEdit is RepositoryItemButtonEdit)
            {
                ButtonEditViewInfo info = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                // Only the first right-side button is disabled; an editor with no right buttons is
                // left unchanged.
                if (info.RightButtons.Count > 0)
                {
                    info.RightButtons[0].State = ObjectState.Disabled;
                }
            } else if (e.Column.ColumnEdit is RepositoryItemTextEdit)
            {
                TextEditViewInfo info = (TextEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                info.State = ObjectState.Disabled;
            } else if (e.Column.ColumnEdit is RepositoryItemComboBox)
            {
                ComboBoxViewInfo info = (ComboBoxViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                info.State = ObjectState.Disabled;
            }
            else if (e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)
            {
                CheckEditViewInfo info = (CheckEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                // Check editors get an overridden state rather than a direct State change, and
                // CalcViewInfo recomputes the view info so the override applies when painting.
                info.AllowOverridedState = true;
                info.OverridedState = ObjectState.Disabled;
                info.CalcViewInfo(e.Graphics);
            }
        }
    }
}
