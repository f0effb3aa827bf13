/*
 * A WinForms user control that shows one digital pin and a ground pin in a two-row DevExpress
 * banded grid, where the user picks the pin's mode. Initialize builds one IRowEntry per grid row,
 * gives each row an array of cell editors and merge flags, and binds the rows through
 * mRowDataBindingSource. The grid events find a row's entry with GetRow and a column's slot with
 * GetListIndex, and use them to choose editors, merging and styling. A mouse click or the Space
 * key calls ChangeMode, which stores the new IOMode on the entry. The host reads IsValid and then
 * calls ApplyConfigChanges, which passes the call to the observer.
 */
using System;
using System.Windows.Forms;

namespace JaldaNex.IO.View
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using JaldaNex.IO.Properties;
    using JaldaNex.IO.VN1630IO;
    using JaldaNex.IO.View.VN1630IO;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    #endregion

    /// <summary>
    /// Serves both as an IIOControl and as an ISettingsPage, and returns itself as the control for
    /// each.
    /// </summary>
    internal class VN5610AIOCustomControl : UserControl, IIOControl, ISettingsPage
    {
        #region Fields
        /// <summary>
        /// Sets the outer size of the editor array in Initialize, so it must equal the number of
        /// entries added to mRows there.
        /// </summary>
        private const int kNumOfRows = 2;

        /// <summary>
        /// Keeps the same order as the binding source, because GetRow maps a data-source index
        /// straight into this list.
        /// </summary>
        private readonly List<IRowEntry> mRows = new List<IRowEntry>();
        private readonly IVN1630IOConfig mConfig;
        private readonly IConfigObserver mConfigObserver;
        private readonly IHelpPageShower mHelpPageShower;
        #endregion

        #region CTORS

        /// <summary>
        /// Class ctor
        /// </summary>
        public VN5610AIOCustomControl(IVN1630IOConfig config
            , IConfigObserver configObserver
            , IHelpPageShower helpPageShower)
        {
            mHelpPageShower = helpPageShower;
            this.mConfig = config;
            this.mConfigObserver = configObserver;
            this.InitializeComponent();
            // Must run after InitializeComponent, because it uses the editors and the binding
            // source that InitializeComponent creates.
            this.Initialize(config);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// For example, a click on colFunction1 in the first row gives Function1 and slot 2, and
        /// that row's EditItems[2] is chkInput, so the mode changes. The same click in the ground
        /// row finds rpiEmpty, and nothing happens. On colName or colPin, GetMode returns false.
        /// </summary>
        private void ChangeMode(int rowHandle, GridColumn column)
        {
            IOMode mode;
            IRowEntry data = GetRow(rowHandle);
            if (GetMode(column.Name, out mode))
            {
                int ind = GetListIndex(column.Name);
                if (ind > -1 && data.EditItems[ind] != this.rpiEmpty)
                {
                    data.Mode = mode;
                    this.gridView.LayoutChanged();
                }
            }
        }

        /// <summary>
        /// Maps a column to its slot in the EditItems and MergedRows arrays, so this order must
        /// match the five-element arrays built in Initialize. colGroup, colPin and colEmpty give
        /// -1, and every caller skips them.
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
            }
            return listIndex;
        }

        /// <summary>
        /// When this returns false, mode is left as Disabled only so the out parameter is set, and
        /// callers must ignore it.
        /// </summary>
        private static bool GetMode(string columnName, out IOMode mode)
        {
            bool retValue = true;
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
                    {
                        retValue = false;
                        break;
                    }
            }

            return retValue;
        }

        /// <summary>
        /// Turns a grid row handle into a data-source index before indexing mRows, so the lookup
        /// does not depend on visible row order.
        /// </summary>
        private IRowEntry GetRow(int rowHandle)
        {
            return this.mRows[this.gridView.GetDataSourceRowIndex(rowHandle)];
        }

        private void Initialize(IVN1630IOConfig config)
        {
            this.mRows.Clear();
            this.mRowDataBindingSource.Clear();

            int[] rowIds = new[] { 1, 2 };

            // Row 0 gets an editable name and radio-style check editors. Row 1 gets a read-only
            // name and rpiEmpty in every mode slot, which ChangeMode treats as not selectable.
            RepositoryItem[][] editItems = new RepositoryItem[kNumOfRows][]
            {
                new RepositoryItem[] {this.rpiSysVarEdit, this.chkDisabled, this.chkInput, this.chkOutputPP, this.chkInputOutput},
                new RepositoryItem[] {this.rpiReadOnlyEdit, this.rpiEmpty, this.rpiEmpty, this.rpiEmpty, this.rpiEmpty},
            };

            var mergeCells0 = new[]
            {
                false, false, false, false, false
            };

            var mergeCells1 = new[]
            {
                false, false, false, false, false
            };

            // Every flag is false, so gridView_CellMerge merges no cell in the mapped columns.
            var mergedCells = new bool[2][] { mergeCells0, mergeCells1 };

            int cnt = 0;
            // cnt++ takes the row ids in order. Only the first digital pin from the config is
            // shown.
            this.mRows.Add(new DigiRowEntry(rowIds[cnt++], config.DigiIOPins[0], this.mConfig));
            this.mRows.Add(new DummyRowEntry(rowIds[cnt++], LocalStrings.DGND, LocalStrings.GND));
            cnt = 0;
            // Pairs each entry with the editor and merge arrays at the same position, and gives
            // every entry the shared row list.
            foreach (IRowEntry re in this.mRows)
            {
                re.MergedRows = mergedCells[cnt];
                re.EditItems = editItems[cnt];
                this.mRowDataBindingSource.Add(re);
                re.Rows = this.mRows;
                cnt++;
            }
        }

        #endregion

        #region Interface Impemenation: IIOControl

        public Control ConfigControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Returns false at the first invalid entry, and true when all entries are valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool isValid = true;
                foreach (IRowEntry entry in this.mRows)
                {
                    if (!entry.IsValid)
                    {
                        isValid = false;
                        break;
                    }
                }

                return isValid;
            }
        }

        public bool SettingsAvailable
        {
            get
            {
                return false;
            }
        }

        public void ApplyConfigChanges()
        {
            // Does nothing when no observer was passed to the constructor.
            if (this.mConfigObserver != null)
            {
                this.mConfigObserver.ApplyChanges();
            }
        }

        /// <summary>
        /// Resets each entry, then calls LayoutChanged so the grid redraws from the reset values.
        /// </summary>
        public void InitConfigControl()
        {
            foreach (IRowEntry irowEntry in this.mRows)
            {
                irowEntry.InitRow();
            }
            this.gridView.LayoutChanged();
        }

        public IOHelpPages HelpPage 
        {
            get
            {
                return IOHelpPages.VNIOPinFunctions;
            }
        }
        #endregion

        #region Gui Events
        /// <summary>
        /// Gives each mapped cell the editor of its row. For example, the ground row in colDisabled
        /// gets slot 1, which is rpiEmpty. Unmapped columns keep their default editor.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            int ind = GetListIndex(e.Column.Name);
            if (ind > -1)
            {
                e.RepositoryItem = GetRow(e.RowHandle).EditItems[ind];
            }
        }

        /// <summary>
        /// Reads the flags of the second row in the compared pair. Setting Handled stops the grid's
        /// own merging by equal values, which AllowCellMerge would otherwise apply.
        /// </summary>
        private void gridView_CellMerge(object sender, CellMergeEventArgs e)
        {
            int ind = -1;
            ind=GetListIndex(e.Column.Name);

            if (ind > -1)
            {
                e.Merge = GetRow(e.RowHandle2).MergedRows[ind];
                e.Handled = true;
            }
        }

        private void gridView_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // Turns off the grid's default response to an invalid row, so no error message is
            // shown.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Space)
                {
                    // Space applies the mode of the focused cell. Errors are shown to the user and
                    // not thrown out of the event handler.
                    ChangeMode(this.gridView.FocusedRowHandle, this.gridView.FocusedColumn);
                }
            }
            catch (System.Exception ex)
            {
                ErrorMessageShower.ShowErrorMessage(ex);
            }
        }

        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Hit-tests the mouse position, so only a release inside a row cell changes the
                // mode.
                GridHitInfo info = this.gridView.CalcHitInfo(e.X, e.Y);
                if (info.InRowCell)
                {
                    ChangeMode(info.RowHandle, info.Column);
                }
            }
            catch (System.Exception ex)
            {
                ErrorMessageShower.ShowErrorMessage(ex);
            }
        }

        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Shows the name of a read-only row in italics. A new Font is made on each call.
            if (e.Column.Name.Equals("colName") && GetRow(e.RowHandle).ReadOnly)
            {
                Font f = new Font(e.Appearance.Font, FontStyle.Italic);
                e.Appearance.Font = f;
            }

            if (e.Column.Name.Equals("colPin"))
            {
                // isEven is true for data-source index 1, so the second row's pin text is centred
                // and the first row's is left-aligned.
                bool isEven = (this.gridView.GetDataSourceRowIndex(e.RowHandle) % 2 == 1);
                e.Appearance.TextOptions.HAlignment = isEven ? HorzAlignment.Center : HorzAlignment.Near;
            }
        }

        private void rdgDisabled_EditValueChanged(object sender, EventArgs e)
        {
            // Closes the editor as soon as a radio check changes, so the value reaches the bound
            // entry without leaving the cell.
            this.gridView.CloseEditor();
        }
        #endregion
        #region ISettingsPage Members

        /// <summary>
        /// Returns the same control as ConfigControl.
        /// </summary>
        public System.Windows.Forms.Control PageControl { get { return this; } }

        public string TabTitle
        {
            get { return JaldaNex.IO.Properties.LocalStrings.TabTitle_PinUsage; }
        }

        /// <summary>
        /// Does nothing. Config changes are applied through ApplyConfigChanges instead.
        /// </summary>
        public void ApplyChanges()
        {
        }

        public void RefreshUiFromModel()
        {
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource mRowDataBindingSource;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGroup;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPin;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDisabled;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFunction1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFunction2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkDisabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkInput;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkOutputOC;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup rpiEmpty;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpiSysVarEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpiReadOnlyEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit rpiSettings;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEmpty;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkOutputPP;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkOutputOD;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFunction3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkInputOutput;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndGroup;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndPin;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndName;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndDisabled;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndFunctions;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandEmpty;

        /// <summary>
        /// Disposing components also disposes the binding source registered in that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the grid to mRowDataBindingSource, hides the headers, turns off sorting and column
        /// moving, enables cell merging, and wires the grid and check-editor events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VN5610AIOCustomControl));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.mRowDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.colGroup = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPin = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDisabled = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFunction1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFunction2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFunction3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colEmpty = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.chkDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkInput = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkOutputOC = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rpiEmpty = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.rpiSysVarEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rpiReadOnlyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rpiSettings = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.chkOutputPP = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkOutputOD = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkInputOutput = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bndGroup = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bndPin = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bndName = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bndDisabled = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bndFunctions = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandEmpty = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRowDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputOC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSysVarEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiReadOnlyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputOD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputOutput)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.CausesValidation = false;
            this.gridControl1.DataSource = this.mRowDataBindingSource;
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
            this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
            this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
            this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkDisabled,
            this.chkInput,
            this.chkOutputOC,
            this.rpiEmpty,
            this.rpiSysVarEdit,
            this.rpiReadOnlyEdit,
            this.rpiSettings,
            this.chkOutputPP,
            this.chkOutputOD,
            this.chkInputOutput});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // mRowDataBindingSource
            // 
            this.mRowDataBindingSource.DataSource = typeof(JaldaNex.IO.View.VN1630IO.IRowEntry);
            // 
            // gridView
            // 
            this.gridView.Appearance.EvenRow.FontSizeDelta = ((int)(resources.GetObject("gridView.Appearance.EvenRow.FontSizeDelta")));
            this.gridView.Appearance.EvenRow.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("gridView.Appearance.EvenRow.FontStyleDelta")));
            this.gridView.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.EvenRow.GradientMode")));
            this.gridView.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView.Appearance.EvenRow.Image")));
            this.gridView.Appearance.EvenRow.Options.UseTextOptions = true;
            this.gridView.Appearance.EvenRow.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridView.Appearance.OddRow.FontSizeDelta = ((int)(resources.GetObject("gridView.Appearance.OddRow.FontSizeDelta")));
            this.gridView.Appearance.OddRow.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("gridView.Appearance.OddRow.FontStyleDelta")));
            this.gridView.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.OddRow.GradientMode")));
            this.gridView.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView.Appearance.OddRow.Image")));
            this.gridView.Appearance.OddRow.Options.UseTextOptions = true;
            this.gridView.Appearance.OddRow.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bndGroup,
            this.bndPin,
            this.bndName,
            this.bndDisabled,
            this.bndFunctions,
            this.bandEmpty});
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colGroup,
            this.colPin,
            this.colName,
            this.colDisabled,
            this.colFunction1,
            this.colFunction2,
            this.colEmpty,
            this.colFunction3});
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
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridView_InvalidRowException);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
            // 
            // colGroup
            // 
            resources.ApplyResources(this.colGroup, "colGroup");
            this.colGroup.FieldName = "Group";
            this.colGroup.Name = "colGroup";
            this.colGroup.OptionsColumn.ReadOnly = true;
            this.colGroup.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // colPin
            // 
            this.colPin.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPin.AppearanceCell.BackColor")));
            this.colPin.AppearanceCell.FontSizeDelta = ((int)(resources.GetObject("colPin.AppearanceCell.FontSizeDelta")));
            this.colPin.AppearanceCell.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("colPin.AppearanceCell.FontStyleDelta")));
            this.colPin.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colPin.AppearanceCell.GradientMode")));
            this.colPin.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colPin.AppearanceCell.Image")));
            this.colPin.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colPin, "colPin");
            this.colPin.FieldName = "Pin";
            this.colPin.Name = "colPin";
            this.colPin.OptionsColumn.AllowEdit = false;
            this.colPin.OptionsColumn.AllowFocus = false;
            this.colPin.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPin.OptionsColumn.ReadOnly = true;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colDisabled
            // 
            this.colDisabled.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colDisabled.AppearanceCell.BackColor")));
            this.colDisabled.AppearanceCell.FontSizeDelta = ((int)(resources.GetObject("colDisabled.AppearanceCell.FontSizeDelta")));
            this.colDisabled.AppearanceCell.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("colDisabled.AppearanceCell.FontStyleDelta")));
            this.colDisabled.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colDisabled.AppearanceCell.GradientMode")));
            this.colDisabled.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colDisabled.AppearanceCell.Image")));
            this.colDisabled.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colDisabled, "colDisabled");
            this.colDisabled.FieldName = "Disabled";
            this.colDisabled.Name = "colDisabled";
            this.colDisabled.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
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
            // colEmpty
            // 
            resources.ApplyResources(this.colEmpty, "colEmpty");
            this.colEmpty.Name = "colEmpty";
            // 
            // chkDisabled
            // 
            resources.ApplyResources(this.chkDisabled, "chkDisabled");
            this.chkDisabled.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDisabled.Appearance.BackColor")));
            this.chkDisabled.Appearance.FontSizeDelta = ((int)(resources.GetObject("chkDisabled.Appearance.FontSizeDelta")));
            this.chkDisabled.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("chkDisabled.Appearance.FontStyleDelta")));
            this.chkDisabled.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkDisabled.Appearance.GradientMode")));
            this.chkDisabled.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkDisabled.Appearance.Image")));
            this.chkDisabled.Appearance.Options.UseBackColor = true;
            this.chkDisabled.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDisabled.AppearanceDisabled.BackColor")));
            this.chkDisabled.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("chkDisabled.AppearanceDisabled.FontSizeDelta")));
            this.chkDisabled.AppearanceDisabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("chkDisabled.AppearanceDisabled.FontStyleDelta")));
            this.chkDisabled.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkDisabled.AppearanceDisabled.GradientMode")));
            this.chkDisabled.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("chkDisabled.AppearanceDisabled.Image")));
            this.chkDisabled.AppearanceDisabled.Options.UseBackColor = true;
            this.chkDisabled.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDisabled.AppearanceFocused.BackColor")));
            this.chkDisabled.AppearanceFocused.FontSizeDelta = ((int)(resources.GetObject("chkDisabled.AppearanceFocused.FontSizeDelta")));
            this.chkDisabled.AppearanceFocused.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("chkDisabled.AppearanceFocused.FontStyleDelta")));
            this.chkDisabled.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkDisabled.AppearanceFocused.GradientMode")));
            this.chkDisabled.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("chkDisabled.AppearanceFocused.Image")));
            this.chkDisabled.AppearanceFocused.Options.UseBackColor = true;
            this.chkDisabled.AppearanceReadOnly.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDisabled.AppearanceReadOnly.BackColor")));
            this.chkDisabled.AppearanceReadOnly.FontSizeDelta = ((int)(resources.GetObject("chkDisabled.AppearanceReadOnly.FontSizeDelta")));
            this.chkDisabled.AppearanceReadOnly.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("chkDisabled.AppearanceReadOnly.FontStyleDelta")));
            this.chkDisabled.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkDisabled.AppearanceReadOnly.GradientMode")));
            this.chkDisabled.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("chkDisabled.AppearanceReadOnly.Image")));
            this.chkDisabled.AppearanceReadOnly.Options.UseBackColor = true;
            this.chkDisabled.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkDisabled.Name = "chkDisabled";
            this.chkDisabled.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkInput
            // 
            resources.ApplyResources(this.chkInput, "chkInput");
            this.chkInput.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkInput.Name = "chkInput";
            this.chkInput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutputOC
            // 
            resources.ApplyResources(this.chkOutputOC, "chkOutputOC");
            this.chkOutputOC.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkOutputOC.Name = "chkOutputOC";
            this.chkOutputOC.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // rpiEmpty
            // 
            resources.ApplyResources(this.rpiEmpty, "rpiEmpty");
            this.rpiEmpty.AllowFocused = false;
            this.rpiEmpty.Name = "rpiEmpty";
            this.rpiEmpty.ReadOnly = true;
            // 
            // rpiSysVarEdit
            // 
            resources.ApplyResources(this.rpiSysVarEdit, "rpiSysVarEdit");
            this.rpiSysVarEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("rpiSysVarEdit.Mask.AutoComplete")));
            this.rpiSysVarEdit.Mask.BeepOnError = ((bool)(resources.GetObject("rpiSysVarEdit.Mask.BeepOnError")));
            this.rpiSysVarEdit.Mask.EditMask = resources.GetString("rpiSysVarEdit.Mask.EditMask");
            this.rpiSysVarEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("rpiSysVarEdit.Mask.IgnoreMaskBlank")));
            this.rpiSysVarEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("rpiSysVarEdit.Mask.MaskType")));
            this.rpiSysVarEdit.Mask.PlaceHolder = ((char)(resources.GetObject("rpiSysVarEdit.Mask.PlaceHolder")));
            this.rpiSysVarEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("rpiSysVarEdit.Mask.SaveLiteral")));
            this.rpiSysVarEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("rpiSysVarEdit.Mask.ShowPlaceHolders")));
            this.rpiSysVarEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("rpiSysVarEdit.Mask.UseMaskAsDisplayFormat")));
            this.rpiSysVarEdit.Name = "rpiSysVarEdit";
            // 
            // rpiReadOnlyEdit
            // 
            resources.ApplyResources(this.rpiReadOnlyEdit, "rpiReadOnlyEdit");
            this.rpiReadOnlyEdit.AllowFocused = false;
            this.rpiReadOnlyEdit.AppearanceReadOnly.Font = ((System.Drawing.Font)(resources.GetObject("rpiReadOnlyEdit.AppearanceReadOnly.Font")));
            this.rpiReadOnlyEdit.AppearanceReadOnly.FontSizeDelta = ((int)(resources.GetObject("rpiReadOnlyEdit.AppearanceReadOnly.FontSizeDelta")));
            this.rpiReadOnlyEdit.AppearanceReadOnly.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("rpiReadOnlyEdit.AppearanceReadOnly.FontStyleDelta")));
            this.rpiReadOnlyEdit.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("rpiReadOnlyEdit.AppearanceReadOnly.GradientMode")));
            this.rpiReadOnlyEdit.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("rpiReadOnlyEdit.AppearanceReadOnly.Image")));
            this.rpiReadOnlyEdit.AppearanceReadOnly.Options.UseFont = true;
            this.rpiReadOnlyEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("rpiReadOnlyEdit.Mask.AutoComplete")));
            this.rpiReadOnlyEdit.Mask.BeepOnError = ((bool)(resources.GetObject("rpiReadOnlyEdit.Mask.BeepOnError")));
            this.rpiReadOnlyEdit.Mask.EditMask = resources.GetString("rpiReadOnlyEdit.Mask.EditMask");
            this.rpiReadOnlyEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("rpiReadOnlyEdit.Mask.IgnoreMaskBlank")));
            this.rpiReadOnlyEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("rpiReadOnlyEdit.Mask.MaskType")));
            this.rpiReadOnlyEdit.Mask.PlaceHolder = ((char)(resources.GetObject("rpiReadOnlyEdit.Mask.PlaceHolder")));
            this.rpiReadOnlyEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("rpiReadOnlyEdit.Mask.SaveLiteral")));
            this.rpiReadOnlyEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("rpiReadOnlyEdit.Mask.ShowPlaceHolders")));
            this.rpiReadOnlyEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("rpiReadOnlyEdit.Mask.UseMaskAsDisplayFormat")));
            this.rpiReadOnlyEdit.Name = "rpiReadOnlyEdit";
            this.rpiReadOnlyEdit.ReadOnly = true;
            // 
            // rpiSettings
            // 
            resources.ApplyResources(this.rpiSettings, "rpiSettings");
            this.rpiSettings.AppearanceReadOnly.FontSizeDelta = ((int)(resources.GetObject("rpiSettings.AppearanceReadOnly.FontSizeDelta")));
            this.rpiSettings.AppearanceReadOnly.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("rpiSettings.AppearanceReadOnly.FontStyleDelta")));
            this.rpiSettings.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("rpiSettings.AppearanceReadOnly.GradientMode")));
            this.rpiSettings.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("rpiSettings.AppearanceReadOnly.Image")));
            this.rpiSettings.AppearanceReadOnly.Options.UseTextOptions = true;
            this.rpiSettings.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rpiSettings.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.rpiSettings.Name = "rpiSettings";
            this.rpiSettings.ReadOnly = true;
            // 
            // chkOutputPP
            // 
            resources.ApplyResources(this.chkOutputPP, "chkOutputPP");
            this.chkOutputPP.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkOutputPP.Name = "chkOutputPP";
            this.chkOutputPP.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutputOD
            // 
            resources.ApplyResources(this.chkOutputOD, "chkOutputOD");
            this.chkOutputOD.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkOutputOD.Name = "chkOutputOD";
            this.chkOutputOD.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkInputOutput
            // 
            resources.ApplyResources(this.chkInputOutput, "chkInputOutput");
            this.chkInputOutput.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkInputOutput.Name = "chkInputOutput";
            this.chkInputOutput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // bndGroup
            // 
            resources.ApplyResources(this.bndGroup, "bndGroup");
            this.bndGroup.Columns.Add(this.colGroup);
            this.bndGroup.OptionsBand.AllowMove = false;
            this.bndGroup.OptionsBand.FixedWidth = true;
            this.bndGroup.VisibleIndex = 0;
            // 
            // bndPin
            // 
            resources.ApplyResources(this.bndPin, "bndPin");
            this.bndPin.Columns.Add(this.colPin);
            this.bndPin.OptionsBand.AllowMove = false;
            this.bndPin.OptionsBand.FixedWidth = true;
            this.bndPin.VisibleIndex = 1;
            // 
            // bndName
            // 
            resources.ApplyResources(this.bndName, "bndName");
            this.bndName.Columns.Add(this.colName);
            this.bndName.OptionsBand.AllowMove = false;
            this.bndName.VisibleIndex = 2;
            // 
            // bndDisabled
            // 
            resources.ApplyResources(this.bndDisabled, "bndDisabled");
            this.bndDisabled.Columns.Add(this.colDisabled);
            this.bndDisabled.OptionsBand.AllowMove = false;
            this.bndDisabled.OptionsBand.FixedWidth = true;
            this.bndDisabled.VisibleIndex = 3;
            // 
            // bndFunctions
            // 
            resources.ApplyResources(this.bndFunctions, "bndFunctions");
            this.bndFunctions.Columns.Add(this.colFunction1);
            this.bndFunctions.Columns.Add(this.colFunction2);
            this.bndFunctions.Columns.Add(this.colFunction3);
            this.bndFunctions.OptionsBand.AllowMove = false;
            this.bndFunctions.VisibleIndex = 4;
            // 
            // bandEmpty
            // 
            resources.ApplyResources(this.bandEmpty, "bandEmpty");
            this.bandEmpty.Columns.Add(this.colEmpty);
            this.bandEmpty.VisibleIndex = 5;
            // 
            // VN5610AIOCustomControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gridControl1);
            this.Name = "VN5610AIOCustomControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRowDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputOC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSysVarEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiReadOnlyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputOD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputOutput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
