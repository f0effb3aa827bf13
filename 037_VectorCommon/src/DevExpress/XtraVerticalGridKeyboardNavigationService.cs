/*
 * Adds keyboard handling to a DevExpress vertical grid, with two text-editing modes. Typing a
 * printable key on an idle cell arms quick edit: the first key selects all the text, and arrows
 * send Ctrl+Enter. Otherwise a shown editor is in full edit mode, where arrows move the caret and
 * F2 switches between the modes. The host forwards KeyDown, ShownEditor and EditorKeyDown, and the
 * flag that KeyDown sets decides which mode ShownEditor picks. KeyDown also opens popups and runs
 * editor-button shortcuts on a cell with no open editor.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace Vector.Common.DevExpress
{
	public class XtraVerticalGridKeyboardNavigationService
	{
		private readonly VGridControlBase mGridControl;

		/// <summary>
		/// Set by KeyDown for a typed printable key and cleared by the next quick-edit key
		/// handling.
		/// </summary>
		private bool mIsQuickEditModeActivating;
		private bool mIsEditModeActive;

		public XtraVerticalGridKeyboardNavigationService(VGridControlBase gridControl)
		{
			if (gridControl == null)
				throw new ArgumentNullException("gridControl");
			mGridControl = gridControl;
		}

		public void ShownEditor()
		{
			// A pending quick activation keeps quick mode and leaves the caret alone. Otherwise,
			// for the text "abc", the caret lands at 3 with nothing selected.
			if (mIsQuickEditModeActivating)
			{
				mIsEditModeActive = false;
				return;
			}
			mIsEditModeActive = true;

			if (mGridControl.ActiveEditor is TextEdit)
			{
				var textEdit = mGridControl.ActiveEditor as TextEdit;
				textEdit.SelectionLength = 0;
				textEdit.SelectionStart = textEdit.Text.Length;
			}
		}

		public void KeyDown(KeyEventArgs e)
		{
			if (mGridControl.ActiveEditor != null)
				return;

			RepositoryItem repositoryItem = GetFocusedRepositoryItem();

			// The (!Control || Alt) test rejects Ctrl shortcuts but lets Ctrl+Alt combinations, as
			// AltGr produces, arm quick edit.
			if (KeyCheck.IsPrintable(e.KeyCode) && (!e.Control || e.Alt) && KeyCheck.TakesTypedKey(repositoryItem))
			{
				mIsQuickEditModeActivating = true;
				mIsEditModeActive = false;
			}

			var popupBaseEdit = repositoryItem as RepositoryItemPopupBase;

			if (popupBaseEdit != null)
			{
				// The item's close-up key or Alt+Down opens the editor and its popup straight from
				// the grid.
				if (e.KeyData == popupBaseEdit.CloseUpKey.Key || e.KeyData == (Keys.Alt | Keys.Down))
				{
					mGridControl.ShowEditor();

					var popupEditorBase = mGridControl.ActiveEditor as PopupBaseEdit;
					if (popupEditorBase != null)
					{
						popupEditorBase.ShowPopup();
						e.Handled = true;
					}
				}
			}

			var buttonEdit = repositoryItem as RepositoryItemButtonEdit;
			if (buttonEdit == null)
				return;

			foreach (EditorButton button in buttonEdit.Buttons)
			{
				// The first matching button whose opened editor is a ButtonEdit is clicked, and
				// the loop stops.
				if (button.Shortcut.Key == e.KeyData)
				{
					mGridControl.ShowEditor();

					var buttonEditor = mGridControl.ActiveEditor as ButtonEdit;
					if (buttonEditor != null)
					{
						buttonEditor.PerformClick(button);
						e.Handled = true;
						break;
					}
				}
			}
		}

		public void EditorKeyDown(KeyEventArgs e)
		{
			// Tab is turned into Ctrl+Enter, and nothing else runs for it.
			if (e.KeyCode == Keys.Tab)
			{
				SendKeys.SendWait("^{Enter}");
				return;
			}

			var popupBaseEditor = mGridControl.ActiveEditor as PopupBaseEdit;
			var popupBaseAutoSearchEdit = popupBaseEditor as PopupBaseAutoSearchEdit;
			// Auto-search popups whose popup is closed are treated as plain text editors.
			bool onlyTextEditor = popupBaseEditor == null || (popupBaseAutoSearchEdit != null && !popupBaseEditor.IsPopupOpen);

			if (mGridControl.ActiveEditor is TextEdit && onlyTextEditor)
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
			else if (KeyCheck.IsArrowKey(e.KeyCode) && !e.Control)
			{
				// Among the arrow keys, only Down passes this mask test: Down is 0x28, while Up,
				// Left and Right give 0x20. So Alt+Down on a closed popup is left to open it.
				if (popupBaseEditor != null && !popupBaseEditor.IsPopupOpen && ((e.KeyCode & Keys.Down) == Keys.Down) && e.Alt)
					return;

				if (popupBaseEditor == null || !popupBaseEditor.IsPopupOpen)
					mGridControl.CloseEditor();
			}
		}

		/// <summary>
		/// In full edit, Up and Down are swallowed. Right at the text end and Left at position 0
		/// collapse the selection and are swallowed. F2 returns to quick mode. Example: "abc" with
		/// start 1 and length 2 makes Right collapse to 3.
		/// </summary>
		private void HandleTextEditorKeyUpEditMode(KeyEventArgs e)
		{
			BaseEdit editor = mGridControl.ActiveEditor;
			var popupBaseEditor = editor as PopupBaseEdit;

			if (editor is TextEdit)
			{
				if (popupBaseEditor == null || !popupBaseEditor.IsPopupOpen)
				{
					var textEditor = editor as TextEdit;

					if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
					{
						e.SuppressKeyPress = true;
						return;
					}
					if (e.KeyData == Keys.Right && textEditor.SelectionStart + textEditor.SelectionLength >= textEditor.Text.Length)
					{
						e.SuppressKeyPress = true;
						textEditor.SelectionLength = 0;
						textEditor.SelectionStart = textEditor.Text.Length;
						return;
					}
					if (e.KeyData == Keys.Left && textEditor.SelectionStart == 0)
					{
						e.SuppressKeyPress = true;
						textEditor.SelectionLength = 0;
						textEditor.SelectionStart = 0;
						return;
					}
					if (e.KeyData == Keys.F2)
					{
						mIsEditModeActive = false;
						e.Handled = true;
					}
				}
			}
		}

		private void HandleTextEditorKeyUpQuickEditMode(KeyEventArgs e)
		{
			BaseEdit editor = mGridControl.ActiveEditor;
			var popupBaseEditor = editor as PopupBaseEdit;

			if (editor is TextEdit)
			{
				if (popupBaseEditor == null || !popupBaseEditor.IsPopupOpen)
				{
					var textEditor = editor as TextEdit;

					if (mIsQuickEditModeActivating)
						textEditor.SelectAll();
					mIsQuickEditModeActivating = false;

					if (KeyCheck.IsArrowKey(e.KeyData))
					{
						SendKeys.SendWait("^{Enter}");
					}
					else if (e.KeyData == Keys.F2)
					{
						mIsEditModeActive = true;
						e.Handled = true;
					}
				}
			}
			// Cleared even when no text editor is active, so a quick activation never lasts past
			// one key.
			mIsQuickEditModeActivating = false;
		}

		private RepositoryItem GetFocusedRepositoryItem()
		{
			BaseViewInfo vi = mGridControl.ViewInfo;
			if (vi == null)
				return null;

			RowValueInfo valueInfo = vi.GetRowValueInfo(mGridControl.FocusedRow, mGridControl.FocusedRecord, mGridControl.FocusedRecordCellIndex);
			if (valueInfo == null)
				return null;

			return valueInfo.Item;
		}
	}
}
