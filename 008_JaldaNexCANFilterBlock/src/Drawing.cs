/*
 * Custom-paints grid cells for event, frame and ECU filter rows and for filter property rows, each
 * method being given one row's filter object and the cell's draw event arguments. Each method
 * fills the background when the row is focused and draws a focus rectangle around the focused
 * cell. GetForeColor then picks the text colour from the item's enabled state and the cell state.
 * The Name column gets a 20-pixel icon before its text, the Enabled column is left to the grid's
 * own painting, and other columns get plain text. DrawDisabledEditors marks a cell's editor view
 * info as disabled before that painting happens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace JaldaNex.CAN.FilterBlock
{
	internal class Drawing
	{
		private Drawing()
		{
		}

		/// <summary>
		/// For a focused row: if the grid itself lacks focus the text is WindowText, and if the
		/// grid has focus but this is not the focused cell it is HighlightText whether or not the
		/// row is selected. The focused cell of a focused grid, and any cell in an unfocused row,
		/// falls through to the enabled check. For example, Focused|GridFocused|FocusedCell with
		/// enabledItem false yields GrayText.
		/// </summary>
		private static Color GetForeColor(bool enabledItem, GridRowCellState state)
		{
			if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
			{
				if ((state & GridRowCellState.GridFocused) != GridRowCellState.GridFocused)
				{
					return SystemColors.WindowText;
				}
				else if (((state & GridRowCellState.FocusedCell) != GridRowCellState.FocusedCell) && ((state & GridRowCellState.Selected) == GridRowCellState.Selected))
				{
					return SystemColors.HighlightText;
				}
				else if (((state & GridRowCellState.FocusedCell) != GridRowCellState.FocusedCell) && ((state & GridRowCellState.Selected) != GridRowCellState.Selected))
				{
					return SystemColors.HighlightText;
				}
			}

			if (! enabledItem)
				return SystemColors.GrayText;

			return SystemColors.WindowText;
		}

		internal static void DrawEventFilterCell(IConfiguredEventFilter evFilter, RowCellCustomDrawEventArgs e)
		{
			Rectangle rectBounds = e.Bounds;
			// Grows the rectangle by one pixel on every side, e.g. (10,5,100,20) becomes
			// (9,4,102,22), so the fill and focus rectangle reach past the cell bounds.
			rectBounds.Inflate(1, 1);

			// The cast assumes the grid supplies a GridCellInfo; any other cell type throws here.
			GridRowCellState state = ((GridCellInfo) e.Cell).State;

			if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
			{
				// Fill the background if the row is focused
				e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rectBounds);
			}

			if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
			{
				// Draw the focus rectangle if the cell is focused
				e.Cache.Paint.DrawFocusRectangle(e.Graphics, rectBounds, e.Appearance.ForeColor,
					e.Appearance.BackColor);
			}

			// Text is greyed only when the filter's Enabled value is Ignored.
			Color foreColor = GetForeColor(evFilter.Enabled.Value != ActivationFlag.Ignored, state);

			if (e.Column.FieldName == "Name")
			{
				Point pt = e.Bounds.Location;

				using (Image eventIcon = Resources.CANErrorEvent)
				{
					e.Graphics.DrawImage(eventIcon, pt);
				}

				// Text starts 20 pixels right of the icon drawn at the top-left corner, with a
				// 1-pixel top and bottom margin, e.g. bounds (0,0,150,20) become (20,1,130,18).
				Rectangle rectTemp = e.Bounds;
				rectTemp.Width -= 20;
				rectTemp.Height -= 2;
				rectTemp.X += 20;
				rectTemp.Y += 1;

				TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rectTemp,
					foreColor, TextFormatFlags.EndEllipsis);

				// Handled set to true stops the grid from painting this cell over the custom
				// drawing.
				e.Handled = true;
			}
			else if (e.Column.FieldName == "Enabled")
			{
					// Leaving Handled false lets the grid draw the Enabled column's own editor.
					e.Handled = false;
			}
			else
			{
				// Unlike the ECU and property cells, the text here uses the bounds without a
				// one-pixel downward shift.
				Rectangle rectText = e.Bounds;
				
				TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rectText,
					foreColor, TextFormatFlags.EndEllipsis);

				e.Handled = true;
			}
		}

		internal static void DrawFrameFilterCell(IConfiguredFrameFilter frameFilter, RowCellCustomDrawEventArgs e)
		{
			Rectangle rectBounds = e.Bounds;
			rectBounds.Inflate(1, 1);

			GridRowCellState state = ((GridCellInfo)e.Cell).State;
			if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
			{
				// Fill the background if the row is focused
				e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rectBounds);
			}
			if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
			{
				// Draw the focus rectangle if the cell is focused
				e.Cache.Paint.DrawFocusRectangle(e.Graphics, rectBounds, e.Appearance.ForeColor,
					e.Appearance.BackColor);
			}

			// Frame filters always pass true, so their text is never greyed; only focus state
			// affects the colour.
			Color foreColor = GetForeColor(true, state);

			if (e.Column.FieldName == "Name")
			{
				Point pt = e.Bounds.Location;

				using (Image busIcon = Resources.CANFrame)
				{
					e.Graphics.DrawImage(busIcon, pt);
				}

				Rectangle rectTemp = e.Bounds;
				rectTemp.Width -= 20;
				rectTemp.Height -= 2;
				rectTemp.X += 20;
				rectTemp.Y += 1;

				TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rectTemp,
					foreColor, TextFormatFlags.EndEllipsis);

				e.Handled = true;
			}
			else if (e.Column.FieldName == "Enabled")
			{
					e.Handled = false;
			}
			else
			{
				Rectangle rectText = e.Bounds;

				TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rectText,
					foreColor, TextFormatFlags.EndEllipsis);

				e.Handled = true;
			}
		}

		internal static void DrawECUFilterCell(IConfiguredECUFilter ecuFilter, RowCellCustomDrawEventArgs e)
		{
			Rectangle rectBounds = e.Bounds;
			rectBounds.Inflate(1, 1);

			GridRowCellState state = ((GridCellInfo) e.Cell).State;
			if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
			{
				// Fill the background if the row is focused
				e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rectBounds);
			}
			if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
			{
				// Draw the focus rectangle if the cell is focused
				e.Cache.Paint.DrawFocusRectangle(e.Graphics, rectBounds, e.Appearance.ForeColor,
					e.Appearance.BackColor);
			}

			// An ECU without a database connection gets grey text, the inactive icon and disabled
			// editors.
			Color foreColor = GetForeColor(ecuFilter.HasDBConnection(), state);

			// This runs before the column branch, so the Enabled column, which is left to the
			// grid's painting, also sees its editor state set to disabled.
			if (!ecuFilter.HasDBConnection())
			{
				DrawDisabledEditors(e);
			}

			if (e.Column.FieldName == "Name")
			{
				Point pt = e.Bounds.Location;

				if (ecuFilter.HasDBConnection())
				{
					using (Image nodeIcon = Resources.Node)
					{
						e.Graphics.DrawImage(nodeIcon, pt);
					}
				}
				else
				{
					using (Image nodeIcon = Resources.node_inactive_NoDatabase)
					{
						e.Graphics.DrawImage(nodeIcon, pt);
					}
				}

				Rectangle rectTemp = e.Bounds;
				rectTemp.Width -= 20;
				rectTemp.Height -= 2;
				rectTemp.X += 20;
				rectTemp.Y += 1;

				TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Appearance.Font, rectTemp,
					foreColor, TextFormatFlags.EndEllipsis);

				e.Handled = true;
			}
			else if (e.Column.FieldName == "Enabled")
			{
					e.Handled = false;
			}
			else 
			{
				Rectangle rectText = e.Bounds;
				// Shifts the text down one pixel to line up with the Name column's text.
				rectText.Y += 1;

				TextRenderer.DrawText(
					e.Graphics, 
					e.DisplayText, 
					e.Appearance.Font, 
					rectText,
					foreColor, 
					TextFormatFlags.EndEllipsis
				);

				e.Handled = true;
			}
		}

		/// <summary>
		/// Only the DisplayName and Value columns are custom-drawn; for any other column nothing is
		/// changed and Handled keeps its incoming value.
		/// </summary>
		internal static void DrawFilterPropertyCell(IFilterProperty prop, RowCellCustomDrawEventArgs e)
		{
			if (e.Column.FieldName == "DisplayName" || e.Column.FieldName == "Value")
			{
				if (prop.ReadOnly)
				{
					DrawDisabledEditors(e);
				}

				Rectangle rectBounds = e.Bounds;
				rectBounds.Inflate(1, 1);

				GridRowCellState state = ((GridCellInfo)e.Cell).State;
				if ((state & GridRowCellState.Focused) == GridRowCellState.Focused)
				{
					// Fill the background if the row is focused
					e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), rectBounds);
				}
				if ((state & GridRowCellState.FocusedCell) == GridRowCellState.FocusedCell)
				{
					// Draw the focus rectangle if the cell is focused
					e.Cache.Paint.DrawFocusRectangle(e.Graphics, rectBounds, e.Appearance.ForeColor,
						e.Appearance.BackColor);
				}

				// Text is grey when the property is read-only or its Name is null or empty.
				Color foreColor = GetForeColor(!prop.ReadOnly && !String.IsNullOrEmpty(prop.Name), state);

				Rectangle rectText = e.Bounds;
				rectText.Y += 1;

				TextRenderer.DrawText(
					e.Graphics,
					e.DisplayText,
					e.Appearance.Font,
					rectText,
					foreColor,
					TextFormatFlags.EndEllipsis
				);

				e.Handled = true;
			}
		}

		/// <summary>
		/// Picks the view info type from the column's repository item and sets its state to
		/// disabled. Each cast assumes the cell's view info matches the editor type, and a mismatch
		/// throws InvalidCastException.
		/// </summary>
		internal static void DrawDisabledEditors(RowCellCustomDrawEventArgs e)
		{
			if (e.Column.ColumnEdit is RepositoryItemButtonEdit)
			{
				ButtonEditViewInfo buttonEditViewInfo = (ButtonEditViewInfo) ((GridCellInfo) e.Cell).ViewInfo;
				// Only the first right-side button is disabled; the count check avoids an index
				// error for editors without buttons.
				if (buttonEditViewInfo.RightButtons.Count > 0)
				{
					buttonEditViewInfo.RightButtons[0].State = ObjectState.Disabled;
				}
			}
			else if (e.Column.ColumnEdit is RepositoryItemTextEdit)
			{
				TextEditViewInfo textEditViewInfo = (TextEditViewInfo) ((GridCellInfo) e.Cell).ViewInfo;
				textEditViewInfo.State = ObjectState.Disabled;
			}
			else if (e.Column.ColumnEdit is RepositoryItemComboBox)
			{
				ComboBoxViewInfo comboBoxViewInfo = (ComboBoxViewInfo) ((GridCellInfo) e.Cell).ViewInfo;
				comboBoxViewInfo.State = ObjectState.Disabled;
			}
			else if (e.Column.ColumnEdit is RepositoryItemCheckEdit)
			{
				CheckEditViewInfo checkEditViewInfo = (CheckEditViewInfo) ((GridCellInfo) e.Cell).ViewInfo;
				// The check editor takes an override state rather than State, and its view info is
				// recalculated so the disabled look applies in this paint pass.
				checkEditViewInfo.AllowOverridedState = true;
				checkEditViewInfo.OverridedState = ObjectState.Disabled;
				checkEditViewInfo.CalcViewInfo(e.Graphics);
			}
		}
	}
}
