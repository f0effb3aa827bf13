namespace JaldaNex.IO.View
{
    partial class VN5640IOCustomControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VN5640IOCustomControl));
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
            this.chInputkOutput = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.chInputkOutput)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.CausesValidation = false;
            this.gridControl1.DataSource = this.mRowDataBindingSource;
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            ((DevExpress.XtraEditors.BaseControl)(this.gridControl1.EmbeddedNavigator)).AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
            this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
            this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
            this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            ((DevExpress.XtraEditors.BaseControl)(this.gridControl1.EmbeddedNavigator)).ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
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
            this.chInputkOutput});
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
            this.chkDisabled.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkDisabled.Name = "chkDisabled";
            this.chkDisabled.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkInput
            // 
            resources.ApplyResources(this.chkInput, "chkInput");
            this.chkInput.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkInput.Name = "chkInput";
            this.chkInput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutputOC
            // 
            resources.ApplyResources(this.chkOutputOC, "chkOutputOC");
            this.chkOutputOC.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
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
            this.chkOutputPP.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkOutputPP.Name = "chkOutputPP";
            this.chkOutputPP.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chkOutputOD
            // 
            resources.ApplyResources(this.chkOutputOD, "chkOutputOD");
            this.chkOutputOD.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chkOutputOD.Name = "chkOutputOD";
            this.chkOutputOD.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
            // 
            // chInputkOutput
            // 
            resources.ApplyResources(this.chInputkOutput, "chInputkOutput");
            this.chInputkOutput.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.chInputkOutput.Name = "chInputkOutput";
            this.chInputkOutput.CheckedChanged += new System.EventHandler(this.rdgDisabled_EditValueChanged);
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
            // VN5640IOCustomControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gridControl1);
            this.Name = "VN5640IOCustomControl";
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
            ((System.ComponentModel.ISupportInitialize)(this.chInputkOutput)).EndInit();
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
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chInputkOutput;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndGroup;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndPin;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndName;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndDisabled;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bndFunctions;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandEmpty;
    }
}
