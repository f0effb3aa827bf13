// Stand-in for DevExpress.XtraVerticalGrid.VGridControlBase (third-party DevExpress): a DataGridView that shows one row
// per BaseRow (caption, then the row's value for each record) and opens the row's editor over the focused value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridControlBase : DataGridView
    {
        private readonly List<BaseRow> mShownRows = new List<BaseRow>();
        private BaseEdit mActiveEditor;
        private BaseRow mEditorRow;
        private int mEditorRecord;
        private BaseRow mLastRow;
        private int mLastRecord = -1;
        private bool mFilling;
        private Font mModifiedFont;

        public VGridControlBase()
        {
            Rows = new VGridRows(this);
            ViewInfo = new BaseViewInfo(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            ColumnHeadersVisible = false;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            BackgroundColor = SystemColors.Window;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            MultiSelect = false;
        }

        public event IndexChangedEventHandler FocusedRecordChanged;
        public event IndexChangedEventHandler FocusedRecordCellChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomDrawRowValueCellEventHandler CustomDrawRowValueCell;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;

        public new VGridRows Rows { get; }
        public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();
        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public VGridOptionsMenu OptionsMenu { get; } = new VGridOptionsMenu();
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
        public BaseViewInfo ViewInfo { get; }
        public BaseEdit ActiveEditor => mActiveEditor;

        /// <summary>The row chooser; the stand-in has none.</summary>
        public Form CustomizationForm => null;

        public int FocusedRecordCellIndex => 0;

        public BaseRow FocusedRow
        {
            get
            {
                int index = CurrentCell?.RowIndex ?? -1;
                return index >= 0 && index < mShownRows.Count ? mShownRows[index] : null;
            }
            set
            {
                int index = mShownRows.IndexOf(value);
                if (index >= 0 && ColumnCount > 1)
                {
                    CurrentCell = base.Rows[index].Cells[Math.Max(1, CurrentCell?.ColumnIndex ?? 1)];
                }
            }
        }

        public int FocusedRecord
        {
            get { return CurrentCell != null && CurrentCell.ColumnIndex > 0 ? CurrentCell.ColumnIndex - 1 : (RecordCount > 0 ? 0 : -1); }
            set
            {
                if (CurrentCell != null && value >= 0 && value < RecordCount)
                {
                    CurrentCell = base.Rows[CurrentCell.RowIndex].Cells[value + 1];
                }
            }
        }

        public virtual int RecordCount => 0;

        public virtual object GetRecordObject(int recordIndex)
        {
            return null;
        }

        public object GetCellValue(BaseRow row, int recordIndex)
        {
            object record = GetRecordObject(recordIndex);
            PropertyDescriptor property = record == null || row == null ? null : GetRecordProperties(record)[row.Properties.FieldName];
            return property?.GetValue(record);
        }

        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            object record = GetRecordObject(recordIndex);
            PropertyDescriptor property = record == null || row == null ? null : GetRecordProperties(record)[row.Properties.FieldName];
            if (property == null)
            {
                return;
            }
            // the converter gets the cell's descriptor context (the record, the property and its current value)
            var context = new Data.DescriptorContext(record, property, this as IServiceProvider);
            if (property.IsReadOnly)
            {
                // A read-only property takes a value only through its converter (which updates the object it holds).
                if (value != null && property.Converter.CanConvertFrom(value.GetType()))
                {
                    property.Converter.ConvertFrom(context, System.Globalization.CultureInfo.CurrentCulture, value);
                    RefreshGrid();
                }
                return;
            }
            if (value != null && !property.PropertyType.IsInstanceOfType(value) && property.Converter.CanConvertFrom(value.GetType()))
            {
                value = property.Converter.ConvertFrom(context, System.Globalization.CultureInfo.CurrentCulture, value);
            }
            property.SetValue(record, value);
            RefreshGrid();
        }

        /// <summary>
        /// The properties of a record through its type converter, with the grid as the converter's context where the grid is
        /// one (a property grid); as the type describes them where the converter gives none.
        /// </summary>
        protected PropertyDescriptorCollection GetRecordProperties(object record)
        {
            var context = this as ITypeDescriptorContext;
            TypeConverter converter = TypeDescriptor.GetConverter(record);
            return converter.GetPropertiesSupported(context) ? converter.GetProperties(context, record, null) : TypeDescriptor.GetProperties(record);
        }

        public VGridHitInfo CalcHitInfo(Point point)
        {
            var info = new VGridHitInfo { PtMouse = point };
            HitTestInfo hit = HitTest(point.X, point.Y);
            if (hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex < mShownRows.Count)
            {
                info.Row = mShownRows[hit.RowIndex];
                info.HitInfoType = hit.ColumnIndex == 0 ? HitInfoTypeEnum.HeaderCell : HitInfoTypeEnum.Value;
                info.RecordIndex = hit.ColumnIndex - 1;
            }
            return info;
        }

        public void ShowEditor()
        {
            BaseRow row = FocusedRow;
            int record = FocusedRecord;
            if (mActiveEditor != null || row == null || row is CategoryRow || record < 0 || !OptionsBehavior.Editable || row.Properties.ReadOnly)
            {
                return;
            }
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            RepositoryItem item = GetRowEdit(row, record) ?? new RepositoryItemTextEdit();
            BaseEdit editor = item.CreateEditor();
            editor.EditValue = GetCellValue(row, record);
            editor.Bounds = GetCellDisplayRectangle(record + 1, CurrentCell.RowIndex, false);
            editor.KeyDown += ActiveEditor_KeyDown;
            // the focus stays in the editor while its value is refused (the click that would take it away does nothing)
            editor.Validating += delegate (object sender, CancelEventArgs e) { e.Cancel = !PostEditor(); };
            mActiveEditor = editor;
            mEditorRow = row;
            mEditorRecord = record;
            Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        public void CloseEditor()
        {
            BaseEdit editor = mActiveEditor;
            if (editor == null || !PostEditor())
            {
                return;
            }
            HideEditor();
            Focus();
        }

        /// <summary>Shows the rows and records again.</summary>
        public void RefreshGrid()
        {
            if (mFilling)
            {
                return;
            }
            mFilling = true;
            int rowIndex = CurrentCell?.RowIndex ?? 0;
            int columnIndex = CurrentCell?.ColumnIndex ?? 1;
            base.Rows.Clear();
            Columns.Clear();
            mShownRows.Clear();
            AddShownRows(Rows);
            Columns.Add("Caption", "");
            Columns[0].Width = 150;
            Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
            for (int i = 0; i < Math.Max(RecordCount, 1); i++)
            {
                Columns.Add("Record" + i, "");
                Columns[i + 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            foreach (BaseRow row in mShownRows)
            {
                var values = new List<object> { row.Properties.Caption };
                for (int i = 0; i < RecordCount; i++)
                {
                    object value = row is CategoryRow ? null : GetCellValue(row, i);
                    values.Add(row.Properties.RowEdit != null ? row.Properties.RowEdit.GetDisplayText(value) : value);
                }
                int index = base.Rows.Add(values.ToArray());
                // a row's error (a property grid's SetRowError) shows as the error icon of its value cell
                base.Rows[index].Cells[1].ErrorText = GetRowErrorText(row.Properties);
                if (row is CategoryRow)
                {
                    base.Rows[index].DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                    base.Rows[index].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                }
            }
            if (base.Rows.Count > 0)
            {
                CurrentCell = base.Rows[Math.Min(rowIndex, base.Rows.Count - 1)].Cells[Math.Min(Math.Max(columnIndex, 1), ColumnCount - 1)];
            }
            mFilling = false;
            RaiseFocusChanges();
        }

        /// <summary>Shows the rows' values again and redraws the grid.</summary>
        public override void Refresh()
        {
            RefreshGrid();
            base.Refresh();
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (!mFilling)
            {
                RaiseFocusChanges();
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 1 || e.RowIndex >= mShownRows.Count)
            {
                return;
            }
            if (IsModifiedValue(mShownRows[e.RowIndex], e.ColumnIndex - 1))
            {
                // a modified value is drawn in the ModifiedRecordValue appearance, bold unless the caller set its font
                mModifiedFont = mModifiedFont ?? new Font(Font, FontStyle.Bold);
                e.CellStyle.Font = Appearance.ModifiedRecordValue.Options.UseFont ? Appearance.ModifiedRecordValue.Font : mModifiedFont;
            }
            var appearance = new AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font };
            var args = new CustomDrawRowValueCellEventArgs(e.Graphics, e.CellBounds, appearance, mShownRows[e.RowIndex], e.ColumnIndex - 1, 0);
            CustomDrawRowValueCell?.Invoke(this, args);
            e.Handled = args.Handled;
            e.CellStyle.ForeColor = appearance.ForeColor;
        }

        /// <summary>A row's error text; the vertical grid has none.</summary>
        protected virtual string GetRowErrorText(RowProperties properties)
        {
            return null;
        }

        /// <summary>Whether a row's value in a record differs from its default (a property grid's modified value).</summary>
        protected virtual bool IsModifiedValue(BaseRow row, int recordIndex)
        {
            return false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && CalcHitInfo(e.Location).HitInfoType == HitInfoTypeEnum.Value)
            {
                ShowEditor();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (mActiveEditor == null && (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter))
            {
                ShowEditor();
                e.Handled = mActiveEditor != null;
            }
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>Enter and Escape in the open editor are the editor's keys (the base grid would move to the next row, the form would press its Cancel button).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData == Keys.Enter || keyData == Keys.Escape) && mActiveEditor != null)
            {
                mActiveEditor.SendKey(new KeyEventArgs(keyData));
                return true;
            }
            // Tab posts and closes the open editor (a refused value keeps it open) and moves the focus to the next row, or to
            // the next control where the grid does not use the Tab key or the last row has it
            if ((keyData & ~Keys.Shift) == Keys.Tab)
            {
                if (mActiveEditor != null && !PostEditor())
                {
                    return true;
                }
                HideEditor();
                Focus();
                int index = (CurrentCell?.RowIndex ?? -1) + ((keyData & Keys.Shift) == 0 ? 1 : -1);
                if (OptionsBehavior.UseTabKey && index >= 0 && index < mShownRows.Count)
                {
                    FocusedRow = mShownRows[index];
                    return true;
                }
                // the base grid hands a standard Tab on to the form, which moves the focus to the next control
                StandardTab = true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>A character typed on the focused value opens its editor with the character as its text.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (mActiveEditor == null && !char.IsControl(e.KeyChar))
            {
                ShowEditor();
                if (mActiveEditor is TextEdit textEdit && !textEdit.MaskBox.ReadOnly)
                {
                    textEdit.Text = e.KeyChar.ToString();
                    textEdit.SelectionStart = textEdit.Text.Length;
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// The focus left the grid for a control that is not its editor or the editor's popup: the editor posts its value at
        /// once and closes once the control that took the focus has handled its click (a refused value keeps it open).
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            BaseEdit editor = mActiveEditor;
            if (editor == null || editor is PopupBaseEdit popup && popup.IsPopupOpen || !PostEditor())
            {
                return;
            }
            Action hide = delegate
            {
                if (mActiveEditor == editor)
                {
                    HideEditor();
                }
            };
            if (IsHandleCreated)
            {
                BeginInvoke(hide);
            }
            else
            {
                hide();
            }
        }

        private void AddShownRows(IEnumerable<BaseRow> rows)
        {
            foreach (BaseRow row in rows)
            {
                row.Grid = this;
                if (!row.Visible)
                {
                    continue;
                }
                mShownRows.Add(row);
                if (row.Expanded)
                {
                    AddShownRows(row.ChildRows);
                }
            }
        }

        private void RaiseFocusChanges()
        {
            BaseRow row = FocusedRow;
            int record = FocusedRecord;
            if (row != mLastRow)
            {
                BaseRow old = mLastRow;
                mLastRow = row;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(row, old));
            }
            if (record != mLastRecord)
            {
                int old = mLastRecord;
                mLastRecord = record;
                FocusedRecordChanged?.Invoke(this, new IndexChangedEventArgs(record, old));
            }
        }

        private void ActiveEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CloseEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideEditor();
                e.Handled = true;
            }
        }

        public event DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler CustomRecordCellEdit;
        public event DevExpress.XtraVerticalGrid.Events.RowChangedEventHandler RowChanged;
        public event EventHandler HiddenEditor;
        public event DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler InvalidValueException;

        /// <summary>The editor of a row's cell: the row's, or what CustomRecordCellEdit chooses.</summary>
        protected RepositoryItem GetRowEdit(BaseRow row, int record)
        {
            var e = new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs(row, record, row.Properties.RowEdit);
            CustomRecordCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        protected void RaiseRowChanged(BaseRow row, DevExpress.XtraVerticalGrid.Events.RowChangeTypeEnum changeType)
        {
            RowChanged?.Invoke(this, new DevExpress.XtraVerticalGrid.Events.RowChangedEventArgs(row, changeType));
        }

        protected void RaiseInvalidValueException(DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            InvalidValueException?.Invoke(this, e);
        }

        /// <summary>Closes the open editor without taking its value; the grid takes the focus where the editor had it.</summary>
        public void HideEditor()
        {
            BaseEdit editor = mActiveEditor;
            if (editor == null)
            {
                return;
            }
            bool focused = editor.ContainsFocus;
            mActiveEditor = null;
            Controls.Remove(editor);
            editor.Dispose();
            if (focused)
            {
                Focus();
            }
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Takes the open editor's value and raises CellValueChanged; a value the property refuses raises InvalidValueException and stays in the open editor.</summary>
        public bool PostEditor()
        {
            object value = mActiveEditor?.EditValue;
            if (mActiveEditor != null && !Equals(value, GetCellValue(mEditorRow, mEditorRecord)))
            {
                try
                {
                    SetCellValue(mEditorRow, mEditorRecord, value);
                }
                catch (Exception exception)
                {
                    RaiseInvalidValueException(new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs(exception.Message, value));
                    return false;
                }
                RaiseCellValueChanged(mEditorRow, mEditorRecord, value);
            }
            return true;
        }

        public void InvalidateRow(BaseRow row)
        {
            Invalidate();
        }

        private int mUpdateCount;

        public void BeginUpdate()
        {
            mUpdateCount++;
        }

        public void EndUpdate()
        {
            mUpdateCount = Math.Max(0, mUpdateCount - 1);
            if (mUpdateCount == 0)
            {
                RefreshGrid();
            }
        }

        public void ExpandAllRows()
        {
            RowsIterator.DoOperation(new ExpandRowOperation());
        }

        private class ExpandRowOperation : RowOperation
        {
            public override void Execute(BaseRow row)
            {
                row.Expanded = true;
            }
        }

        public VGridRowsIterator RowsIterator => new VGridRowsIterator(this);

        public void BestFit()
        {
        }

        public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }

        /// <summary>A row's value was changed by the user.</summary>
        public new event DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler CellValueChanged;

        protected void RaiseCellValueChanged(BaseRow row, int recordIndex, object value)
        {
            CellValueChanged?.Invoke(this, new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs(row, recordIndex, value));
        }
    }
}
