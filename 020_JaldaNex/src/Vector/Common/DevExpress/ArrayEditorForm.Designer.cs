using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Vector.Common.DevExpress
{
  partial class ArrayEditorForm
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary> 
    private System.ComponentModel.IContainer components = null;

    private RepositoryItemTextEdit IndexRepositoryItemTextEdit;
    private RepositoryItemTextEdit ValueRepositoryItemTextEdit;
    private Panel mControlPanel;
    private Button mOKButton;

    private global::DevExpress.XtraGrid.GridControl mGridControl;
    private global::DevExpress.XtraGrid.Views.Grid.GridView mGridView;
    private global::DevExpress.XtraGrid.Columns.GridColumn IndexColumn;
    private global::DevExpress.XtraGrid.Columns.GridColumn ValueColumn;
    private Button mCloseWithoutSaveButton;
    private RepositoryItemDoubleTextEdit repositoryItemDoubleTextEdit1;
    private ErrorProvider errorProvider1;
    private XtraToolTipController mToolTipController;
    private DXErrorProvider mDxErrorProvider;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArrayEditorForm));
      this.IndexRepositoryItemTextEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.ValueRepositoryItemTextEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.mControlPanel = new System.Windows.Forms.Panel();
      this.mOKButton = new System.Windows.Forms.Button();
      this.mCloseWithoutSaveButton = new System.Windows.Forms.Button();
      this.mGridControl = new global::DevExpress.XtraGrid.GridControl();
      this.mGridView = new global::DevExpress.XtraGrid.Views.Grid.GridView();
      this.IndexColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
      this.ValueColumn = new global::DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemDoubleTextEdit1 = new RepositoryItemDoubleTextEdit();
      this.mToolTipController = new XtraToolTipController(this.components);
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.mDxErrorProvider = new DXErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.IndexRepositoryItemTextEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ValueRepositoryItemTextEdit)).BeginInit();
      this.mControlPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDoubleTextEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mDxErrorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // IndexRepositoryItemTextEdit
      // 
      resources.ApplyResources(this.IndexRepositoryItemTextEdit, "IndexRepositoryItemTextEdit");
      this.IndexRepositoryItemTextEdit.Name = "IndexRepositoryItemTextEdit";
      this.IndexRepositoryItemTextEdit.ReadOnly = true;
      // 
      // ValueRepositoryItemTextEdit
      // 
      this.ValueRepositoryItemTextEdit.Name = "ValueRepositoryItemTextEdit";
      // 
      // mControlPanel
      // 
      this.mControlPanel.Controls.Add(this.mOKButton);
      this.mControlPanel.Controls.Add(this.mCloseWithoutSaveButton);
      resources.ApplyResources(this.mControlPanel, "mControlPanel");
      this.mControlPanel.Name = "mControlPanel";
      // 
      // mOKButton
      // 
      resources.ApplyResources(this.mOKButton, "mOKButton");
      this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mOKButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
      this.mOKButton.FlatAppearance.BorderSize = 0;
      this.mOKButton.Name = "mOKButton";
      this.mOKButton.TabStop = false;
      this.mOKButton.UseVisualStyleBackColor = true;
      this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
      // 
      // mCloseWithoutSaveButton
      // 
      resources.ApplyResources(this.mCloseWithoutSaveButton, "mCloseWithoutSaveButton");
      this.mCloseWithoutSaveButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mCloseWithoutSaveButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
      this.mCloseWithoutSaveButton.Name = "mCloseWithoutSaveButton";
      this.mCloseWithoutSaveButton.TabStop = false;
      this.mCloseWithoutSaveButton.UseVisualStyleBackColor = true;
      this.mCloseWithoutSaveButton.Click += new System.EventHandler(this.mCloseWithoutSaveButton_Click);
      // 
      // mGridControl
      // 
      resources.ApplyResources(this.mGridControl, "mGridControl");
      this.mGridControl.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
      this.mGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mGridControl.LookAndFeel.UseWindowsXPTheme = true;
      this.mGridControl.MainView = this.mGridView;
      this.mGridControl.Name = "mGridControl";
      this.mGridControl.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.IndexRepositoryItemTextEdit,
            this.ValueRepositoryItemTextEdit,
            this.repositoryItemDoubleTextEdit1});
      this.mGridControl.ToolTipController = this.mToolTipController;
      this.mGridControl.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
      this.mGridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.mGridControl_ProcessGridKey);
      this.mGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridControl_EditorKeyDown);
      // 
      // mGridView
      // 
      this.mGridView.Columns.AddRange(new global::DevExpress.XtraGrid.Columns.GridColumn[] {
            this.IndexColumn,
            this.ValueColumn});
      this.mGridView.GridControl = this.mGridControl;
      this.mGridView.Name = "mGridView";
      this.mGridView.OptionsBehavior.EditorShowMode = global::DevExpress.Utils.EditorShowMode.MouseUp;
      this.mGridView.OptionsCustomization.AllowColumnMoving = false;
      this.mGridView.OptionsCustomization.AllowFilter = false;
      this.mGridView.OptionsCustomization.AllowGroup = false;
      this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.mGridView.OptionsCustomization.AllowSort = false;
      this.mGridView.OptionsFilter.AllowFilterEditor = false;
      this.mGridView.OptionsFind.AllowFindPanel = false;
      this.mGridView.OptionsMenu.EnableColumnMenu = false;
      this.mGridView.OptionsMenu.EnableFooterMenu = false;
      this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
      this.mGridView.OptionsMenu.ShowAutoFilterRowItem = false;
      this.mGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
      this.mGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.mGridView.OptionsSelection.MultiSelect = true;
      this.mGridView.OptionsSelection.MultiSelectMode = global::DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
      this.mGridView.OptionsView.ShowFilterPanelMode = global::DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.mGridView.OptionsView.ShowGroupPanel = false;
      this.mGridView.OptionsView.ShowIndicator = false;

      this.mGridView.PaintStyleName = "WindowsXP";

      this.mGridView.HiddenEditor += new System.EventHandler(this.mGridView_HiddenEditor);
      this.mGridView.ShownEditor += new System.EventHandler(this.mGridView_ShownEditor);
      this.mGridView.FocusedRowChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridView_FocusedRowChanged);
      this.mGridView.FocusedColumnChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridView_FocusedColumnChanged);
      this.mGridView.CellValueChanged += new global::DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridView_CellValueChanged);
      this.mGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridView_KeyDown);
      this.mGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridView_MouseDown);
      this.mGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGridView_MouseUp);
      this.mGridView.ValidatingEditor += new global::DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.mGridView_ValidatingEditor);
      // 
      // IndexColumn
      // 
      this.IndexColumn.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("IndexColumn.AppearanceCell.ForeColor")));
      this.IndexColumn.AppearanceCell.Options.UseForeColor = true;
      this.IndexColumn.AppearanceCell.Options.UseTextOptions = true;
      this.IndexColumn.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
      resources.ApplyResources(this.IndexColumn, "IndexColumn");
      this.IndexColumn.ColumnEdit = this.IndexRepositoryItemTextEdit;
      this.IndexColumn.FieldName = "Index";
      this.IndexColumn.MaxWidth = 40;
      this.IndexColumn.MinWidth = 40;
      this.IndexColumn.Name = "IndexColumn";
      this.IndexColumn.OptionsColumn.AllowFocus = false;
      this.IndexColumn.OptionsColumn.ReadOnly = true;
      // 
      // ValueColumn
      // 
      resources.ApplyResources(this.ValueColumn, "ValueColumn");
      this.ValueColumn.ColumnEdit = this.ValueRepositoryItemTextEdit;
      this.ValueColumn.FieldName = "Value";
      this.ValueColumn.MinWidth = 40;
      this.ValueColumn.Name = "ValueColumn";
      // 
      // repositoryItemDoubleTextEdit1
      // 
      resources.ApplyResources(this.repositoryItemDoubleTextEdit1, "repositoryItemDoubleTextEdit1");
      this.repositoryItemDoubleTextEdit1.Name = "repositoryItemDoubleTextEdit1";
      // 
      // mToolTipController
      // 
      this.mToolTipController.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.Appearance.BackColor")));
      this.mToolTipController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.Appearance.ForeColor")));
      this.mToolTipController.Appearance.Options.UseBackColor = true;
      this.mToolTipController.Appearance.Options.UseForeColor = true;
      this.mToolTipController.AppearanceTitle.BackColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.AppearanceTitle.BackColor")));
      this.mToolTipController.AppearanceTitle.ForeColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.AppearanceTitle.ForeColor")));
      this.mToolTipController.AppearanceTitle.Options.UseBackColor = true;
      this.mToolTipController.AppearanceTitle.Options.UseForeColor = true;
      this.mToolTipController.MaxWidth = 500;
      this.mToolTipController.UseNativeLookAndFeel = true;
      this.mToolTipController.BeforeShow += new global::DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.mToolTipController_BeforeShow);
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // mDxErrorProvider
      // 
      this.mDxErrorProvider.ContainerControl = this;
      // 
      // ArrayEditorForm
      // 
      this.AcceptButton = this.mOKButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mCloseWithoutSaveButton;
      this.ControlBox = false;
      this.Controls.Add(this.mGridControl);
      this.Controls.Add(this.mControlPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ArrayEditorForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ArrayEditorForm_FormClosing);
      this.Load += new System.EventHandler(this.ArrayEditorForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.IndexRepositoryItemTextEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ValueRepositoryItemTextEdit)).EndInit();
      this.mControlPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDoubleTextEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mDxErrorProvider)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
