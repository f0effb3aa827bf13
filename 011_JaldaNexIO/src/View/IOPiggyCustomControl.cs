/*
 * Shows the pins listed in the config as rows of a DevExpress banded grid and lets the user pick
 * each pin's function and trigger type. Initialize turns the digital pins, the PWM pin, two ground
 * entries and the analog pins into row entries. It gives each row position its own editors and
 * merge flags from fixed tables and binds the rows in the same order through a BindingSource. Grid
 * events read those per-row tables: CustomRowCellEdit picks each cell's editor, CellMerge decides
 * merging, and a click or the Space key sets the row's Mode or Acquisition through ChangeMode and
 * ChangeAcquisistion. The settings-page members return the control itself, report validity across
 * all rows and pass applying changes on to the config observer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.IO.IOPiggy;
using JaldaNex.IO.Properties;
using JaldaNex.IO.View.IOPiggy;

namespace JaldaNex.IO.View
{
    internal class IOPiggyCustomControl : UserControl, IIOControl, ISettingsPage
    {
        /// <summary>
        /// Number of row positions the per-position tables in Initialize are written for; it also
        /// appears as one of the values in vvalueIndexes.
        /// </summary>
        private const int kNumOfRows = 15;

        #region Private fields

        /// <summary>
        /// Row entries in display order. Initialize adds them to mRowDataBindingSource in the same
        /// order, which is what lets GetRow index this list with a data-source row index.
        /// </summary>
        private readonly List<IRowEntry> mRows = new List<IRowEntry>();
        private readonly IIOPiggyConfig mConfig;
        /// <summary>
        /// May be null; ApplyConfigChanges checks for that before calling it.
        /// </summary>
        private readonly IConfigObserver mConfigObserver;
        private readonly IHelpPageShower mHelpPageShower;

        #endregion

        public IOPiggyCustomControl(IIOPiggyConfig config, IConfigObserver configObserver, IHelpPageShower helpPageShower)
        {
            mHelpPageShower = helpPageShower;
            mConfig = config;
            mConfigObserver = configObserver;
            // InitializeComponent must run first, because Initialize uses the repository items and
            // the binding source it creates.
            InitializeComponent();
            Initialize(config);
        }

        #region Events

        /// <summary>
        /// Sets the row's Acquisition only when the column is one of the three trigger columns and
        /// that row's editor for the column is a real editor. Any other column leaves the row
        /// unchanged. LayoutChanged redraws the grid so the new choice shows.
        /// </summary>
        private void ChangeAcquisistion(int rowHandle, GridColumn column)
        {
            TriggerType acquisistionMode;
            IRowEntry row = GetRow(rowHandle);
            if (GetAcquisistion(column.Name, out acquisistionMode))
            {
                var vvalueIndex = GetListIndex(column.Name);
                // rpiEmpty marks a cell with no option, so clicks on such cells are ignored
                // instead of setting a value the row does not offer.
                if (vvalueIndex > -1 && row.EditItems[vvalueIndex] != rpiEmpty)
                {
                    row.Acquisition = acquisistionMode;
                    gridView.LayoutChanged();
                }
            }
        }

        /// <summary>
        /// Same pattern as ChangeAcquisistion, for the Disabled and Function1–4 columns. Example: a
        /// click on colFunction2 gives IOMode.Function2 and list index 3. On a row whose
        /// EditItems[3] is chkRelay, Mode becomes Function2; on a row whose EditItems[3] is
        /// rpiEmpty, nothing changes.
        /// </summary>
        private void ChangeMode(int rowHandle, GridColumn column)
        {
            IOMode mode;
            IRowEntry row = GetRow(rowHandle);
            if (GetMode(column.Name, out mode))
            {
                var vvalueIndex = GetListIndex(column.Name);
                if (vvalueIndex > -1 && row.EditItems[vvalueIndex] != rpiEmpty)
                {
                    row.Mode = mode;
                    gridView.LayoutChanged();
                }
            }
        }

        /// <summary>
        /// Maps a trigger column's Name to its TriggerType. It returns false for every other
        /// column, leaving the out value at Cyclic, which the caller must then ignore. The strings
        /// must match the Name values set on the columns in InitializeComponent.
        /// </summary>
        public static bool GetAcquisistion(string columnName, out TriggerType acquisistionMode)
        {
            bool result = true;
            acquisistionMode = TriggerType.Cyclic;
            switch (columnName)
            {
                case "colTriggerCyclic":
                    acquisistionMode = TriggerType.Cyclic;
                    break;
                case "colTriggerDigital":
                    acquisistionMode = TriggerType.TriggerDigital;
                    break;
                case "colTriggerAnalog":
                    acquisistionMode = TriggerType.TriggerAnalog;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gives a column's position in each row's EditItems and MergedRows arrays: 0 is the name,
        /// 1 disabled, 2–5 the functions and 6–8 the triggers. colGroup and colPin return -1, so
        /// every caller leaves those cells to the grid's defaults.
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
                case "colFunction3":
                    result = 4;
                    break;
                case "colFunction4":
                    result = 5;
                    break;
                case "colTriggerCyclic":
                    result = 6;
                    break;
                case "colTriggerDigital":
                    result = 7;
                    break;
                case "colTriggerAnalog":
                    result = 8;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps the disabled and function columns to an IOMode and returns false, with mode left at
        /// Disabled, for all others. Its columns and those of GetAcquisistion do not overlap, so at
        /// most one of ChangeMode and ChangeAcquisistion acts on a given cell.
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
                case "colFunction4":
                    mode = IOMode.Function4;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Turns a grid row handle into a data-source index and looks that up in mRows. This relies
        /// on mRows and the binding source holding the same entries in the same order.
        /// </summary>
        private IRowEntry GetRow(int rowHandle)
        {
            return mRows[gridView.GetDataSourceRowIndex(rowHandle)];
        }

        /// <summary>
        /// Rebuilds all rows from the config; clearing both lists first keeps them aligned. Rows
        /// are appended as the digital pins, then the PWM pin, two ground entries, then the analog
        /// pins. The tables below are indexed by that position, so more than 15 rows would index
        /// past them and throw.
        /// </summary>
        private void Initialize(IIOPiggyConfig config)
        {
            mRows.Clear();
            mRowDataBindingSource.Clear();
            // First constructor argument for each row, taken in row order. Position 0 gets 1,
            // position 1 gets 9, position 2 gets 2, and so on, alternating the runs 1–8 and 9–15.
            var vvalueIndexes = new[]
                {
                    1, 9, 2, 10, 3, 11, 4, 12, 5, 13, 6, 14, 7, kNumOfRows, 8
                };
            // Editor for each row position and column, in GetListIndex order. With eight digital
            // pins, position 8 is the PWM row with chkPWM and chkCapture, and positions 9 and 10
            // are the ground rows, which only get the read-only name editor.
            var vitems = new[]
                {
                    new RepositoryItem[]
                        {
                          rpiSysVarEdit, chkDisabled, chkInput, chkOutputPP, chkOutputOC, chkDigiPWM,chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                            rpiSysVarEdit, chkDisabled, chkInput, chkOutputPP, chkOutputOC, chkOutputHold,chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                            rpiSysVarEdit, chkDisabled, chkInput, chkOutputPP, chkOutputOC, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                            rpiSysVarEdit, chkDisabled, chkInput, chkOutputPP, chkOutputOC, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                            rpiSysVarEdit, chkDisabled, chkInput, chkRelay, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                            rpiSysVarEdit, chkDisabled, chkInput, chkRelay, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                          rpiSysVarEdit, chkDisabled, chkInput, chkRelay, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                          rpiSysVarEdit, chkDisabled, chkInput, chkRelay, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                          rpiSysVarEdit, chkDisabled, chkPWM, chkCapture, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                          rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty
                        },
                    new RepositoryItem[]
                        {
                          rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty, rpiEmpty
                        },
                    new RepositoryItem[]
                        {
                          rpiSysVarEdit, chkDisabled, chkInput, chkOutput, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                          rpiSysVarEdit, chkDisabled, chkInput, chkOutput, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                          rpiSysVarEdit, chkDisabled, chkInput, rpiEmpty, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        },
                    new RepositoryItem[]
                        {
                          rpiSysVarEdit, chkDisabled, chkInput, rpiEmpty, rpiEmpty, rpiEmpty, chkTriggerCyclic, chkTriggerDigital, chkTriggerAnalog
                        }
                };
            // Merge flag for each row position and column, read by CellMerge. Trigger cells merge
            // across positions 0–7, 9–10 and 11–14. Positions 5 and 7 also merge their Function2–4
            // cells with the neighbouring row, and positions 12 and 14 their Function3–4 cells.
            var mergedIndxs = new[]
                {
                //    name,    disabled, f1,         f2,               f3,               f4,    trigC,trigD, trigA,
                    new[] {false, false, false, false, false, false, false, false, false},
                    new[] {false, false, false, false, false, false, true, true,true},
                    new[] {false, false, false, false, false, false, true, true,true},
                    new[] {false, false, false, false, false, false, true, true,true},
                    new[] {false, false, false, false, false, false, true, true,true},
                    new[] {false, false, false, true,  true, true, true, true,true, true},
                    new[] {false, false, false, false, false, false, true, true,true},
                    new[] {false, false, false, true,  true, true,   true, true,true},
                    new[] {false, false, false, false, false, false, false, false, false},
                    new[] {false, false, false, false, false, false, false, false, false},
                    new[] {false, false, false, false, false, false, true, true,true},
                    new[] {false, false, false, false, false, false, false, false, false},
                    new[] {false, false, false, false, true,  true,  true,true, true},
                    new[] {false, false, false, false, false, false, true, true,true},
                    new[] {false, false, false, false, true,  true,  true,true, true}
                };

            int i = 0;
            foreach (IIOElement pin in config.DigiIOPins)
            {
                // i walks vvalueIndexes in the same row order that the tables use.
                mRows.Add(new DigiRowEntry(vvalueIndexes[i++], pin, config));
            }

            mRows.Add(new PWMRowEntry(vvalueIndexes[i++], config.PWMPin, config));
            mRows.Add(new DummyRowEntry(vvalueIndexes[i++],
                                        LocalStrings.DGND, LocalStrings.GND));
            mRows.Add(new DummyRowEntry(vvalueIndexes[i++],
                                        LocalStrings.AGND, LocalStrings.GND));

            foreach (IIOElement pin in config.AnalogPins)
            {
                mRows.Add(new AnalogRowEntry(vvalueIndexes[i++], pin, config));
            }
            // Second pass: row position i picks the matching entries of mergedIndxs and vitems,
            // and every entry gets the shared row list.
            i = 0;
            foreach (var entry in mRows)
            {
                entry.MergedRows = mergedIndxs[i];
                entry.EditItems = vitems[i];
                mRowDataBindingSource.Add(entry);
                entry.Rows = mRows;
                i++;
            }
            {
                // Pairs the rows whose function cells are merged in mergedIndxs, each pair sharing
                // one MergedRowObserver. 4/5 and 6/7 get Function2, and 11/12 and 13/14 get
                // Function3, the first function column each pair merges from. These fixed indexes
                // need at least 15 rows.
                var observer = new MergedRowObserver(IOMode.Function2, mRows[4], mRows[5]);
                mRows[4].ModeObserver = observer;
                mRows[5].ModeObserver = observer;
                observer = new MergedRowObserver(IOMode.Function2, mRows[6], mRows[7]);
                mRows[6].ModeObserver = observer;
                mRows[7].ModeObserver = observer;
                observer = new MergedRowObserver(IOMode.Function3, mRows[11], mRows[12]);
                mRows[11].ModeObserver = observer;
                mRows[12].ModeObserver = observer;

                observer = new MergedRowObserver(IOMode.Function3, mRows[13], mRows[14]);
                mRows[13].ModeObserver = observer;
                mRows[14].ModeObserver = observer;


            }
        }

        #region IIOControl Members

        /// <summary>
        /// Both ConfigControl and PageControl return this control itself.
        /// </summary>
        public Control ConfigControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// True only when every row reports itself valid. It stops at the first invalid row, and an
        /// empty row list counts as valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool isValid = true;
                foreach (IRowEntry row in mRows)
                {
                    if (!row.IsValid)
                    {
                        isValid = false;
                        break;
                    }
                }
                return isValid;
            }
        }

        #endregion

        #region ISettingsPage

        public bool SettingsAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Passes the call to the config observer when one was supplied; otherwise it does nothing.
        /// </summary>
        public void ApplyConfigChanges()
        {
            if (mConfigObserver != null)
            {
                mConfigObserver.ApplyChanges();
            }
        }

        /// <summary>
        /// Each row reloads its own state first, then one LayoutChanged repaints the whole grid.
        /// </summary>
        public void InitConfigControl()
        {
            foreach (IRowEntry row in mRows)
            {
                row.InitRow();
            }
            gridView.LayoutChanged();
        }

        public IOHelpPages HelpPage
        {
            get { return IOHelpPages.IOPiggyPinFunctions; }
        }

        #endregion

        #region Form event handler

        /// <summary>
        /// Supplies each cell's editor from its row's EditItems, so one column can show different
        /// editors on different rows; columns without a list index keep their default editor.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            int valueIndex = GetListIndex(e.Column.Name);
            if (valueIndex > -1)
            {
                e.RepositoryItem = GetRow(e.RowHandle).EditItems[valueIndex];
            }
        }

        /// <summary>
        /// The flags of the second row in the compared pair decide. Marking the event handled keeps
        /// the grid's own value comparison from overriding that choice.
        /// </summary>
        private void gridView_CellMerge(object sender, CellMergeEventArgs e)
        {
            int vvalueIndex = -1;
            vvalueIndex = GetListIndex(e.Column.Name);
            if (vvalueIndex > -1)
            {
                e.Merge = GetRow(e.RowHandle2).MergedRows[vvalueIndex];
                e.Handled = true;
            }
        }

        /// <summary>
        /// Tells the grid to take no action on an invalid row, so its built-in error handling does
        /// not step in.
        /// </summary>
        private void gridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        #endregion

        #region GridView events

        /// <summary>
        /// pin function has been changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Space on the focused cell acts like a click on it. Any exception is shown to the
            // user instead of escaping the event handler.
            try
            {
                if (e.KeyCode == Keys.Space)
                {
                    ChangeMode(gridView.FocusedRowHandle, gridView.FocusedColumn);
                    ChangeAcquisistion(gridView.FocusedRowHandle, gridView.FocusedColumn);
                }
            }
            catch (Exception exc)
            {
                ErrorMessageShower.ShowErrorMessage(exc);
            }
        }

        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The hit test gives the row handle and column under the pointer; only clicks that
                // land in a row cell change a row.
                GridHitInfo hitInfo = gridView.CalcHitInfo(e.X, e.Y);
                if (hitInfo.InRowCell)
                {
                    ChangeMode(hitInfo.RowHandle, hitInfo.Column);
                    ChangeAcquisistion(hitInfo.RowHandle, hitInfo.Column);
                }
            }
            catch (Exception exc)
            {
                ErrorMessageShower.ShowErrorMessage(exc);
            }
        }

        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Names of read-only rows are drawn in italics.
            if (e.Column.Name.Equals("colName") && GetRow(e.RowHandle).ReadOnly)
            {
                var font = new Font(e.Appearance.Font, FontStyle.Italic);
                e.Appearance.Font = font;
            }

            // For the pin column, text is centred on odd data-source rows and left-aligned on even
            // ones, overriding the odd-row alignment set on the view.
            if (e.Column.Name.Equals("colPin"))
            {
                bool oddRow = (gridView.GetDataSourceRowIndex(e.RowHandle) % 2) == 1;
                e.Appearance.TextOptions.HAlignment = oddRow ? HorzAlignment.Center : HorzAlignment.Near;
            }
        }

        /// <summary>
        /// Attached to CheckedChanged of every check-box editor. Closing the editor at once posts
        /// the new value to the row instead of waiting for the focus to leave the cell.
        /// </summary>
        private void rdgDisabled_EditValueChanged(object sender, EventArgs e)
        {
            gridView.CloseEditor();
        }

        #endregion

        public Control PageControl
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

        #region Designed code

        private IContainer components;
        private GridControl gridControl1;
        /// <summary>
        /// Typed to IRowEntry in InitializeComponent and filled by Initialize with the same entries
        /// as mRows.
        /// </summary>
        private BindingSource mRowDataBindingSource;
        /// <summary>
        /// All grid event handlers of this class are attached to this view in InitializeComponent.
        /// </summary>
        private BandedGridView gridView;
        private GridBand bndGroup;
        private GridBand bndPin;
        private GridBand bndName;
        private GridBand bndDisabled;
        private GridBand bndFunctions;
        private GridBand bndTrigger;
        private BandedGridColumn colGroup;
        private BandedGridColumn colPin;
        private BandedGridColumn colName;
        private BandedGridColumn colDisabled;
        private BandedGridColumn colFunction1;
        private BandedGridColumn colFunction2;
        private BandedGridColumn colFunction3;
        private BandedGridColumn colFunction4;
        private RepositoryItemCheckEdit chkDisabled;
        private RepositoryItemCheckEdit chkInput;
        private RepositoryItemCheckEdit chkOutputPP;
        private RepositoryItemCheckEdit chkOutputOC;
        private RepositoryItemCheckEdit chkPWM;
        private RepositoryItemCheckEdit chkRelay;
        private RepositoryItemCheckEdit chkCapture;
        private RepositoryItemCheckEdit chkOutput;
        private RepositoryItemCheckEdit chkInputDiff;
        /// <summary>
        /// Read-only, unfocusable placeholder used in EditItems for cells with no option;
        /// ChangeMode and ChangeAcquisistion compare against it by reference.
        /// </summary>
        private RepositoryItemRadioGroup rpiEmpty;
        private RepositoryItemTextEdit rpiSysVarEdit;
        /// <summary>
        /// Read-only editor with italic text, used for the name cell of rows that offer no
        /// settings.
        /// </summary>
        private RepositoryItemTextEdit rpiReadOnlyEdit;
        private RepositoryItemCheckEdit chkOutputHold;
        private RepositoryItemMemoEdit rpiTrigger;
        private RepositoryItemMemoEdit rpiSettings;
        private BandedGridColumn colTriggerCyclic;
        private BandedGridColumn colTriggerDigital;
        private BandedGridColumn colTriggerAnalog;
        private RepositoryItemCheckEdit chkTriggerCyclic;
        private RepositoryItemCheckEdit chkTriggerDigital;
        private RepositoryItemCheckEdit chkTriggerAnalog;
        private RepositoryItemCheckEdit chkDigiPWM;

        /// <summary>
        /// Disposes the components container created in InitializeComponent, which owns the binding
        /// source, before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOPiggyCustomControl));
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
            this.colFunction4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bndTrigger = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colTriggerCyclic = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTriggerDigital = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTriggerAnalog = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.chkDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkInput = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkOutputPP = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkOutputOC = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkPWM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkRelay = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkCapture = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkOutput = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkInputDiff = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rpiEmpty = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.rpiSysVarEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rpiReadOnlyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.chkOutputHold = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rpiTrigger = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.rpiSettings = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.chkTriggerCyclic = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkTriggerDigital = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkTriggerAnalog = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkDigiPWM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRowDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputOC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPWM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCapture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSysVarEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiReadOnlyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerCyclic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerDigital)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerAnalog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDigiPWM)).BeginInit();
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
            this.chkOutputPP,
            this.chkOutputOC,
            this.chkPWM,
            this.chkRelay,
            this.chkCapture,
            this.chkOutput,
            this.chkInputDiff,
            this.rpiEmpty,
            this.rpiSysVarEdit,
            this.rpiReadOnlyEdit,
            this.chkOutputHold,
            this.rpiTrigger,
            this.rpiSettings,
            this.chkTriggerCyclic,
            this.chkTriggerDigital,
            this.chkTriggerAnalog,
            this.chkDigiPWM});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // mRowDataBindingSource
            // 
            this.mRowDataBindingSource.DataSource = typeof(JaldaNex.IO.View.IOPiggy.IRowEntry);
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
            this.bndTrigger});
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colGroup,
            this.colPin,
            this.colName,
            this.colDisabled,
            this.colFunction1,
            this.colFunction2,
            this.colFunction3,
            this.colFunction4,
            this.colTriggerCyclic,
            this.colTriggerDigital,
            this.colTriggerAnalog});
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
            this.colPin.AppearanceCell.BackColor = Color.FromArgb(224, 224, 224);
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
            this.colDisabled.AppearanceCell.BackColor = Color.FromArgb(224, 224, 224);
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
            this.bndFunctions.Columns.Add(this.colFunction4);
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
            // colFunction4
            // 
            resources.ApplyResources(this.colFunction4, "colFunction4");
            this.colFunction4.FieldName = "Function4";
            this.colFunction4.Name = "colFunction4";
            // 
            // bndTrigger
            // 
            resources.ApplyResources(this.bndTrigger, "bndTrigger");
            this.bndTrigger.Columns.Add(this.colTriggerCyclic);
            this.bndTrigger.Columns.Add(this.colTriggerDigital);
            this.bndTrigger.Columns.Add(this.colTriggerAnalog);
            this.bndTrigger.OptionsBand.AllowMove = false;
            // 
            // colTriggerCyclic
            // 
            this.colTriggerCyclic.AppearanceCell.BackColor = System.Drawing.SystemColors.Window;
            this.colTriggerCyclic.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTriggerCyclic, "colTriggerCyclic");
            this.colTriggerCyclic.FieldName = "TriggerCyclic";
            this.colTriggerCyclic.Name = "colTriggerCyclic";
            // 
            // colTriggerDigital
            // 
            this.colTriggerDigital.AppearanceCell.BackColor = System.Drawing.SystemColors.Window;
            this.colTriggerDigital.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTriggerDigital, "colTriggerDigital");
            this.colTriggerDigital.FieldName = "TriggerDigital";
            this.colTriggerDigital.Name = "colTriggerDigital";
            // 
            // colTriggerAnalog
            // 
            this.colTriggerAnalog.AppearanceCell.BackColor = System.Drawing.SystemColors.Window;
            this.colTriggerAnalog.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTriggerAnalog, "colTriggerAnalog");
            this.colTriggerAnalog.FieldName = "TriggerAnalog";
            this.colTriggerAnalog.Name = "colTriggerAnalog";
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
            this.chkDisabled.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkDisabled.Name = "chkDisabled";
            this.chkDisabled.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkInput
            // 
            resources.ApplyResources(this.chkInput, "chkInput");
            this.chkInput.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkInput.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkInput.Name = "chkInput";
            this.chkInput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutputPP
            // 
            resources.ApplyResources(this.chkOutputPP, "chkOutputPP");
            this.chkOutputPP.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkOutputPP.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkOutputPP.Name = "chkOutputPP";
            this.chkOutputPP.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutputOC
            // 
            resources.ApplyResources(this.chkOutputOC, "chkOutputOC");
            this.chkOutputOC.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkOutputOC.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkOutputOC.Name = "chkOutputOC";
            this.chkOutputOC.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkPWM
            // 
            resources.ApplyResources(this.chkPWM, "chkPWM");
            this.chkPWM.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkPWM.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkPWM.Name = "chkPWM";
            this.chkPWM.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkRelay
            // 
            resources.ApplyResources(this.chkRelay, "chkRelay");
            this.chkRelay.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkRelay.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkRelay.Name = "chkRelay";
            this.chkRelay.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkCapture
            // 
            resources.ApplyResources(this.chkCapture, "chkCapture");
            this.chkCapture.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkCapture.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkCapture.Name = "chkCapture";
            this.chkCapture.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutput
            // 
            resources.ApplyResources(this.chkOutput, "chkOutput");
            this.chkOutput.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkOutput.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkOutput.Name = "chkOutput";
            this.chkOutput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkInputDiff
            // 
            resources.ApplyResources(this.chkInputDiff, "chkInputDiff");
            this.chkInputDiff.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkInputDiff.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkInputDiff.Name = "chkInputDiff";
            this.chkInputDiff.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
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
            // chkOutputHold
            // 
            resources.ApplyResources(this.chkOutputHold, "chkOutputHold");
            this.chkOutputHold.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkOutputHold.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkOutputHold.Name = "chkOutputHold";
            this.chkOutputHold.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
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
            // chkTriggerCyclic
            // 
            resources.ApplyResources(this.chkTriggerCyclic, "chkTriggerCyclic");
            this.chkTriggerCyclic.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkTriggerCyclic.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkTriggerCyclic.Name = "chkTriggerCyclic";
            this.chkTriggerCyclic.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkTriggerDigital
            // 
            resources.ApplyResources(this.chkTriggerDigital, "chkTriggerDigital");
            this.chkTriggerDigital.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkTriggerDigital.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkTriggerDigital.Name = "chkTriggerDigital";
            this.chkTriggerDigital.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkTriggerAnalog
            // 
            resources.ApplyResources(this.chkTriggerAnalog, "chkTriggerAnalog");
            this.chkTriggerAnalog.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkTriggerAnalog.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkTriggerAnalog.Name = "chkTriggerAnalog";
            this.chkTriggerAnalog.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkDigiPWM
            // 
            resources.ApplyResources(this.chkDigiPWM, "chkDigiPWM");
            this.chkDigiPWM.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkDigiPWM.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkDigiPWM.Name = "chkDigiPWM";
            this.chkDigiPWM.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // IOPiggyCustomControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gridControl1);
            this.Name = "IOPiggyCustomControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRowDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputOC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPWM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCapture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSysVarEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiReadOnlyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerCyclic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerDigital)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerAnalog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDigiPWM)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        #endregion
    }
}
