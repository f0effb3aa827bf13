/*
 * Tunes a DevExpress vertical grid's look and decides, for the focused or clicked cell, whether
 * its editor opens on mouse down or mouse up. The host forwards grid events to the public methods.
 * MouseDown arms mUpdateImmediateEditor. The next UpdateEditorShowMode that finds an editor item
 * consumes that flag and may set mDisableNextShowEditor. The next ShowingEditor call consumes
 * mDisableNextShowEditor and cancels exactly one editor opening. Read-only state comes from caller
 * callbacks; it both blocks editing and dims the cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace Vector.Common.DevExpress
{
	public class XtraVerticalGridGeneralService
	{
		/// <summary>
		/// Caller predicates over a record, row and cell index. Their results are ORed to block
		/// editing, but only the cell-content one also changes the text color.
		/// </summary>
		public delegate bool IsReadOnlyAtAll<in T>(T dataRecord, BaseRow row, int cellIdx) where T : class;
		public delegate bool IsReadOnlyByCellContent<in T>(T dataRecord, BaseRow row, int cellIdx) where T : class;

		private readonly VGridControlBase mGridControl;
		/// <summary>
		/// True only when the latest MouseDown hit an editor button or glyph button; it makes
		/// button edits count as single-click editors.
		/// </summary>
		private bool mButtonClickedInEditor;
		private bool mUpdateImmediateEditor;
		/// <summary>
		/// One-shot flag, set when a click lands on an editor that is not single-click. The next
		/// ShowingEditor clears it and cancels.
		/// </summary>
		private bool mDisableNextShowEditor;


		public XtraVerticalGridGeneralService(VGridControlBase gridControl)
		{
			if (gridControl == null)
				throw new ArgumentNullException("gridControl");

			mGridControl = gridControl;
			// On handle destruction and on every visibility change, the customization form is
			// hidden and disposed.
			gridControl.HandleDestroyed += GridControl_HandleDestroyed;
			gridControl.VisibleChanged += GridControl_VisibleChanged;
		}


		public void InitAppearance()
		{
			mGridControl.Appearance.HorzLine.BackColor = GridColors.GridLines;
			mGridControl.Appearance.VertLine.BackColor = GridColors.GridLines;
			mGridControl.Appearance.HideSelectionRow.BackColor = SystemColors.Control;
			mGridControl.Appearance.HideSelectionRow.ForeColor = Color.Black;
			mGridControl.Appearance.BandBorder.BackColor = Color.Transparent;
			mGridControl.Appearance.Category.BorderColor = GridColors.GridLines;

			Font categoryFont = mGridControl.Appearance.Category.Font;
			// Font styles can't be changed in place, so a new bold Font is built from the current
			// one.
			mGridControl.Appearance.Category.Font = new Font(categoryFont, FontStyle.Bold);

			Font fieldValueFont = mGridControl.Appearance.ModifiedRecordValue.Font;
			mGridControl.Appearance.ModifiedRecordValue.Font = new Font(fieldValueFont, FontStyle.Regular);
			mGridControl.Appearance.ModifiedRecordValue.Options.UseFont = true;

			mGridControl.OptionsView.MinRowAutoHeight = 20;

			mGridControl.OptionsMenu.EnableContextMenu = false;

			// Filtering is switched off only for a concrete VGridControl; other VGridControlBase
			// types keep their setting.
			var vGridControl = mGridControl as VGridControl;
			if (vGridControl != null)
				vGridControl.OptionsFilter.AllowFilter = false;
		}

		/// <summary>
		/// Each focus handler takes the changed coordinate from the event and the other two from
		/// the grid's current focus.
		/// </summary>
		public void FocusedRecordChanged(IndexChangedEventArgs e)
		{
			UpdateEditorShowMode(mGridControl.FocusedRow, e.NewIndex, mGridControl.FocusedRecordCellIndex);
		}

		public void FocusedRecordCellChanged(IndexChangedEventArgs e)
		{
			UpdateEditorShowMode(mGridControl.FocusedRow, mGridControl.FocusedRecord, e.NewIndex);
		}

		public void FocusedRowChanged(FocusedRowChangedEventArgs e)
		{
			UpdateEditorShowMode(e.Row, mGridControl.FocusedRecord, mGridControl.FocusedRecordCellIndex);
		}

		/// <summary>
		/// Returns early for a null row, a negative record or a missing view or value info, leaving
		/// mUpdateImmediateEditor armed.
		/// </summary>
		private void UpdateEditorShowMode(BaseRow row, int recordIdx, int cellIndex)
		{
			RepositoryItem repositoryItem = GetRepositoryItem(row, recordIdx, cellIndex);
			if (repositoryItem == null)
				return;

			bool singleClickEditor;
			// Example: a check edit yields true, so ShowEditorOnMouseUp becomes false; a plain
			// text edit yields false, so it becomes true.
			if (repositoryItem is RepositoryItemCheckEdit || repositoryItem is RepositoryItemTrackBar || repositoryItem is RepositoryItemHyperLinkEdit)
				singleClickEditor = true;
			else if (repositoryItem is RepositoryItemButtonEdit)
				singleClickEditor = mButtonClickedInEditor;
			else
				singleClickEditor = false;

			// Popup items force ShowEditorOnMouseUp off whatever singleClickEditor holds, but
			// singleClickEditor still drives mDisableNextShowEditor below.
			if (repositoryItem is RepositoryItemPopupBase)
				mGridControl.OptionsBehavior.ShowEditorOnMouseUp = false;
			else
				mGridControl.OptionsBehavior.ShowEditorOnMouseUp = !singleClickEditor;

			// Only the first update after a MouseDown decides here. For an editor that is not
			// single-click, the next ShowingEditor is cancelled.
			if (mUpdateImmediateEditor)
			{
				mUpdateImmediateEditor = false;
				mDisableNextShowEditor = !singleClickEditor;
			}
		}

		public void ShowingEditor<T>(System.ComponentModel.CancelEventArgs e, T dataRecord, BaseRow row, int cellIdx,
			IsReadOnlyAtAll<T> callbackIsReadOnlyAtAll, IsReadOnlyByCellContent<T> callbackIsReadOnlyByCellContent)
			where T : class
		{
			// A null record returns without touching e, so the one-shot cancel flag survives to a
			// later call.
			if (dataRecord == null)
				return;

			bool isReadOnlyAtAll = callbackIsReadOnlyAtAll(dataRecord, row, cellIdx);
			bool isReadOnlyByCellContent = callbackIsReadOnlyByCellContent(dataRecord, row, cellIdx);

			ShowingEditor(e, isReadOnlyAtAll, isReadOnlyByCellContent);
		}

		public void ShowingEditor(System.ComponentModel.CancelEventArgs e, bool isReadOnlyAtAll, bool isReadOnlyByCellContent)
		{
			if (isReadOnlyAtAll || isReadOnlyByCellContent)
				e.Cancel = true;

			// Consumed even when already cancelled for read-only, so the flag never outlives one
			// ShowingEditor call.
			if (mDisableNextShowEditor)
			{
				mDisableNextShowEditor = false;
				e.Cancel = true;
			}
		}

		public void CustomDrawRowValueCell<T>(CustomDrawRowValueCellEventArgs e,
			IsReadOnlyAtAll<T> callbackIsReadOnlyAtAll, IsReadOnlyByCellContent<T> callbackIsReadOnlyByCellContent)
			where T : class
		{
			if (e.Row == null)
				return;
			if (e.RecordIndex < 0)
				return;

			// Records that are not of type T are skipped and drawn unchanged.
			var dataRecord = mGridControl.GetRecordObject(e.RecordIndex) as T;
			if (dataRecord == null)
				return;

			bool isReadOnlyAtAll = callbackIsReadOnlyAtAll(dataRecord, e.Row, e.CellIndex);
			bool isReadOnlyByCellContent = callbackIsReadOnlyByCellContent(dataRecord, e.Row, e.CellIndex);

			CustomDrawCellReadOnlyInactiveState(e, isReadOnlyAtAll, isReadOnlyByCellContent);
		}

		public void CustomDrawCellReadOnlyInactiveState(CustomDrawRowValueCellEventArgs e, bool isReadOnlyAtAll, bool isReadOnlyByCellContent)
		{
			if (e.Row == null)
				return;
			if (e.RecordIndex < 0)
				return;
			if (e.Appearance == null)
				return;

			BaseViewInfo viewInfo = e.Row.Grid.ViewInfo;
			if (viewInfo == null)
				return;

			RowValueInfo rowValueInfo = viewInfo.GetRowValueInfo(e.Row, e.RecordIndex, e.CellIndex);
			if (rowValueInfo == null)
				return;

			// Any read-only cell shows its editor as disabled. The checks are independent, so a
			// view info that matches several types gets each override.
			if (isReadOnlyAtAll || isReadOnlyByCellContent)
			{
				if (rowValueInfo.EditorViewInfo is TextEditViewInfo textEditViewInfo)
					textEditViewInfo.State = ObjectState.Disabled;

				if (rowValueInfo.EditorViewInfo is ButtonEditViewInfo buttonEditViewInfo)
				{
					buttonEditViewInfo.AllowOverridedState = true;
					buttonEditViewInfo.OverridedState = ObjectState.Disabled;
				}

				if (rowValueInfo.EditorViewInfo is TrackBarViewInfo trackBarViewInfo)
				{
					trackBarViewInfo.AllowOverridedState = true;
					trackBarViewInfo.OverridedState = ObjectState.Disabled;
				}

				if (rowValueInfo.EditorViewInfo is CheckEditViewInfo checkEditViewInfo)
				{
					checkEditViewInfo.AllowOverridedState = true;
					checkEditViewInfo.OverridedState = ObjectState.Disabled;
					checkEditViewInfo.CalcViewInfo(e.Graphics);
				}
			}

			// Only cell-content read-only cells change text color. In the focused row, while the
			// grid has focus or an open editor, only the focused record turns GrayText. In the
			// focused row otherwise, every record uses ControlDarkDark. Other rows use GrayText.
			// Example: focused row, grid focused, record 2 focused; drawing record 3 keeps its
			// color.
			if (!isReadOnlyByCellContent)
				return;

			if (mGridControl.FocusedRow == e.Row
				&& (mGridControl.Focused || mGridControl.ActiveEditor != null))
			{
				if (mGridControl.FocusedRecord == e.RecordIndex)
					e.Appearance.ForeColor = SystemColors.GrayText;
			}
			else if (mGridControl.FocusedRow == e.Row
				&& !mGridControl.Focused && mGridControl.ActiveEditor == null)
			{
				e.Appearance.ForeColor = SystemColors.ControlDarkDark;
			}
			else
			{
				e.Appearance.ForeColor = SystemColors.GrayText;
			}
		}

		public void ShownEditor()
		{
			if (mGridControl.ActiveEditor != null)
				mGridControl.ActiveEditor.Properties.Appearance.Assign(mGridControl.Appearance.FocusedCell);
		}

		/// <summary>
		/// Every MouseDown clears the button flag and arms mUpdateImmediateEditor before hit
		/// testing, so clicks outside a value cell still arm it for the next focus update.
		/// </summary>
		public void MouseDown(MouseEventArgs e)
		{
			mButtonClickedInEditor = false;
			mUpdateImmediateEditor = true;

			VGridHitInfo hitInfo = mGridControl.CalcHitInfo(e.Location);
			if (hitInfo == null)
				return;

			if (hitInfo.HitInfoType != HitInfoTypeEnum.Value)
				return;

			RowValueInfo rowValueInfo = mGridControl.ViewInfo.GetRowValueInfo(hitInfo.Row, hitInfo.RecordIndex, hitInfo.CellIndex);
			if (rowValueInfo == null)
				return;

			EditHitInfo editHitInfo = rowValueInfo.EditorViewInfo.CalcHitInfo(e.Location);
			if (editHitInfo == null)
				return;

			// A hit on an editor button re-runs UpdateEditorShowMode for the clicked cell at once.
			// This consumes the armed flag, with button edits now treated as single-click.
			mButtonClickedInEditor = editHitInfo.HitTest == EditHitTest.Button || editHitInfo.HitTest == EditHitTest.GlyphButton;
			if (mButtonClickedInEditor)
				UpdateEditorShowMode(hitInfo.Row, hitInfo.RecordIndex, hitInfo.CellIndex);
		}


		/// <summary>
		/// Null when the row is null, the record index is negative, or no view or value info
		/// exists.
		/// </summary>
		private static RepositoryItem GetRepositoryItem(BaseRow row, int recordIdx, int cellIndex)
		{
			if (row == null || recordIdx < 0)
				return null;

			BaseViewInfo vi = row.Grid.ViewInfo;
			if (vi == null)
				return null;

			RowValueInfo valueInfo = vi.GetRowValueInfo(row, recordIdx, cellIndex);
			if (valueInfo == null)
				return null;

			return valueInfo.Item;
		}

		private void GridControl_HandleDestroyed(object sender, EventArgs e)
		{
			DisposeCustomizationForm();
		}

		private void GridControl_VisibleChanged(object sender, EventArgs e)
		{
			DisposeCustomizationForm();
		}

		/// <summary>
		/// The null-conditional calls make this a no-op when there is no customization form.
		/// </summary>
		private void DisposeCustomizationForm()
		{
			mGridControl?.CustomizationForm?.Hide();
			mGridControl?.CustomizationForm?.Dispose();
		}
	}
}
