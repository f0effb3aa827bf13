/*
 * Shows a dialog for editing the descriptions of 31 status values, each row listing a value
 * derived from the configuration's bit count in decimal and hex. Only the description column can
 * be edited. The constructor builds the rows from the configuration and binds the grid while
 * mGuiLock suppresses preset loading. OnLoad then creates the grid service and hooks the grid's
 * drawing, editor and style events. Picking a preset overwrites the descriptions after a
 * confirmation when edits exist, and descriptions that differ from the current preset are
 * coloured. On closing, every description is copied into Descriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using Vector.Common.DevExpress;

namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    internal class StatusDataEditor : SizePersistingForm
    {
        #region Fields

        /// <summary>
        /// Fixed row count: InitStatusValues pads missing descriptions with empty strings and
        /// ignores any entries past index 30.
        /// </summary>
        private const int NumStatusValues = 31;
        private readonly Color mDiffColor;
        /// <summary>
        /// True only while the constructor runs, so setting SelectedIndex there does not trigger
        /// LoadPreset; being readonly, it stays false afterwards.
        /// </summary>
        private readonly bool mGuiLock;
        private readonly IHelpPresenter mHelpPresenter;
        /// <summary>
        /// Table of the most recently chosen preset, indexed by row position, used both for change
        /// detection and for colouring differing descriptions.
        /// </summary>
        private List<String> mDefaultValues;
        private XtraGridGeneralService mGridService;
        private List<StatusValue> mStatusValues;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel mMainPanel;
        private Panel mWhitePanel;
        private Vector.Common.Forms.TitledGroup mTitledGroup;
        private Panel mLinePanel;
        private Button mBtnCancel;
        private Button mBtnOk;
        private BetterComboBox mCbxPresets;
        private Label label1;
        private DevExpress.XtraGrid.GridControl mGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private GridColumn colValueHex;
        private GridColumn colValueDec;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mEditReadonly;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mEdit;
        private GridColumn colDescr;
        private Button mBtnhelp;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Stays null until the form closes, then holds one description per row in row order,
        /// whichever button closed the form.
        /// </summary>
        public List<String> Descriptions { get; private set; }

        #endregion Properties

        #region  Interface
        public StatusDataEditor(Psi5TimeSlotConfig cfg, IHelpPresenter helpPresenter)
        {
            mGuiLock = true;
            InitializeComponent();

            mHelpPresenter = helpPresenter;
            // Starts as the base table to match preset index 0, which is selected below.
            mDefaultValues = Psi5StatusDataTables.GetStatusTableBase();

            mDiffColor = Color.FromArgb(183, 0, 50);

            mCbxPresets.Items.Add(LocalizedStrings.StatusPresetBaseSpec);
            mCbxPresets.Items.Add(LocalizedStrings.StatusPresetPowertrain);
            mCbxPresets.SelectedIndex = 0;

            // DataBitsA is the bit count each row uses to compute its value.
            InitStatusValues((int)cfg.DataBitsA, cfg.StatusValueDescriptions);

            // The grid edits these StatusValue objects directly, so description edits land in
            // mStatusValues.
            mGrid.DataSource = mStatusValues;
            mGuiLock = false;
        }
        #endregion Interface

        #region Implementation
        private bool HasChangedValues()
        {
            // True as soon as any row's description differs from the default at the same index.
            return mStatusValues.Where((t, i) => t.Description != mDefaultValues[i]).Any();
        }

        private void InitStatusValues(int bitCount, List<string> descriptions)
        {
            mStatusValues = new List<StatusValue>();
            for (int i = 0; i < NumStatusValues; i++)
            {
                var descr = descriptions.Count > i ? descriptions[i] : "";
                mStatusValues.Add(new StatusValue(i, bitCount,descr));
            }
        }

        /// <summary>
        /// Only the description column is editable; both checks give the grid service the same
        /// rule.
        /// </summary>
        private bool IsCellReadOnlyAtAll(StatusValue dataRecord, GridColumn column)
        {
            return (column != colDescr);
        }

        private bool IsCellReadOnlyByCellContent(StatusValue dataRecord, GridColumn column)
        {
            return (column != colDescr);
        }

        // Set the status value descriptions
        private void LoadPreset()
        {
            // Asks before overwriting edited descriptions; anything but OK leaves every row
            // untouched.
            if (HasChangedValues() &&
                (MessageBox.Show(LocalizedStrings.MsgLooseStatusValueChanges,
                    LocalizedStrings.DialogTitle,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation) != DialogResult.OK))
            {
                return;
            }

            List<String> newValues = null;
            switch (mCbxPresets.SelectedIndex)
            {
                case 0:
                    newValues = Psi5StatusDataTables.GetStatusTableBase();
                    // Defaults switch with the preset so later colouring and change checks compare
                    // against the newly chosen table.
                    mDefaultValues = Psi5StatusDataTables.GetStatusTableBase();
                    break;

                case 1:
                    newValues = Psi5StatusDataTables.GetStatusTablePowertrain();
                    mDefaultValues = Psi5StatusDataTables.GetStatusTablePowertrain();
                    break;
            }

            if (newValues != null)
            {
                // Copies only as many entries as both lists hold; rows beyond a shorter preset
                // keep their current text.
                for (int i = 0; i < Math.Min(newValues.Count, mStatusValues.Count); i++)
                {
                    mStatusValues[i].Description = newValues[i];
                }
                // Neither the list nor StatusValue raises change notifications, so the grid must
                // be told to reread the rows.
                mGridView.RefreshData();
            }
        }
        #endregion Implementation

        #region Events
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A new list is built on every close, so earlier results are replaced, not appended
            // to.
            Descriptions= new List<string>();
            foreach (StatusValue f in mStatusValues )
            {
                Descriptions.Add(f.Description);
            }
        }

        private void OnGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            mGridService.CustomDrawCell<StatusValue>(e, IsCellReadOnlyAtAll, IsCellReadOnlyByCellContent);
        }

        private void OnGridViewRowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column == colDescr)
            {
                if (mGridView.FocusedRowHandle == e.RowHandle)
                {  //!! Needed b/c appearance is overwritten!!
                    return;
                }
                // The row handle is used as a list index, which holds because the designer turns
                // off sorting, grouping and filtering.
                var ll = mStatusValues[e.RowHandle].Description;
                var ll2 = mDefaultValues[e.RowHandle];

                // Ordinary string equality, so a difference only in case or whitespace still
                // counts as changed.
                if (ll!=ll2 )
                {
                    e.Appearance.ForeColor = mDiffColor;
                }
            }
        }

        private void OnGridViewShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var dataRecord = mGridView.GetRow(mGridView.FocusedRowHandle) as StatusValue;
            mGridService.ShowingEditor(e, dataRecord, mGridView.FocusedColumn, IsCellReadOnlyAtAll, IsCellReadOnlyByCellContent);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                mHelpPresenter.ShowHelpPage(HelpPages.Psi5StatusValueEditor);
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The service is created before the grid handlers are attached, since every one of
            // them uses it.
            mGridService = new XtraGridGeneralService(mGridView);
            mGridService.InitAppearance();
            mGridView.CustomDrawCell += OnGridViewCustomDrawCell;
            mGridView.ShowingEditor += OnGridViewShowingEditor;
            mGridView.RowCellStyle += OnGridViewRowCellStyle;
        }
        /// <summary>
        /// One grid row with the value as text in decimal and hex plus its editable description.
        /// </summary>
        private class StatusValue
        {
            public string Description { get; set; }
            public string ValueDec { get; set; }
            public string ValueHex { get; set; }
            public StatusValue(int valueIndex, int bitCount, string descr)
            {
                // Example with bitCount 12: status0F is 2047, stepFactor is 4, so row 1 gets 2043
                // (0x7FB) and row 30 gets 1927 (0x787); with bitCount 10 the step is 1 and rows
                // run from 511 down to 481.
                int status0F = (1 << (bitCount - 1)) - 1;
                int stepFactor = 1 << (bitCount - 10);
                int intValue = status0F - (valueIndex * stepFactor);

                ValueDec = intValue.ToString(CultureInfo.InvariantCulture);
                // Uppercase hex without leading zeros, for example 0x1FF.
                ValueHex = "0x" + intValue.ToString("X", CultureInfo.InvariantCulture);
                Description = descr;
            }
        }

        private void OnMBtnhelpClick(object sender, EventArgs e)
        {
            // The help button takes the same path as pressing F1.
            OnKeyDown(this, new KeyEventArgs(Keys.F1));
        }

        private void OnMCbxPresetsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the selection change made while the constructor holds the lock.
            if (!mGuiLock) LoadPreset();
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview is turned on here so F1 reaches OnKeyDown even while the grid has focus. The
        /// FormClosing, Load and KeyDown handlers are also attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusDataEditor));
            this.mBtnCancel = new Button();
            this.mMainPanel = new TableLayoutPanel();
            this.mWhitePanel = new Panel();
            this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
            this.mGrid = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colValueDec = new GridColumn();
            this.mEditReadonly = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colValueHex = new GridColumn();
            this.colDescr = new GridColumn();
            this.mEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mCbxPresets = new BetterComboBox();
            this.label1 = new Label();
            this.mLinePanel = new Panel();
            this.mBtnOk = new Button();
            this.mBtnhelp = new Button();
            this.mMainPanel.SuspendLayout();
            this.mWhitePanel.SuspendLayout();
            this.mTitledGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEditReadonly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEdit)).BeginInit();
            this.SuspendLayout();
            //
            // mBtnCancel
            //
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            //
            // mMainPanel
            //
            resources.ApplyResources(this.mMainPanel, "mMainPanel");
            this.mMainPanel.Controls.Add(this.mWhitePanel, 0, 0);
            this.mMainPanel.Controls.Add(this.mLinePanel, 0, 1);
            this.mMainPanel.Name = "mMainPanel";
            //
            // mWhitePanel
            //
            this.mWhitePanel.BackColor = SystemColors.Window;
            this.mWhitePanel.Controls.Add(this.mTitledGroup);
            resources.ApplyResources(this.mWhitePanel, "mWhitePanel");
            this.mWhitePanel.Name = "mWhitePanel";
            //
            // mTitledGroup
            //
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.mGrid);
            this.mTitledGroup.Controls.Add(this.mCbxPresets);
            this.mTitledGroup.Controls.Add(this.label1);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            //
            // mGrid
            //
            resources.ApplyResources(this.mGrid, "mGrid");
            this.mGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.mGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGrid.LookAndFeel.UseWindowsXPTheme = true;
            this.mGrid.MainView = this.mGridView;
            this.mGrid.Name = "mGrid";
            this.mGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mEdit,
            this.mEditReadonly});
            this.mGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            //
            // mGridView
            //
            this.mGridView.Columns.AddRange(new GridColumn[] {
            this.colValueDec,
            this.colValueHex,
            this.colDescr});
            this.mGridView.GridControl = this.mGrid;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsCustomization.AllowSort = false;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsFind.AllowFindPanel = false;
            this.mGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mGridView.OptionsLayout.StoreAllOptions = true;
            this.mGridView.OptionsLayout.StoreAppearance = true;
            this.mGridView.OptionsNavigation.UseTabKey = false;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.mGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            //
            // colValueDec
            //
            resources.ApplyResources(this.colValueDec, "colValueDec");
            this.colValueDec.ColumnEdit = this.mEditReadonly;
            this.colValueDec.FieldName = "ValueDec";
            this.colValueDec.Name = "colValueDec";
            //
            // mEditReadonly
            //
            resources.ApplyResources(this.mEditReadonly, "mEditReadonly");
            this.mEditReadonly.Name = "mEditReadonly";
            this.mEditReadonly.ReadOnly = true;
            //
            // colValueHex
            //
            resources.ApplyResources(this.colValueHex, "colValueHex");
            this.colValueHex.ColumnEdit = this.mEditReadonly;
            this.colValueHex.FieldName = "ValueHex";
            this.colValueHex.Name = "colValueHex";
            //
            // colDescr
            //
            resources.ApplyResources(this.colDescr, "colDescr");
            this.colDescr.ColumnEdit = this.mEdit;
            this.colDescr.FieldName = "Description";
            this.colDescr.Name = "colDescr";
            //
            // mEdit
            //
            resources.ApplyResources(this.mEdit, "mEdit");
            this.mEdit.Name = "mEdit";
            //
            // mCbxPresets
            //
            this.mCbxPresets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxPresets.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxPresets, "mCbxPresets");
            this.mCbxPresets.MaximumValue = 0L;
            this.mCbxPresets.MinimumValue = 0L;
            this.mCbxPresets.Name = "mCbxPresets";
            this.mCbxPresets.SelectedIndexChanged += new EventHandler(this.OnMCbxPresetsSelectedIndexChanged);
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // mLinePanel
            //
            this.mLinePanel.BackColor = SystemColors.ControlDark;
            resources.ApplyResources(this.mLinePanel, "mLinePanel");
            this.mLinePanel.Name = "mLinePanel";
            //
            // mBtnOk
            //
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.DialogResult = DialogResult.OK;
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            //
            // mBtnhelp
            //
            resources.ApplyResources(this.mBtnhelp, "mBtnhelp");
            this.mBtnhelp.Name = "mBtnhelp";
            this.mBtnhelp.UseVisualStyleBackColor = true;
            this.mBtnhelp.Click += new EventHandler(this.OnMBtnhelpClick);
            //
            // StatusDataEditor
            //
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mBtnhelp);
            this.Controls.Add(this.mBtnOk);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mMainPanel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatusDataEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.Load += new EventHandler(this.OnLoad);
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.mMainPanel.ResumeLayout(false);
            this.mWhitePanel.ResumeLayout(false);
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEditReadonly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
