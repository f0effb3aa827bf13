using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace JaldaNex.FlexRay.FilterBlock.Utils
{
    internal class Drawing
    {
        /// <summary>
        /// The private constructor blocks instances, so the class is used only through its static
        /// members.
        /// </summary>
        private Drawing()
        {
        }

        /// <summary>
        /// A focused row in a grid without focus gets WindowText. A focused row whose cell is not
        /// focused gets HighlightText, whether it is selected or not, even for a disabled item. In
        /// every other case a disabled item gets GrayText and an enabled one gets WindowText. For
        /// example, Focused|GridFocused|Selected without FocusedCell gives HighlightText, while
        /// Focused|GridFocused|FocusedCell on a disabled item gives GrayText.
        /// </summary>
        private static Color GetForeColor(bool enabledItem, GridRowCellState state)
        {
            if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
            {
                if ((state & GridRowCellState.GridFocused) != GridRowCellState.GridFocused)
                {
                    // focused row but the grid has no focus
                    return SystemColors.WindowText;
                }
                else if (((state & GridRowCellState.FocusedCell) != GridRowCellState.FocusedCell) && ((state & GridRowCellState.Selected) == GridRowCellState.Selected))
                {
                    // focused and selected row, cell not focused
                    return SystemColors.HighlightText;
                }
                else if (((state & GridRowCellState.FocusedCell) != GridRowCellState.FocusedCell) && ((state & GridRowCellState.Selected) != GridRowCellState.Selected))
                {
                    // focused row, not selected, cell not focused
                    return SystemColors.HighlightText;
                }
            }

            if (!enabledItem)
            {
                return SystemColors.GrayText;
            }

            return SystemColors.WindowText;
        }

        internal static void DrawEventFilterCell(IConfiguredEventFilter evFilter, RowCellCustomDrawEventArgs e)
        {
            Rectangle rect = e.Bounds;
            // Inflate(1, 1) grows the rectangle by one pixel on every side, so the fill and the
            // focus frame also cover the cell's border pixels.
            rect.Inflate(1, 1);

            // The cast expects the grid to hand over a GridCellInfo for the cell.
            GridRowCellState state = ((GridCellInfo)e.Cell).State;

            // Draw background
            if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
            {
                e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rect);
            }

            // Draw focus rectangle
            if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Graphics, rect, e.Appearance.ForeColor, e.Appearance.BackColor);
            }

            // Event filters whose activation is Ignored are drawn in the disabled colour.
            Color color = GetForeColor(!(evFilter.Enabled.Value == ActivationFlag.Ignored), state);

            // The icon goes at the cell's top-left corner and the text box is moved 20 px right
            // and 1 px down, and made 20 px narrower and 2 px shorter. For example, bounds (0, 0,
            // 100, 18) become a text box of (20, 1, 80, 16).
            if (e.Column.FieldName == "Name")
            {
                Point pt = e.Bounds.Location;
                e.Graphics.DrawImage(evFilter.Image, pt);
                Rectangle textRect = e.Bounds;
                textRect.Width -= 20;
                textRect.Height -= 2;
                textRect.X += 20;
                textRect.Y += 1;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, textRect, color, TextFormatFlags.EndEllipsis);

                // Setting Handled stops the grid from painting the cell again over this output.
                e.Handled = true;
            }
            else if (e.Column.FieldName == "Enabled")
            {
                // Leaving Handled false lets the grid paint the Enabled editor itself, on top of
                // the background and focus drawn above.
                e.Handled = false;
            }
            else
            {
                Rectangle textRect = e.Bounds;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, textRect, color, TextFormatFlags.EndEllipsis);

                e.Handled = true;
            }
        }

        internal static void DrawFrameFilterCell(IConfiguredFrameFilter frameFilter, RowCellCustomDrawEventArgs e)
        {
            Rectangle rect = e.Bounds;
            rect.Inflate(1, 1);

            GridRowCellState state = ((GridCellInfo)e.Cell).State;

            // Draw background
            if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
            {
                e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rect);
            }

            // Draw focus rectangle
            if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Graphics, rect, e.Appearance.ForeColor, e.Appearance.BackColor);
            }

            // Frame filters are always drawn with the enabled colour, so they are never greyed
            // out.
            Color color = GetForeColor(true, state);

            if (e.Column.FieldName == "Name")
            {
                Point pt = e.Bounds.Location;
                Image pImage = null;
                // The icon follows the schedule segment, and any value other than Static or
                // Dynamic gets the generic FlexRay message icon.
                if (frameFilter.Schedule == ScheduleSegment.Static)
                {
                    pImage = JaldaNex.FlexRay.FilterBlock.Resources.messageFRstatic;
                }
                else if (frameFilter.Schedule == ScheduleSegment.Dynamic)
                {
                    pImage = JaldaNex.FlexRay.FilterBlock.Resources.messageFRdynamic;
                }
                else
                {
                    pImage = JaldaNex.FlexRay.FilterBlock.Resources.messageFR;
                }
                e.Graphics.DrawImage(pImage, pt);
                Rectangle textRect = e.Bounds;
                textRect.Width -= 20;
                textRect.Height -= 2;
                textRect.X += 20;
                textRect.Y += 1;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, textRect, color, TextFormatFlags.EndEllipsis);

                e.Handled = true;
            }
            else if (e.Column.FieldName == "Enabled")
            {
                e.Handled = false;
            }
            else
            {
                Rectangle rText = e.Bounds;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rText, color, TextFormatFlags.EndEllipsis);

                e.Handled = true;
            }
        }

        /// <summary>
        /// Paints the focused-row background and the focus rectangle with the same one-pixel
        /// inflated bounds as the other cell methods, and leaves text and Handled to the caller.
        /// </summary>
        internal static void DrawBackground(RowCellCustomDrawEventArgs e)
        {
            Rectangle rect = e.Bounds;
            rect.Inflate(1, 1);

            GridRowCellState state = ((GridCellInfo)e.Cell).State;

            // Draw background
            if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
            {
                e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rect);
            }

            // Draw focus rectangle
            if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Graphics, rect, e.Appearance.ForeColor, e.Appearance.BackColor);
            }
        }

        internal static void DrawPDUFilterEnabledCell(bool enabled, RowCellCustomDrawEventArgs e)
        {
            // A disabled cell only has its editor marked disabled and gets no background from
            // here. Handled is never set in this method, so the grid still paints the editor.
            if (!enabled)
            {
                DrawDisabledEditors(e);
                return;
            }

            DrawBackground(e);
        }

        /// <summary>
        /// This method has no separate Enabled branch, so every column other than Name is drawn as
        /// text and marked handled.
        /// </summary>
        internal static void DrawPDUFilterCell(IConfiguredPDUFilter pduFilter, RowCellCustomDrawEventArgs e)
        {
            DrawBackground(e);

            // PDU filters without a database connection get the disabled colour, and their Name
            // icon switches to the inactive one.
            Color color = GetForeColor(pduFilter.HasDBConnection, ((GridCellInfo)e.Cell).State);

            if (e.Column.FieldName == "Name")
            {
                Point pt = e.Bounds.Location;
                Image pImage = (pduFilter.HasDBConnection) ? JaldaNex.FlexRay.FilterBlock.Resources.PDU : JaldaNex.FlexRay.FilterBlock.Resources.PDU_inactive_attention;
                e.Graphics.DrawImage(pImage, pt);
                Rectangle textRect = e.Bounds;
                textRect.Width -= 20;
                textRect.Height -= 2;
                textRect.X += 20;
                textRect.Y += 1;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, textRect, color, TextFormatFlags.EndEllipsis);

                e.Handled = true;
            }
            else
            {
                Rectangle rText = e.Bounds;
                // Columns other than Name drop the text by 1 px to line up with the text in the
                // Name column.
                rText.Y += 1;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rText, color, TextFormatFlags.EndEllipsis);

                e.Handled = true;
            }
        }

        internal static void DrawECUFilterCell(IConfiguredECUFilter ecuFilter, RowCellCustomDrawEventArgs e)
        {
            Rectangle rect = e.Bounds;
            rect.Inflate(1, 1);

            GridRowCellState state = ((GridCellInfo)e.Cell).State;

            // Draw background
            if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
            {
                e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rect);
            }

            // Draw focus rectangle
            if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Graphics, rect, e.Appearance.ForeColor, e.Appearance.BackColor);
            }

            Color color = GetForeColor(ecuFilter.HasDBConnection, state);

            // Editors are marked disabled before anything is painted, so the Enabled editor the
            // grid draws afterwards already shows as disabled.
            if (!ecuFilter.HasDBConnection)
            {
                DrawDisabledEditors(e);
            }
            
            if (e.Column.FieldName == "Name")
            {
                Point pt = e.Bounds.Location;
                Image pImage = (ecuFilter.HasDBConnection) ? JaldaNex.FlexRay.FilterBlock.Resources.nodeFR : JaldaNex.FlexRay.FilterBlock.Resources.node_inactive_attention;
                e.Graphics.DrawImage(pImage, pt);
                Rectangle textRect = e.Bounds;
                textRect.Width -= 20;
                textRect.Height -= 2;
                textRect.X += 20;
                textRect.Y += 1;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, textRect, color, TextFormatFlags.EndEllipsis);

                e.Handled = true;
            }
            else if (e.Column.FieldName == "Enabled")
            {
                e.Handled = false;
            }
            else 
            {
                Rectangle rText = e.Bounds;
                rText.Y += 1;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rText, color, TextFormatFlags.EndEllipsis);

                e.Handled = true;
            }
        }

        internal static void DrawFilterPropertyCell(IFilterProperty prop, RowCellCustomDrawEventArgs e)
        {
            // Only the DisplayName and Value columns are custom drawn, and other columns keep the
            // grid's default painting because Handled is not touched.
            if (e.Column.FieldName == "DisplayName" || e.Column.FieldName == "Value")
            {
                if (prop.ReadOnly)
                {
                    // The editor state is set before painting so the grid's editor drawing, if
                    // any, shows as disabled.
                    DrawDisabledEditors(e);
                }
                
                Rectangle rect = e.Bounds;
                rect.Inflate(1, 1);
                
                GridRowCellState state = ((GridCellInfo)e.Cell).State;

                // Draw background
                if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
                {
                    e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rect);
                }

                // Draw focus rectangle
                if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
                {
                    e.Cache.Paint.DrawFocusRectangle(e.Graphics, rect, e.Appearance.ForeColor, e.Appearance.BackColor);
                }

                // A row is greyed when it is read-only or has an empty Name. The ECUFilterProperty
                // base, for example, returns an empty Name.
                Color color = GetForeColor(!prop.ReadOnly && !string.IsNullOrEmpty(prop.Name), state);

                Rectangle rText = e.Bounds;
                rText.Y += 1;
                TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rText, color, TextFormatFlags.EndEllipsis);

                e.Handled = true;
            }
        }

        /// <summary>
        /// Puts the cell's editor view info into a disabled state, choosing the branch by the
        /// column's repository item type, and leaves other editor types unchanged. Each cast
        /// expects the view info type that matches the editor.
        /// </summary>
        internal static void DrawDisabledEditors(RowCellCustomDrawEventArgs e)
        {
            if (e.Column.ColumnEdit is RepositoryItemButtonEdit)
            {
                ButtonEditViewInfo coloredColumnInfo = (ButtonEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;

                // Only the first right-hand button is disabled, and a button edit with no buttons
                // is left as it is.
                if (coloredColumnInfo.RightButtons.Count > 0)
                {
                    coloredColumnInfo.RightButtons[0].State = ObjectState.Disabled;
                }
            }
            else if (e.Column.ColumnEdit is RepositoryItemTextEdit)
            {
                TextEditViewInfo coloredColumnInfo = (TextEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                
                 coloredColumnInfo.State = ObjectState.Disabled;
            }
            else if (e.Column.ColumnEdit is RepositoryItemComboBox)
            {
                ComboBoxViewInfo coloredColumnInfo = (ComboBoxViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                
                coloredColumnInfo.State = ObjectState.Disabled;
            }
            else if (e.Column.ColumnEdit is RepositoryItemCheckEdit)
            {
                CheckEditViewInfo coloredColumnInfo = (CheckEditViewInfo)((GridCellInfo)e.Cell).ViewInfo;

                // Check edits take the disabled look through the override state, and CalcViewInfo
                // then recomputes the layout so the grid draws with that state.
                coloredColumnInfo.AllowOverridedState = true;
                coloredColumnInfo.OverridedState = ObjectState.Disabled;
                coloredColumnInfo.CalcViewInfo(e.Graphics);
            }
        }
    }
}
