/*
 * Shows a device's pins as a nine-row banded grid in which each row picks one I/O mode by clicking
 * or pressing Space on one of its mode cells. The constructor builds the designer components first
 * and then fills mRows and the binding source in the same order, so a grid row's data-source index
 * is also its index into mRows. Grid events look up each row's own editor and merge flags through
 * GetListIndex, so rows of the same column can show a checkbox, a text box or an empty cell.
 * Config changes are applied through the injected observer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.IO.Properties;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.View.VN1630IO;

namespace JaldaNex.IO.View
{
    partial class VN1630IOCustomControl : UserControl, IIOControl, ISettingsPage
    {
        #region Constants

        private const int kNumOfRows = 9;

        #endregion

        #region Members

        private readonly IVN1630IOConfig mConfig;
        private readonly IConfigObserver mConfigObserver;
        private readonly IHelpPageShower mHelpPageShower;
        private readonly List<IRowEntry> mRows = new List<IRowEntry>();

        #endregion

        #region Constructors

        public VN1630IOCustomControl(IVN1630IOConfig config, IConfigObserver configObserver, IHelpPageShower helpPageShower)
        {
            mHelpPageShower = helpPageShower;
            mConfig = config;
            mConfigObserver = configObserver;
            // Must run before Initialize, which fills the binding source and assigns the
            // repository items created here.
            InitializeComponent();
            Initialize(config);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sets the row's mode only if the column maps to a mode and that row shows a real editor
        /// there. For example, Function1 on the first row (chkInput) sets Mode to Function1, while
        /// the same column on the AGND row shows rpiEmpty and changes nothing. LayoutChanged
        /// repaints the grid so the checkboxes show the new mode.
        /// </summary>
        private void ChangeMode(int rowHandle, GridColumn column)
        {
            IOMode mode = IOMode.Disabled;
            var row = GetRow(rowHandle);
            if (GetMode(column.Name, out mode))
            {
                var index = GetListIndex(column.Name);
                if (index > -1)
                {
                    if (row.EditItems[index] != rpiEmpty)
                    {
                        row.Mode = mode;
                        gridView.LayoutChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Maps a column to its slot in a row's EditItems and MergedRows arrays; returns -1 for the
        /// group, pin and empty columns, which keep the grid's default editor and merging.
        /// </summary>
        private static int GetListIndex(string columnName)
        {
            int result = -1;
            switch (columnName)
            {
            case "colName":
                result = 0;
                break;
            case "colDisabled":
                result = 1;
                break;
            case "colFunction1":
                result = 2;
                break;
            case "colFunction2":
                result = 3;
                break;
            }
            return result;
        }

        /// <summary>
        /// Returns false for columns with no mode, such as colName, so clicking a name cell never
        /// changes the mode.
        /// </summary>
        private static bool GetMode(string columnName, out IOMode mode)
        {
            bool result = true;
            mode = IOMode.Disabled;
            switch (columnName)
            {
            case "colDisabled":
                mode = IOMode.Disabled;
                break;
            case "colFunction1":
                mode = IOMode.Function1;
                break;
            case "colFunction2":
                mode = IOMode.Function2;
                break;
            case "colFunction3":
                mode = IOMode.Function3;
                break;
            default:
                result = false;
                break;
            }

            return result;
        }

        private IRowEntry GetRow(int rowHandle)
        {
            // Converts the visible row handle to a data-source index, which equals the mRows index
            // because both lists are filled in one loop and sorting is turned off.
            return mRows[gridView.GetDataSourceRowIndex(rowHandle)];
        }

        private void Initialize(IVN1630IOConfig config)
        {
            // Clearing both lists first keeps them in step if this runs again.
            mRows.Clear();
            mRowDataBindingSource.Clear();

            // Pin numbers in display order, one per row. They put 1 to 5 on even indices and 6 to
            // 9 on odd ones. For example, index 1 (the AGND row) gets pin 6, which
            // gridView_RowCellStyle then centres.
            var numbers = new[] {1, 6, 2, 7, 3, 8, 4, 9, 5};
            var editItems = new[]
                {
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled, chkInput, rpiEmpty, rpiEmpty},
                new RepositoryItem[] {rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty},
                new RepositoryItem[] {rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty},
                new RepositoryItem[] {rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty},
                new RepositoryItem[] {rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty},
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled, rpiEmpty, chkOutputOC, rpiEmpty},
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled, chkInput, rpiEmpty, rpiEmpty},
                new RepositoryItem[] {rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty},
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled, chkInput, rpiEmpty, rpiEmpty}
            };
            // All false, so CellMerge never merges the name, disabled or function cells across
            // rows.
            var mergedRows = new[]
                {
                new[] {false, false, false, false, false},
                new[] {false, false, false, false, false},
                new[] {false, false, false, false, false},
                new[] {false, false, false, false, false},
                new[] {false, false, false, false, false},
                new[] {false, false, false, false, false},
                new[] {false, false, false, false, false},
                new[] {false, false, false, false, false},
                new[] {false, false, false, false, false}
            };

            int i = 0;
            // The three tables above hold nine entries each. With the eight fixed rows added
            // below, exactly one analog pin fills the grid.
            foreach (var analogPin in config.AnalogPins)
            {
                mRows.Add(new VN1630IO.AnalogRowEntry(numbers[i++], analogPin, config));
            }
            mRows.Add(new VN1630IO.DummyRowEntry(numbers[i++], LocalStrings.AGND, LocalStrings.GND));
            mRows.Add(new VN1630IO.DummyRowEntry(numbers[i++], string.Empty, string.Empty));
            mRows.Add(new VN1630IO.DummyRowEntry(numbers[i++], string.Empty, string.Empty));
            mRows.Add(new VN1630IO.DummyRowEntry(numbers[i++], string.Empty, string.Empty));
            // Digital pins are placed in the order 2, 0, 1 so each one lands on its row's pin
            // number and editor set.
            mRows.Add(new VN1630IO.DigiRowEntry(numbers[i++], config.DigiIOPins[2], config));
            mRows.Add(new VN1630IO.DigiRowEntry(numbers[i++], config.DigiIOPins[0], config));
            mRows.Add(new VN1630IO.DummyRowEntry(numbers[i++], LocalStrings.DGND, LocalStrings.GND));
            mRows.Add(new VN1630IO.DigiRowEntry(numbers[i++], config.DigiIOPins[1], config));

            i = 0;
            foreach (var variable in mRows)
            {
                variable.MergedRows = mergedRows[i];
                variable.EditItems = editItems[i];
                mRowDataBindingSource.Add(variable);
                // Every row is given the whole list, so a row can see the other rows.
                variable.Rows = mRows;
                i++;
            }
        }

        #endregion

        #region IIOControl Members

        public Control ConfigControl
        {
            get { return this; }
        }

        public bool IsValid
        {
            get
            {
                bool result = true;
                // Stops at the first invalid row; an empty list counts as valid.
                foreach (var row in mRows)
                {
                    if (!row.IsValid)
                    {
                        result = false;
                        break;
                    }
                }

                return result;
            }
        }

        public bool SettingsAvailable
        {
            get { return true; }
        }

        public void ApplyConfigChanges()
        {
            // With no observer set, changes are not applied.
            if (mConfigObserver != null)
            {
                mConfigObserver.ApplyChanges();
            }
        }

        public void InitConfigControl()
        {
            foreach (var variable in mRows)
            {
                // Reloads each row from the config, then redraws so the grid shows the reloaded
                // values.
                variable.InitRow();
            }
            gridView.LayoutChanged();
        }

        public IOHelpPages HelpPage
        {
            get { return IOHelpPages.VNIOPinFunctions; }
        }

        #endregion

        #region Event handlers

        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var index = GetListIndex(e.Column.Name);
            if (index > -1)
            {
                // Gives the cell the editor listed for this row, so one column can show a checkbox
                // on one row and a blank on another.
                e.RepositoryItem = GetRow(e.RowHandle).EditItems[index];
            }
        }

        private void gridView_CellMerge(object sender, CellMergeEventArgs e)
        {
            var index = GetListIndex(e.Column.Name);
            if (index > -1)
            {
                // Decides from the second row's flags whether it joins the cell above. Setting
                // Handled stops the grid from merging equal values by default.
                e.Merge = GetRow(e.RowHandle2).MergedRows[index];
                e.Handled = true;
            }
        }

        void gridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Suppresses the grid's own error dialog for an invalid row.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Space acts like a click on the focused cell. Errors are reported to the user and
                // not rethrown.
                if (e.KeyCode == Keys.Space)
                {
                    ChangeMode(gridView.FocusedRowHandle, gridView.FocusedColumn);
                }
            }
            catch (System.Exception ex)
            {
                ErrorMessageShower.ShowErrorMessage(ex);
            }
        }

        void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                GridHitInfo hitInfo = gridView.CalcHitInfo(e.X, e.Y);
                // Only clicks on a data cell change the mode; clicks on headers or empty space are
                // ignored.
                if (hitInfo.InRowCell)
                {
                    ChangeMode(hitInfo.RowHandle, hitInfo.Column);
                }
            }
            catch (System.Exception ex)
            {
                ErrorMessageShower.ShowErrorMessage(ex);
            }
        }

        void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.Name.Equals("colName") && GetRow(e.RowHandle).ReadOnly)
            {
                // Rows marked ReadOnly show their name in italics.
                var newFont = new Font(e.Appearance.Font, FontStyle.Italic);
                e.Appearance.Font = newFont;
            }

            if (e.Column.Name.Equals("colPin"))
            {
                // Odd data-source indices hold pins 6 to 9 and are centred, while pins 1 to 5 stay
                // left-aligned, so the pins appear staggered.
                var isOdd = (gridView.GetDataSourceRowIndex(e.RowHandle) % 2) == 1;
                e.Appearance.TextOptions.HAlignment = isOdd ? HorzAlignment.Center : HorzAlignment.Near;
            }
        }

        private void rdgDisabled_EditValueChanged(object sender, System.EventArgs e)
        {
            // Closing the editor commits the checkbox value at once instead of waiting for the
            // focus to leave the cell.
            gridView.CloseEditor();
        }

        #endregion
        #region ISettingsPage Members

        public Control PageControl
        {
            get { return this; }
        }

        public string TabTitle
        {
            get { return LocalStrings.TabTitle_PinUsage; }
        }

        public void ApplyChanges()
        {
        }

        public void RefreshUiFromModel()
        {
        }

        #endregion
    } // class VN1630IOCustomControl
}
