/*
 * Shows pin rows in a DevExpress banded grid and lets the user pick each pin's mode by clicking a
 * cell or pressing Space on it. Initialize builds one IRowEntry per pin from the IIOCabConfig and
 * binds the rows to the grid. It gives each row editors and merge flags for each column, and adds
 * observers that tie some rows together. Grid events look up those tables by column position
 * through GetListIndex to choose editors, merge cells and style pins, while ChangeMode maps a
 * column to an IOMode through GetMode. The control acts as both IIOControl and ISettingsPage and
 * returns itself as the hosted control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.IO.IOCab;
using DevExpress.XtraGrid.Views.BandedGrid;
using JaldaNex.IO.View.IOCab;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using JaldaNex.IO.Properties;

using DevExpress.XtraEditors.Controls;

namespace JaldaNex.IO.View
{
    internal class IOCabCustomControl : UserControl, IIOControl, ISettingsPage
    {
        private const int kNumOfRows = 15;

        /// <summary>
        /// Rows in the order they are added to the binding source, so a data-source row index is
        /// also an index into this list; the same list instance is handed to every row through its
        /// Rows property.
        /// </summary>
        private readonly List<IRowEntry> mRows = new List<IRowEntry>();
        private readonly IIOCabConfig mConfig;

        private readonly IConfigObserver mConfigObserver;
        private readonly IHelpPageShower mHelpPageShower;

        public IOCabCustomControl(IIOCabConfig config, IConfigObserver configObserver, IHelpPageShower helpPageShower)
        {

            mHelpPageShower = helpPageShower;
            mConfig = config;
            mConfigObserver = configObserver;
            // InitializeComponent must run first because Initialize uses the designer-created
            // binding source and editors, which are null until then.
            InitializeComponent();
            Initialize(config);
        }

        /// <summary>
        /// Sets the row's mode only when the column maps to a mode and that row's editor for the
        /// column is not the rpiEmpty placeholder; e.g. a click in colFunction2 (position 3) on a
        /// DGND row hits rpiEmpty and changes nothing. LayoutChanged redraws the grid so the new
        /// mode shows.
        /// </summary>
        private void ChangeMode(int rowHandle, GridColumn column)
        {
            IOMode mode;
            IRowEntry row = GetRow(rowHandle);

            if (GetMode(column.Name, out mode))
            {
                int listIndex = GetListIndex(column.Name);

                if (listIndex > -1 && row.EditItems[listIndex] != rpiEmpty)
                {
                    row.Mode = mode;
                    gridView.LayoutChanged();
                }
            }
        }

        /// <summary>
        /// Maps a column name to its position in each row's EditItems and MergedRows arrays;
        /// returns -1 for columns outside those tables, such as colGroup and colPin, which callers
        /// then leave alone.
        /// </summary>
        private static int GetListIndex(string columnName)
        {
            int listIndex = -1;

            switch (columnName)
            {
                case "colName":
                    listIndex = 0;
                    break;
                case "colDisabled":
                    listIndex = 1;
                    break;
                case "colFunction1":
                    listIndex = 2;
                    break;
                case "colFunction2":
                    listIndex = 3;
                    break;
                case "colFunction3":
                    listIndex = 4;
                    break;
                case "colEmpty":
                    listIndex = 5;
                    break;
                default:
                    break;
            }

            return listIndex;
        }

        /// <summary>
        /// Returns false, with mode left at Disabled, for columns that select no mode, such as
        /// colName or colEmpty, so ChangeMode ignores clicks there.
        /// </summary>
        private static bool GetMode(string columnName, out IOMode mode)
        {
            bool validMode = true;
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

                case "colFunction4":
                    mode = IOMode.Function4;
                    break;
                default:
                    validMode = false;
                    break;
            }

            return validMode;
        }

        private IRowEntry GetRow(int rowHandle)
        {
            // Turns a grid row handle into the index of the bound item; this matches mRows because
            // both lists are filled in the same order and sorting is switched off in the designer.
            return mRows[gridView.GetDataSourceRowIndex(rowHandle)];
        }

        private void Initialize(IIOCabConfig config)
        {
            // Clearing both lists first keeps a repeat call from adding every row twice.
            mRows.Clear();
            mRowDataBindingSource.Clear();

            // Per-row values taken by position as rows are created: the first row gets 1, the
            // second 9, the third 2, and so on.
            var explorerReadFlags = new[]
            {
                1,9, 2,10, 3,11, 4,12,
                5,13, 6,14, 7,15, 8
            };

            // Editors per row, one per column position from GetListIndex (name, disabled, function
            // 1 to 3, empty); rpiEmpty marks a cell the user cannot set.
            var editors = new[]
            {
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   rpiEmpty,   chkRelay,   rpiEmpty}, //1
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   rpiEmpty,   chkRelay,   rpiEmpty}, //2
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   rpiEmpty,   chkRelay,   rpiEmpty}, //3
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   rpiEmpty,   chkRelay,   rpiEmpty}, //4
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   chkCapture, chkRelay,   rpiEmpty}, //5
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   rpiEmpty,   chkRelay,   rpiEmpty}, //6
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   rpiEmpty,   chkRelay,   rpiEmpty}, //7
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   rpiEmpty,   chkRelay,   rpiEmpty}, //8
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkPWM,     chkCapture, rpiEmpty,   rpiEmpty}, //PWM
                new RepositoryItem[] {rpiSysVarEdit, rpiEmpty,     rpiEmpty,   rpiEmpty,   rpiEmpty,   rpiEmpty}, //DGND
                new RepositoryItem[] {rpiSysVarEdit, rpiEmpty,     rpiEmpty,   rpiEmpty,   rpiEmpty,   rpiEmpty}, //AGND
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   chkOutput,  rpiEmpty,   rpiEmpty}, //1
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   chkOutput,  rpiEmpty,   rpiEmpty}, //2
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   chkOutput,  rpiEmpty,   rpiEmpty}, //3
                new RepositoryItem[] {rpiSysVarEdit, chkDisabled,  chkInput,   chkOutput,  rpiEmpty,   rpiEmpty}, //4
            };

            // Merge flags per row and column position; CellMerge reads the lower row's flags, so
            // true at positions 4 and 5 in the rows at index 1, 3, 5 and 7 joins each with the row
            // above in colFunction3 and colEmpty.
            var mergedRows = new[]
            {
                new bool[] {false, false, false, false, false, false},//1
                new bool[] {false, false, false, false, true, true},//2
                new bool[] {false, false, false, false, false, false},//3
                new bool[] {false, false, false, false, true, true},//4
                new bool[] {false, false, false, false, false, false},//5
                new bool[] {false, false, false, false, true, true},//6
                new bool[] {false, false, false, false, false, false},//7
                new bool[] {false, false, false, false, true, true},//8
                new bool[] {false, false, false, false, false, false},
                new bool[] {false, false, false, false, false, false},
                new bool[] {false, false, false, false, false, false},
                new bool[] {false, false, false, false, false, false},
                new bool[] {false, false, false, false, false, false},
                new bool[] {false, false, false, false, false, false},
                new bool[] {false, false, false, false, false, false},
            };

            var cnt = 0;

            // The three tables hold 15 entries each and are read by row position, so the config
            // must yield at most 15 rows in this order: digital pins, the PWM pin, DGND, AGND,
            // then analog pins.
            foreach (var digiPin in config.DigiIOPins)
            {
                mRows.Add(new DigiRowEntry(explorerReadFlags[cnt++], digiPin, config));
            }

            mRows.Add(new PWMRowEntry(explorerReadFlags[cnt++], config.PWMPin, config));
            mRows.Add(new DummyRowEntry(explorerReadFlags[cnt++], LocalStrings.DGND, LocalStrings.GND));
            mRows.Add(new DummyRowEntry(explorerReadFlags[cnt++], LocalStrings.AGND, LocalStrings.GND));

            foreach (var aaPin in config.AnalogPins)
            {
                mRows.Add(new AnalogRowEntry(explorerReadFlags[cnt++], aaPin, config));
            }

            // Restarts the position counter so each row picks its editors and merge flags by its
            // place in mRows.
            cnt = 0;

            foreach (var rowEntry in mRows)
            {
                rowEntry.MergedRows = mergedRows[cnt];
                rowEntry.EditItems = editors[cnt];
                mRowDataBindingSource.Add(rowEntry);
                rowEntry.Rows = mRows;
                cnt++;
            }

            IModeObserver observer;

            // Rows 0 and 1, 2 and 3, 4 and 5, and 6 and 7 each share one MergedRowObserver keyed
            // on Function3, the same pairs that are merged in the Function3 column.
            observer = new MergedRowObserver(IOMode.Function3, mRows[0], mRows[1]);
            mRows[0].ModeObserver = observer;
            mRows[1].ModeObserver = observer;

            observer = new MergedRowObserver(IOMode.Function3, mRows[2], mRows[3]);
            mRows[2].ModeObserver = observer;
            mRows[3].ModeObserver = observer;

            observer = new MergedRowObserver(IOMode.Function3, mRows[4], mRows[5]);
            mRows[4].ModeObserver = observer;
            mRows[5].ModeObserver = observer;

            observer = new MergedRowObserver(IOMode.Function3, mRows[6], mRows[7]);
            mRows[6].ModeObserver = observer;
            mRows[7].ModeObserver = observer;

            // Row 4 and row 8, the PWM row in the editor table, share two
            // ExclusiveFunctionObservers, one pairing Function2 with Function2 and one pairing
            // Function2 with Function1; they fill slots 0 and 1 of each row's ExclusiveObservers.
            observer = new ExclusiveFunctionObserver(IOMode.Function2, mRows[4],
                                                        IOMode.Function2, mRows[8]);
            mRows[4].ExclusiveObservers[0] = observer;
            mRows[8].ExclusiveObservers[0] = observer;

            observer = new ExclusiveFunctionObserver(IOMode.Function2, mRows[4],
                                                        IOMode.Function1, mRows[8]);
            mRows[4].ExclusiveObservers[1] = observer;
            mRows[8].ExclusiveObservers[1] = observer;
        }

        #region IIOControl interface

        public System.Windows.Forms.Control ConfigControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// True only when every row reports valid; the loop stops at the first invalid row, and an
        /// empty list counts as valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool isValid = true;

                foreach (IRowEntry rowEntry in mRows)
                {
                    if (!rowEntry.IsValid)
                    {
                        isValid = false;
                        break;
                    }
                }

                return isValid;
            }
         }

        /// <summary>
        /// Are specific settings are available for the selected device.
        /// </summary>
        public bool SettingsAvailable
        {
            get
            {
                return true;
            }
        }

        public void ApplyConfigChanges()
        {
            // Does nothing when no observer was passed to the constructor.
            if (mConfigObserver != null)
            {
                mConfigObserver.ApplyChanges();
            }
        }

        /// <summary>
        /// Lets each row reload its state, then redraws the grid once after all rows are done.
        /// </summary>
        public void InitConfigControl()
        {
            foreach (IRowEntry rowEntry in mRows)
            {
                rowEntry.InitRow();
            }

            gridView.LayoutChanged();
        }

        public IOHelpPages HelpPage
        {
            get
            {
                return IOHelpPages.IOCabPinFunctions;
            }
        }

        #endregion

        /// <summary>
        /// Supplies the row's own editor for each cell in a tabled column, so rows can show
        /// different check boxes or the placeholder in the same column; other columns keep their
        /// default editor.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            int listIndex = GetListIndex(e.Column.Name);

            if (listIndex > -1)
            {
                e.RepositoryItem = GetRow(e.RowHandle).EditItems[listIndex];
            }
        }

        /// <summary>
        /// Takes the merge decision from the second row of the pair (RowHandle2) at that column's
        /// position and sets Handled so the grid skips its own comparison of cell values; columns
        /// outside the tables keep default merging.
        /// </summary>
        private void gridView_CellMerge(object sender, CellMergeEventArgs e)
        {
            int listIndex = -1;

            listIndex = GetListIndex(e.Column.Name);

            if (listIndex > -1)
            {
                e.Merge = GetRow(e.RowHandle2).MergedRows[listIndex];
                e.Handled = true;
            }
        }

        private void gridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // use this "mode" as by default an ErrorMessageShower is shown. 
            // This would appear twice since it is already shown in the caller
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Space changes the focused cell's mode as a click would; any exception is shown through
        /// ErrorMessageShower instead of reaching the grid.
        /// </summary>
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Space)
                {
                    ChangeMode(gridView.FocusedRowHandle, gridView.FocusedColumn);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageShower.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Only clicks inside a row cell change a mode; hits on other parts of the grid are
        /// ignored.
        /// </summary>
        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                GridHitInfo hitInfo = gridView.CalcHitInfo(e.X, e.Y);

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

        /// <summary>
        /// Read-only rows get an italic name, and pin cells at odd data indices are centred while
        /// the rest are left-aligned; e.g. data index 1 gives 1 % 2 == 1, so Center.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.Name.Equals("colName") && 
                GetRow(e.RowHandle).ReadOnly)
            {
                Font f = new Font(e.Appearance.Font, FontStyle.Italic);
                e.Appearance.Font = f;
            }

            if (e.Column.Name.Equals("colPin"))
            {
                bool digital = gridView.GetDataSourceRowIndex(e.RowHandle) % 2 == 1;
                e.Appearance.TextOptions.HAlignment = digital ? DevExpress.Utils.HorzAlignment.Center : DevExpress.Utils.HorzAlignment.Near;
            }
        }

        /// <summary>
        /// Wired to the CheckedChanged event of every check editor; closing the editor right away
        /// posts the new check state to the row instead of waiting for focus to leave the cell.
        /// </summary>
        private void rdgDisabled_EditValueChanged(object sender, EventArgs e)
        {
            gridView.CloseEditor();
        }

        #region ISettingsPage Members

        public System.Windows.Forms.Control PageControl
        {
            get
            {
                return this;
            }
        }

        public string TabTitle
        {
            get
            {
                return LocalStrings.TabTitle_PinUsage;
            }
        }

        public void ApplyChanges()
        {
        }

        public void RefreshUiFromModel()
        {
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource mRowDataBindingSource;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndGroup;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndPin;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndName;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndDisabled;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndFunctions;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGroup;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPin;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDisabled;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFunction1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFunction2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFunction3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkDisabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkInput;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkPWM;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkRelay;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkCapture;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkOutput;
        /// <summary>
        /// Read-only, non-focusable placeholder for cells with no choice; ChangeMode compares a
        /// row's editor against this instance to refuse mode changes.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup rpiEmpty;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpiSysVarEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpiReadOnlyEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit rpiTrigger;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit rpiSettings;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandEmpty;
        /// <summary>
        /// Column at table position 5; every row's editor there is rpiEmpty.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEmpty;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets resources, data binding, column options and the grid event handlers that the
        /// methods above depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOCabCustomControl));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.mRowDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.bndGroup = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colGroup = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bndPin = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colPin = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bndName = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bndDisabled = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colDisabled = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bndFunctions = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colFunction1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFunction2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFunction3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandEmpty = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colEmpty = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.chkDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkInput = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkPWM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkRelay = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkCapture = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkOutput = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rpiEmpty = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.rpiSysVarEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rpiReadOnlyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rpiTrigger = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.rpiSettings = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRowDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPWM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCapture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSysVarEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiReadOnlyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.CausesValidation = false;
            this.gridControl1.DataSource = this.mRowDataBindingSource;
            this.gridControl1.MainView = this.gridView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkDisabled,
            this.chkInput,
            this.chkPWM,
            this.chkRelay,
            this.chkCapture,
            this.chkOutput,
            this.rpiEmpty,
            this.rpiSysVarEdit,
            this.rpiReadOnlyEdit,
            this.rpiTrigger,
            this.rpiSettings});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // mRowDataBindingSource
            // 
            this.mRowDataBindingSource.DataSource = typeof(JaldaNex.IO.View.IOCab.IRowEntry);
            // 
            // gridView
            // 
            this.gridView.Appearance.EvenRow.Options.UseTextOptions = true;
            this.gridView.Appearance.EvenRow.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridView.Appearance.OddRow.Options.UseTextOptions = true;
            this.gridView.Appearance.OddRow.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bndGroup,
            this.bndPin,
            this.bndName,
            this.bndDisabled,
            this.bndFunctions,
            this.bandEmpty});
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colGroup,
            this.colPin,
            this.colName,
            this.colDisabled,
            this.colFunction1,
            this.colFunction2,
            this.colFunction3,
            this.colEmpty});
            this.gridView.GridControl = this.gridControl1;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsView.AllowCellMerge = true;
            this.gridView.OptionsView.ShowColumnHeaders = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.PaintStyleName = "WindowsXP";
            this.gridView.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gridView_CellMerge);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridView_InvalidRowException);
            // 
            // bndGroup
            // 
            resources.ApplyResources(this.bndGroup, "bndGroup");
            this.bndGroup.Columns.Add(this.colGroup);
            this.bndGroup.OptionsBand.AllowMove = false;
            this.bndGroup.OptionsBand.FixedWidth = true;
            // 
            // colGroup
            // 
            resources.ApplyResources(this.colGroup, "colGroup");
            this.colGroup.FieldName = "Group";
            this.colGroup.Name = "colGroup";
            this.colGroup.OptionsColumn.ReadOnly = true;
            // 
            // bndPin
            // 
            resources.ApplyResources(this.bndPin, "bndPin");
            this.bndPin.Columns.Add(this.colPin);
            this.bndPin.OptionsBand.AllowMove = false;
            this.bndPin.OptionsBand.FixedWidth = true;
            // 
            // colPin
            // 
            this.colPin.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.colPin.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colPin, "colPin");
            this.colPin.FieldName = "Pin";
            this.colPin.Name = "colPin";
            this.colPin.OptionsColumn.AllowEdit = false;
            this.colPin.OptionsColumn.AllowFocus = false;
            this.colPin.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPin.OptionsColumn.ReadOnly = true;
            // 
            // bndName
            // 
            resources.ApplyResources(this.bndName, "bndName");
            this.bndName.Columns.Add(this.colName);
            this.bndName.OptionsBand.AllowMove = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // bndDisabled
            // 
            resources.ApplyResources(this.bndDisabled, "bndDisabled");
            this.bndDisabled.Columns.Add(this.colDisabled);
            this.bndDisabled.OptionsBand.AllowMove = false;
            this.bndDisabled.OptionsBand.FixedWidth = true;
            // 
            // colDisabled
            // 
            this.colDisabled.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.colDisabled.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colDisabled, "colDisabled");
            this.colDisabled.FieldName = "Disabled";
            this.colDisabled.Name = "colDisabled";
            this.colDisabled.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // bndFunctions
            // 
            resources.ApplyResources(this.bndFunctions, "bndFunctions");
            this.bndFunctions.Columns.Add(this.colFunction1);
            this.bndFunctions.Columns.Add(this.colFunction2);
            this.bndFunctions.Columns.Add(this.colFunction3);
            this.bndFunctions.OptionsBand.AllowMove = false;
            // 
            // colFunction1
            // 
            resources.ApplyResources(this.colFunction1, "colFunction1");
            this.colFunction1.FieldName = "Function1";
            this.colFunction1.Name = "colFunction1";
            // 
            // colFunction2
            // 
            resources.ApplyResources(this.colFunction2, "colFunction2");
            this.colFunction2.FieldName = "Function2";
            this.colFunction2.Name = "colFunction2";
            // 
            // colFunction3
            // 
            resources.ApplyResources(this.colFunction3, "colFunction3");
            this.colFunction3.FieldName = "Function3";
            this.colFunction3.Name = "colFunction3";
            // 
            // bandEmpty
            // 
            this.bandEmpty.Columns.Add(this.colEmpty);
            resources.ApplyResources(this.bandEmpty, "bandEmpty");
            // 
            // colEmpty
            // 
            this.colEmpty.Name = "colEmpty";
            resources.ApplyResources(this.colEmpty, "colEmpty");
            // 
            // chkDisabled
            // 
            this.chkDisabled.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.chkDisabled.Appearance.Options.UseBackColor = true;
            this.chkDisabled.AppearanceDisabled.BackColor = System.Drawing.SystemColors.Window;
            this.chkDisabled.AppearanceDisabled.Options.UseBackColor = true;
            this.chkDisabled.AppearanceFocused.BackColor = System.Drawing.SystemColors.Window;
            this.chkDisabled.AppearanceFocused.Options.UseBackColor = true;
            this.chkDisabled.AppearanceReadOnly.BackColor = System.Drawing.SystemColors.Window;
            this.chkDisabled.AppearanceReadOnly.Options.UseBackColor = true;
            resources.ApplyResources(this.chkDisabled, "chkDisabled");
            this.chkDisabled.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkDisabled.Name = "chkDisabled";
            this.chkDisabled.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkInput
            // 
            resources.ApplyResources(this.chkInput, "chkInput");
            this.chkInput.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkInput.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkInput.Name = "chkInput";
            this.chkInput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkPWM
            // 
            resources.ApplyResources(this.chkPWM, "chkPWM");
            this.chkPWM.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkPWM.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkPWM.Name = "chkPWM";
            this.chkPWM.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkRelay
            // 
            resources.ApplyResources(this.chkRelay, "chkRelay");
            this.chkRelay.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkRelay.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkRelay.Name = "chkRelay";
            this.chkRelay.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkCapture
            // 
            resources.ApplyResources(this.chkCapture, "chkCapture");
            this.chkCapture.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkCapture.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkCapture.Name = "chkCapture";
            this.chkCapture.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutput
            // 
            resources.ApplyResources(this.chkOutput, "chkOutput");
            this.chkOutput.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkOutput.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkOutput.Name = "chkOutput";
            this.chkOutput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // rpiEmpty
            // 
            this.rpiEmpty.AllowFocused = false;
            this.rpiEmpty.Name = "rpiEmpty";
            this.rpiEmpty.ReadOnly = true;
            // 
            // rpiSysVarEdit
            // 
            resources.ApplyResources(this.rpiSysVarEdit, "rpiSysVarEdit");
            this.rpiSysVarEdit.Name = "rpiSysVarEdit";
            // 
            // rpiReadOnlyEdit
            // 
            this.rpiReadOnlyEdit.AllowFocused = false;
            this.rpiReadOnlyEdit.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rpiReadOnlyEdit.AppearanceReadOnly.Options.UseFont = true;
            resources.ApplyResources(this.rpiReadOnlyEdit, "rpiReadOnlyEdit");
            this.rpiReadOnlyEdit.Name = "rpiReadOnlyEdit";
            this.rpiReadOnlyEdit.ReadOnly = true;
            // 
            // rpiTrigger
            // 
            this.rpiTrigger.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.rpiTrigger.AppearanceFocused.Options.UseFont = true;
            this.rpiTrigger.AppearanceReadOnly.Options.UseTextOptions = true;
            this.rpiTrigger.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rpiTrigger.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.rpiTrigger.Name = "rpiTrigger";
            this.rpiTrigger.ReadOnly = true;
            // 
            // rpiSettings
            // 
            this.rpiSettings.AppearanceReadOnly.Options.UseTextOptions = true;
            this.rpiSettings.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rpiSettings.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.rpiSettings.Name = "rpiSettings";
            this.rpiSettings.ReadOnly = true;
            // 
            // IOCabCustomControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gridControl1);
            this.Name = "IOCabCustomControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRowDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPWM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCapture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSysVarEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiReadOnlyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSettings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
