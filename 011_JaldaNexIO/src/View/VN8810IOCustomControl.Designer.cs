namespace JaldaNex.IO.View {
    partial class VN8810IOCustomControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VN8810IOCustomControl));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.mRowDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.colGroup = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPin = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDisabled = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFunction1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFunction2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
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
            this.chkOutputOC,
            this.rpiEmpty,
            this.rpiSysVarEdit,
            this.rpiReadOnlyEdit,
            this.rpiSettings,
            this.chkOutputPP,
            this.chkOutputOD});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // mRowDataBindingSource
            // 
            this.mRowDataBindingSource.DataSource = typeof(JaldaNex.IO.View.VN1630IO.IRowEntry);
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
            // 
            // colPin
            // 
            this.colPin.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPin.AppearanceCell.BackColor")));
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
            // colEmpty
            // 
            this.colEmpty.Name = "colEmpty";
            resources.ApplyResources(this.colEmpty, "colEmpty");
            // 
            // chkDisabled
            // 
            this.chkDisabled.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDisabled.Appearance.BackColor")));
            this.chkDisabled.Appearance.Options.UseBackColor = true;
            this.chkDisabled.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDisabled.AppearanceDisabled.BackColor")));
            this.chkDisabled.AppearanceDisabled.Options.UseBackColor = true;
            this.chkDisabled.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDisabled.AppearanceFocused.BackColor")));
            this.chkDisabled.AppearanceFocused.Options.UseBackColor = true;
            this.chkDisabled.AppearanceReadOnly.BackColor = ((System.Drawing.Color)(resources.GetObject("chkDisabled.AppearanceReadOnly.BackColor")));
            this.chkDisabled.AppearanceReadOnly.Options.UseBackColor = true;
            resources.ApplyResources(this.chkDisabled, "chkDisabled");
            this.chkDisabled.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkDisabled.Name = "chkDisabled";
            this.chkDisabled.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkInput
            // 
            resources.ApplyResources(this.chkInput, "chkInput");
            this.chkInput.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkInput.Name = "chkInput";
            this.chkInput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutputOC
            // 
            resources.ApplyResources(this.chkOutputOC, "chkOutputOC");
            this.chkOutputOC.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkOutputOC.Name = "chkOutputOC";
            this.chkOutputOC.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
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
            this.rpiReadOnlyEdit.AppearanceReadOnly.Font = ((System.Drawing.Font)(resources.GetObject("rpiReadOnlyEdit.AppearanceReadOnly.Font")));
            this.rpiReadOnlyEdit.AppearanceReadOnly.Options.UseFont = true;
            resources.ApplyResources(this.rpiReadOnlyEdit, "rpiReadOnlyEdit");
            this.rpiReadOnlyEdit.Name = "rpiReadOnlyEdit";
            this.rpiReadOnlyEdit.ReadOnly = true;
            // 
            // rpiSettings
            // 
            this.rpiSettings.AppearanceReadOnly.Options.UseTextOptions = true;
            this.rpiSettings.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rpiSettings.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.rpiSettings.Name = "rpiSettings";
            this.rpiSettings.ReadOnly = true;
            // 
            // chkOutputPP
            // 
            resources.ApplyResources(this.chkOutputPP, "chkOutputPP");
            this.chkOutputPP.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkOutputPP.Name = "chkOutputPP";
            this.chkOutputPP.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutputOD
            // 
            resources.ApplyResources(this.chkOutputOD, "chkOutputOD");
            this.chkOutputOD.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style1;
            this.chkOutputOD.Name = "chkOutputOD";
            this.chkOutputOD.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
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
            this.bndFunctions.OptionsBand.AllowMove = false;
            this.bndFunctions.VisibleIndex = 4;
            // 
            // bandEmpty
            // 
            this.bandEmpty.Columns.Add(this.colEmpty);
            resources.ApplyResources(this.bandEmpty, "bandEmpty");
            this.bandEmpty.VisibleIndex = 5;
            // 
            // VN8810IOCustomControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gridControl1);
            this.Name = "VN8810IOCustomControl";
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
            this.ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource mRowDataBindingSource;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGroup;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPin;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDisabled;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFunction1;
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
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFunction2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndGroup;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndPin;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndName;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndDisabled;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndFunctions;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandEmpty;
    }
}
