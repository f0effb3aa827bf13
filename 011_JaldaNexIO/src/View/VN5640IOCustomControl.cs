/*
 * Shows a fixed nine-row pin table in a DevExpress banded grid and lets the user pick each pin's
 * mode by clicking a mode cell or pressing Space on it. Initialize builds the rows once from the
 * config: analog rows, placeholder rows and five digital rows, each with its own per-column
 * editors and merge flags. The same row objects go into mRows and the binding source in the same
 * order, so GetRow can turn a grid row handle into a list index. Grid events find the row through
 * GetRow and the column's slot through GetListIndex. Mode changes are written to the row entry
 * before the grid redraws, and committing goes through the config observer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.IO.Properties;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.View.VN1630IO;

namespace JaldaNex.IO.View
{
    internal partial class VN5640IOCustomControl : UserControl, IIOControl, ISettingsPage
    {
        #region Fields

        /// <summary>
        /// Sizes the editItems and mergedRows tables and matches the nine values in Initialize's
        /// order array.
        /// </summary>
        private const int kNumOfRows = 9;

        private readonly List<IRowEntry> mRows = new List<IRowEntry>();
        private readonly IVN1630IOConfig mConfig;
        private readonly IConfigObserver mConfigObserver;
        private readonly IHelpPageShower mHelpPageShower;

        #endregion

        #region C'tor

        /// <summary>
        /// InitializeComponent must run before Initialize, because Initialize uses the
        /// designer-created editors and binding source.
        /// </summary>
        public VN5640IOCustomControl(IVN1630IOConfig config, IConfigObserver configObserver, IHelpPageShower helpPageShower)
        {
            mHelpPageShower = helpPageShower;
            mConfig = config;
            mConfigObserver = configObserver;
            InitializeComponent();
            Initialize(config);
        }

        #endregion

        #region Events

        #region DevExpress gridView events

        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Rows flagged ReadOnly show their name in italics; a new Font is created on every
            // style event for such cells.
            if (e.Column.Name.Equals("colName") &&
                GetRow(e.RowHandle).ReadOnly)
            {
                var font = new Font(e.Appearance.Font, FontStyle.Italic);

                // Replaces the default appearance
                e.Appearance.Font = font;
            }

            if (e.Column.Name.Equals("colPin"))
            {
                // Alignment alternates by data-source index: index 1 is odd and centered, index 0
                // is even and left-aligned.
                bool isOddRow = ((gridView.GetDataSourceRowIndex(e.RowHandle) % 2) == 1);
                e.Appearance.TextOptions.HAlignment = (isOddRow) ? HorzAlignment.Center : HorzAlignment.Near;
            }
        }

        private void gridView_CellMerge(object sender, CellMergeEventArgs e)
        {
            int index = -1;

            // Only the five columns known to GetListIndex use the row's merge table; other columns
            // keep the grid's default merging.
            index = GetListIndex(e.Column.Name);
            if (-1 < index)
            {
                // The decision comes from the second row of the compared pair; every flag is
                // false, so these columns never merge.
                e.Merge = GetRow(e.RowHandle2).MergedRows[index];
                e.Handled = true;
            }
        }

        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            int index = GetListIndex(e.Column.Name);

            if (-1 < index)
            {
                // Each cell gets the editor stored for its row and column slot; columns such as
                // colPin or colEmpty keep their defaults.
                e.RepositoryItem = GetRow(e.RowHandle).EditItems[index];
            }
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Space)
                {
                    // Space acts on the focused cell the same way a mouse click does; any
                    // exception is reported in a message box instead of being thrown.
                    ChangeMode(gridView.FocusedRowHandle, gridView.FocusedColumn);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageShower.ShowErrorMessage(ex);
            }
        }

        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                GridHitInfo hitInfo = gridView.CalcHitInfo(e.X, e.Y);

                // Clicks outside data cells, such as on empty grid space, are ignored.
                if (hitInfo.InRowCell)
                {
                    ChangeMode(hitInfo.RowHandle, hitInfo.Column);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageShower.ShowErrorMessage(ex);
            }
        }

        private void gridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Stops the grid from running its own error handling when a row fails validation.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void rdgDisabled_EditValueChanged(object sender, EventArgs e)
        {
            // All six check editors share this handler; closing the editor commits the new check
            // state at once instead of waiting for focus to leave the cell.
            gridView.CloseEditor();
        }

        #endregion

        #endregion

        #region private methods

        private IRowEntry GetRow(int rowHandle)
        {
            // This relies on mRows and the binding source holding the same rows in the same order,
            // as Initialize ensures.
            return mRows[gridView.GetDataSourceRowIndex(rowHandle)];
        }

        private void ChangeMode(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            IRowEntry row = GetRow(rowHandle);
            IOMode mode;
            // Only colDisabled and colFunction1 to colFunction3 map to a mode; clicks in name or
            // pin cells do nothing.
            if (GetMode(column.Name, out mode))
            {
                int index = GetListIndex(column.Name);
                // A cell showing rpiEmpty offers no choice. For example, clicking colFunction1 on
                // row 5 is ignored, while colFunction2 on that row, which shows chkOutputOC, sets
                // Function2.
                if (-1 < index && row.EditItems[index] != rpiEmpty)
                {
                    row.Mode = mode;
                    // Redraws the grid so the check editors show the new mode.
                    gridView.LayoutChanged();
                }
            }
        }

        #region Grid Configuration

        private void Initialize(IVN1630IOConfig config)
        {
            mRows.Clear();
            mRowDataBindingSource.Clear();
            // Each value is passed, in list position order, as the first constructor argument of a
            // row: row 0 gets 1, row 1 gets 6 and row 2 gets 2.
            int[] order = new int[] { 1, 6, 2, 7, 3, 8, 4, 9, 5 };

            // Slots follow GetListIndex: 0 name, 1 disabled, 2 to 4 Function1 to Function3. Rows
            // 1, 3 and 7 are the placeholder rows, so they get a read-only name and no mode
            // choices.
            RepositoryItem[][] editItems = new RepositoryItem[kNumOfRows][];
            editItems[0] = new RepositoryItem[] { rpiSysVarEdit, chkDisabled, chkInput, rpiEmpty, rpiEmpty };
            editItems[1] = new RepositoryItem[] { rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty };
            editItems[2] = new RepositoryItem[] { rpiSysVarEdit, chkDisabled, chkInput, chkOutputPP, chInputkOutput };
            editItems[3] = new RepositoryItem[] { rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty };
            editItems[4] = new RepositoryItem[] { rpiSysVarEdit, chkDisabled, chkInput, chkOutputPP, chInputkOutput };
            editItems[5] = new RepositoryItem[] { rpiSysVarEdit, chkDisabled, rpiEmpty, chkOutputOC, rpiEmpty };
            editItems[6] = new RepositoryItem[] { rpiSysVarEdit, chkDisabled, chkInput, rpiEmpty, rpiEmpty };
            editItems[7] = new RepositoryItem[] { rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty };
            editItems[8] = new RepositoryItem[] { rpiSysVarEdit, chkDisabled, chkInput, rpiEmpty, rpiEmpty };            

            bool[][] mergedRows = new bool[kNumOfRows][] { new bool[] { false, false, false, false, false },
                                                            new bool[] { false, false, false, false, false },
                                                            new bool[] { false, false, false, false, false },
                                                            new bool[] { false, false, false, false, false },
                                                            new bool[] { false, false, false, false, false },
                                                            new bool[] { false, false, false, false, false },
                                                            new bool[] { false, false, false, false, false },
                                                            new bool[] { false, false, false, false, false },
                                                            new bool[] { false, false, false, false, false }
            };

            int ix = 0;
            // The tables line up only if AnalogPins yields exactly one pin: with the eight fixed
            // rows that gives nine rows. A second pin would read past the end of order.
            foreach (var item in config.AnalogPins)
            {
                mRows.Add(new AnalogRowEntry(order[ix++], item, config));
            }
            
            mRows.Add(new DummyRowEntry(order[ix++], LocalStrings.AGND, LocalStrings.GND));
            // Digital pins are added in a set, non-sequential order of DigiIOPins indexes so each
            // lands in the list position whose editors fit it.
            mRows.Add(new DigiRowEntry(order[ix++], config.DigiIOPins[3], config));
            mRows.Add(new DummyRowEntry(order[ix++], "", ""));
            mRows.Add(new DigiRowEntry(order[ix++], config.DigiIOPins[4], config));
            mRows.Add(new DigiRowEntry(order[ix++], config.DigiIOPins[2], config));

            mRows.Add(new DigiRowEntry(order[ix++], config.DigiIOPins[0], config));
            mRows.Add(new DummyRowEntry(order[ix++], LocalStrings.DGND, LocalStrings.GND));

            mRows.Add(new DigiRowEntry(order[ix++], config.DigiIOPins[1], config));

            // Per-row tables are assigned by list position. Each row also gets the full row list,
            // shared by reference.
            ix = 0;
            foreach (var item in mRows)
            {
                item.MergedRows = mergedRows[ix];
                item.EditItems = editItems[ix];
                mRowDataBindingSource.Add(item);
                item.Rows = mRows;
                ix++;
            }
        }

        #region misc stuff

        private static bool GetMode(string columnName, out IOMode mode)
        {
            bool ret = true;
            // Unknown columns report false; the Disabled value set here then has no meaning.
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
                    ret = false;
                    break;
            }

            return ret;
        }

        private static int GetListIndex(string columnName)
        {
            // Returns -1 for columns without a slot, such as colGroup, colPin and colEmpty;
            // callers test for this.
            int ret = -1;
            switch (columnName)
            {
                case "colName":
                    ret = 0;
                    break;
                case "colDisabled":
                    ret = 1;
                    break;
                case "colFunction1":
                    ret = 2;
                    break;
                case "colFunction2":
                    ret = 3;
                    break;
                case "colFunction3":
                    ret = 4;
                    break;
                default:
                    break;
            }
            return ret;
        }
        #endregion
        #endregion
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
                // All rows must be valid; the loop stops at the first invalid row, and an empty
                // list counts as valid.
                bool valid = true;

                foreach (var item in mRows)
                {
                    if (!item.IsValid)
                    {
                        valid = false;
                        break;
                    }
                }

                return valid;
            }
        }

        public bool SettingsAvailable
        {
            get { return true; }
        }

        public void ApplyConfigChanges()
        {
            // With no observer, applying does nothing.
            if (mConfigObserver != null)
            {
                mConfigObserver.ApplyChanges();
            }
        }

        public void InitConfigControl()
        {
            foreach (var item in mRows)
            {
                // Each row reloads its state before a single redraw of the grid.
                item.InitRow();
            }
            gridView.LayoutChanged();
        }

        public IOHelpPages HelpPage
        {
            get { return IOHelpPages.VNIOPinFunctions; }
        }

        #endregion
        #region ISettingsPage

        public Control PageControl
        {
            // The same control instance serves both the IIOControl and ISettingsPage interfaces.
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
    }
}
