namespace ZenraRo.LIN.StressIG
{
    partial class StressIGForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StressIGForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonNew = new System.Windows.Forms.ToolStripDropDownButton();
            this.rawFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.symbolicFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tabControlViews = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.SigNoSigDiagLabel = new System.Windows.Forms.Label();
            this.SigDiagnosticPanel = new System.Windows.Forms.Panel();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.RespBaudrateGroupBox = new System.Windows.Forms.GroupBox();
            this.RespBaudrateComboBox = new System.Windows.Forms.ComboBox();
            this.RespBaudrateCheckBox = new System.Windows.Forms.CheckBox();
            this.RespBaudrateUnitLabel = new System.Windows.Forms.Label();
            this.HdrBaudrateGroupBox = new System.Windows.Forms.GroupBox();
            this.HdrBaudrateComboBox = new System.Windows.Forms.ComboBox();
            this.HdrBaudrateCheckBox = new System.Windows.Forms.CheckBox();
            this.HdrBaudrateUnitLabel = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelHexMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.entriesGridCtrl = new ZenraRo.LIN.StressIG.EntriesGrid();
            this.csDataGridCtrl = new ZenraRo.LIN.StressIG.ChecksumDataGrid();
            this.ColumnCsCalc = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnCsModel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnCsValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rawDataGridCtrl = new ZenraRo.LIN.StressIG.RawDataGrid();
            this.RawDataColD1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RawDataColD2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RawDataColD3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RawDataColD4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RawDataColD5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RawDataColD6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RawDataColD7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RawDataColD8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diagnosticDataGridCtrl = new ZenraRo.LIN.StressIG.DiagnosticDataGrid();
            this.diagColField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diagColRawValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diagColSymValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diagColSelect = new System.Windows.Forms.DataGridViewButtonColumn();
            this.signalDataGridCtrl = new ZenraRo.LIN.StressIG.SignalDataGrid();
            this.SignalColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignalColRawVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignalColPhysVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignalColOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignalColLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignalColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.headerDataGridCtrl = new ZenraRo.LIN.StressIG.HeaderDataGrid();
            this.ColHdrDataLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColHdrDataBreakLen = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColHdrDataBreakDel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColHdrDataSyncDel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColHdrDataIB = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColHdrDataPID = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColHdrDataParity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RespDataGridCtrl = new ZenraRo.LIN.StressIG.ResponseDataGrid();
            this.ColHdrUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRespLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRespSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPositionIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAction = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColFrameId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFrameName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLength = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colLengthTrans = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColHeader = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColResponse = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColChannel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControlViews.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SigDiagnosticPanel.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.RespBaudrateGroupBox.SuspendLayout();
            this.HdrBaudrateGroupBox.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.entriesGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csDataGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rawDataGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosticDataGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalDataGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerDataGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RespDataGridCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.entriesGridCtrl);
            this.splitContainerMain.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.tabControlViews);
            this.splitContainerMain.Panel2.Controls.Add(this.statusStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonNew,
            this.toolStripButtonRemove,
            this.toolStripButtonMoveUp,
            this.toolStripButtonMoveDown});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripDropDownButtonNew
            // 
            this.toolStripDropDownButtonNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rawFrameToolStripMenuItem,
            this.symbolicFrameToolStripMenuItem});
            this.toolStripDropDownButtonNew.Image = global::ZenraRo.LIN.StressIG.ResourcesIG.new_icon;
            resources.ApplyResources(this.toolStripDropDownButtonNew, "toolStripDropDownButtonNew");
            this.toolStripDropDownButtonNew.Name = "toolStripDropDownButtonNew";
            // 
            // rawFrameToolStripMenuItem
            // 
            this.rawFrameToolStripMenuItem.Name = "rawFrameToolStripMenuItem";
            resources.ApplyResources(this.rawFrameToolStripMenuItem, "rawFrameToolStripMenuItem");
            this.rawFrameToolStripMenuItem.Click += new System.EventHandler(this.rawFrameToolStripMenuItem_Click);
            // 
            // symbolicFrameToolStripMenuItem
            // 
            this.symbolicFrameToolStripMenuItem.Image = global::ZenraRo.LIN.StressIG.ResourcesIG.symbol_explorer_icon;
            this.symbolicFrameToolStripMenuItem.Name = "symbolicFrameToolStripMenuItem";
            resources.ApplyResources(this.symbolicFrameToolStripMenuItem, "symbolicFrameToolStripMenuItem");
            this.symbolicFrameToolStripMenuItem.Click += new System.EventHandler(this.symbolicFrameToolStripMenuItem_Click);
            // 
            // toolStripButtonRemove
            // 
            this.toolStripButtonRemove.Image = global::ZenraRo.LIN.StressIG.ResourcesIG.delete_icon;
            resources.ApplyResources(this.toolStripButtonRemove, "toolStripButtonRemove");
            this.toolStripButtonRemove.Name = "toolStripButtonRemove";
            this.toolStripButtonRemove.Click += new System.EventHandler(this.toolStripButtonRemove_Click);
            // 
            // toolStripButtonMoveUp
            // 
            this.toolStripButtonMoveUp.Image = global::ZenraRo.LIN.StressIG.ResourcesIG.move_up_icon;
            resources.ApplyResources(this.toolStripButtonMoveUp, "toolStripButtonMoveUp");
            this.toolStripButtonMoveUp.Name = "toolStripButtonMoveUp";
            this.toolStripButtonMoveUp.Click += new System.EventHandler(this.toolStripButtonMoveUp_Click);
            // 
            // toolStripButtonMoveDown
            // 
            this.toolStripButtonMoveDown.Image = global::ZenraRo.LIN.StressIG.ResourcesIG.move_down_icon;
            resources.ApplyResources(this.toolStripButtonMoveDown, "toolStripButtonMoveDown");
            this.toolStripButtonMoveDown.Name = "toolStripButtonMoveDown";
            this.toolStripButtonMoveDown.Click += new System.EventHandler(this.toolStripButtonMoveDown_Click);
            // 
            // tabControlViews
            // 
            this.tabControlViews.Controls.Add(this.tabPage1);
            this.tabControlViews.Controls.Add(this.tabPage2);
            this.tabControlViews.Controls.Add(this.tabPage3);
            this.tabControlViews.Controls.Add(this.tabPage4);
            this.tabControlViews.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControlViews, "tabControlViews");
            this.tabControlViews.Name = "tabControlViews";
            this.tabControlViews.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.csDataGridCtrl);
            this.tabPage1.Controls.Add(this.rawDataGridCtrl);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.SigNoSigDiagLabel);
            this.tabPage2.Controls.Add(this.SigDiagnosticPanel);
            this.tabPage2.Controls.Add(this.signalDataGridCtrl);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // SigNoSigDiagLabel
            // 
            resources.ApplyResources(this.SigNoSigDiagLabel, "SigNoSigDiagLabel");
            this.SigNoSigDiagLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.SigNoSigDiagLabel.Name = "SigNoSigDiagLabel";
            // 
            // SigDiagnosticPanel
            // 
            resources.ApplyResources(this.SigDiagnosticPanel, "SigDiagnosticPanel");
            this.SigDiagnosticPanel.Controls.Add(this.diagnosticDataGridCtrl);
            this.SigDiagnosticPanel.Name = "SigDiagnosticPanel";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.headerDataGridCtrl);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.RespDataGridCtrl);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.RespBaudrateGroupBox);
            this.tabPage5.Controls.Add(this.HdrBaudrateGroupBox);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // RespBaudrateGroupBox
            // 
            this.RespBaudrateGroupBox.CausesValidation = false;
            this.RespBaudrateGroupBox.Controls.Add(this.RespBaudrateComboBox);
            this.RespBaudrateGroupBox.Controls.Add(this.RespBaudrateCheckBox);
            this.RespBaudrateGroupBox.Controls.Add(this.RespBaudrateUnitLabel);
            resources.ApplyResources(this.RespBaudrateGroupBox, "RespBaudrateGroupBox");
            this.RespBaudrateGroupBox.Name = "RespBaudrateGroupBox";
            this.RespBaudrateGroupBox.TabStop = false;
            // 
            // RespBaudrateComboBox
            // 
            this.RespBaudrateComboBox.FormattingEnabled = true;
            this.RespBaudrateComboBox.Items.AddRange(new object[] {
            resources.GetString("RespBaudrateComboBox.Items"),
            resources.GetString("RespBaudrateComboBox.Items1"),
            resources.GetString("RespBaudrateComboBox.Items2"),
            resources.GetString("RespBaudrateComboBox.Items3")});
            resources.ApplyResources(this.RespBaudrateComboBox, "RespBaudrateComboBox");
            this.RespBaudrateComboBox.Name = "RespBaudrateComboBox";
            // 
            // RespBaudrateCheckBox
            // 
            resources.ApplyResources(this.RespBaudrateCheckBox, "RespBaudrateCheckBox");
            this.RespBaudrateCheckBox.Name = "RespBaudrateCheckBox";
            this.RespBaudrateCheckBox.UseVisualStyleBackColor = true;
            // 
            // RespBaudrateUnitLabel
            // 
            resources.ApplyResources(this.RespBaudrateUnitLabel, "RespBaudrateUnitLabel");
            this.RespBaudrateUnitLabel.Name = "RespBaudrateUnitLabel";
            // 
            // HdrBaudrateGroupBox
            // 
            this.HdrBaudrateGroupBox.CausesValidation = false;
            this.HdrBaudrateGroupBox.Controls.Add(this.HdrBaudrateComboBox);
            this.HdrBaudrateGroupBox.Controls.Add(this.HdrBaudrateCheckBox);
            this.HdrBaudrateGroupBox.Controls.Add(this.HdrBaudrateUnitLabel);
            resources.ApplyResources(this.HdrBaudrateGroupBox, "HdrBaudrateGroupBox");
            this.HdrBaudrateGroupBox.Name = "HdrBaudrateGroupBox";
            this.HdrBaudrateGroupBox.TabStop = false;
            // 
            // HdrBaudrateComboBox
            // 
            this.HdrBaudrateComboBox.FormattingEnabled = true;
            this.HdrBaudrateComboBox.Items.AddRange(new object[] {
            resources.GetString("HdrBaudrateComboBox.Items"),
            resources.GetString("HdrBaudrateComboBox.Items1"),
            resources.GetString("HdrBaudrateComboBox.Items2"),
            resources.GetString("HdrBaudrateComboBox.Items3")});
            resources.ApplyResources(this.HdrBaudrateComboBox, "HdrBaudrateComboBox");
            this.HdrBaudrateComboBox.Name = "HdrBaudrateComboBox";
            // 
            // HdrBaudrateCheckBox
            // 
            resources.ApplyResources(this.HdrBaudrateCheckBox, "HdrBaudrateCheckBox");
            this.HdrBaudrateCheckBox.Name = "HdrBaudrateCheckBox";
            this.HdrBaudrateCheckBox.UseVisualStyleBackColor = true;
            // 
            // HdrBaudrateUnitLabel
            // 
            resources.ApplyResources(this.HdrBaudrateUnitLabel, "HdrBaudrateUnitLabel");
            this.HdrBaudrateUnitLabel.Name = "HdrBaudrateUnitLabel";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelHexMode});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabelHexMode
            // 
            this.toolStripStatusLabelHexMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelHexMode.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabelHexMode.Name = "toolStripStatusLabelHexMode";
            resources.ApplyResources(this.toolStripStatusLabelHexMode, "toolStripStatusLabelHexMode");
            // 
            // entriesGridCtrl
            // 
            this.entriesGridCtrl.AllowUserToAddRows = false;
            this.entriesGridCtrl.AllowUserToOrderColumns = true;
            this.entriesGridCtrl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.entriesGridCtrl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.entriesGridCtrl.BackgroundColor = System.Drawing.SystemColors.Control;
            this.entriesGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.entriesGridCtrl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.entriesGridCtrl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.entriesGridCtrl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPositionIndex,
            this.ColAction,
            this.ColFrameId,
            this.ColFrameName,
            this.ColLength,
            this.colLengthTrans,
            this.ColHeader,
            this.ColResponse,
            this.ColChannel});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.entriesGridCtrl.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.entriesGridCtrl, "entriesGridCtrl");
            this.entriesGridCtrl.Name = "entriesGridCtrl";
            this.entriesGridCtrl.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.entriesGridCtrl_RowContextMenuStripNeeded);
            this.entriesGridCtrl.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.entriesGridCtrl_SortCompare);
            // 
            // csDataGridCtrl
            // 
            this.csDataGridCtrl.AllowUserToAddRows = false;
            this.csDataGridCtrl.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.csDataGridCtrl, "csDataGridCtrl");
            this.csDataGridCtrl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.csDataGridCtrl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.csDataGridCtrl.BackgroundColor = System.Drawing.SystemColors.Control;
            this.csDataGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.csDataGridCtrl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.csDataGridCtrl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCsCalc,
            this.ColumnCsModel,
            this.ColumnCsValue});
            this.csDataGridCtrl.Name = "csDataGridCtrl";
            this.csDataGridCtrl.RowHeadersVisible = false;
            this.csDataGridCtrl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.csDataGridCtrl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // ColumnCsCalc
            // 
            this.ColumnCsCalc.DisplayStyleForCurrentCellOnly = true;
            this.ColumnCsCalc.FillWeight = 48.29771F;
            resources.ApplyResources(this.ColumnCsCalc, "ColumnCsCalc");
            this.ColumnCsCalc.Name = "ColumnCsCalc";
            this.ColumnCsCalc.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnCsModel
            // 
            this.ColumnCsModel.DisplayStyleForCurrentCellOnly = true;
            this.ColumnCsModel.FillWeight = 99.41801F;
            resources.ApplyResources(this.ColumnCsModel, "ColumnCsModel");
            this.ColumnCsModel.Name = "ColumnCsModel";
            this.ColumnCsModel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnCsValue
            // 
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.ColumnCsValue.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnCsValue.FillWeight = 152.2843F;
            resources.ApplyResources(this.ColumnCsValue, "ColumnCsValue");
            this.ColumnCsValue.MaxInputLength = 0;
            this.ColumnCsValue.Name = "ColumnCsValue";
            this.ColumnCsValue.ReadOnly = true;
            this.ColumnCsValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnCsValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // rawDataGridCtrl
            // 
            this.rawDataGridCtrl.AllowUserToAddRows = false;
            this.rawDataGridCtrl.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.rawDataGridCtrl, "rawDataGridCtrl");
            this.rawDataGridCtrl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.rawDataGridCtrl.BackgroundColor = System.Drawing.SystemColors.Control;
            this.rawDataGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rawDataGridCtrl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.rawDataGridCtrl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RawDataColD1,
            this.RawDataColD2,
            this.RawDataColD3,
            this.RawDataColD4,
            this.RawDataColD5,
            this.RawDataColD6,
            this.RawDataColD7,
            this.RawDataColD8});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.rawDataGridCtrl.DefaultCellStyle = dataGridViewCellStyle4;
            this.rawDataGridCtrl.Name = "rawDataGridCtrl";
            this.rawDataGridCtrl.RowHeadersVisible = false;
            this.rawDataGridCtrl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.rawDataGridCtrl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // RawDataColD1
            // 
            this.RawDataColD1.FillWeight = 61.36681F;
            resources.ApplyResources(this.RawDataColD1, "RawDataColD1");
            this.RawDataColD1.Name = "RawDataColD1";
            this.RawDataColD1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RawDataColD2
            // 
            this.RawDataColD2.FillWeight = 63.91833F;
            resources.ApplyResources(this.RawDataColD2, "RawDataColD2");
            this.RawDataColD2.Name = "RawDataColD2";
            this.RawDataColD2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RawDataColD3
            // 
            this.RawDataColD3.FillWeight = 66.32751F;
            resources.ApplyResources(this.RawDataColD3, "RawDataColD3");
            this.RawDataColD3.Name = "RawDataColD3";
            // 
            // RawDataColD4
            // 
            this.RawDataColD4.FillWeight = 68.60229F;
            resources.ApplyResources(this.RawDataColD4, "RawDataColD4");
            this.RawDataColD4.Name = "RawDataColD4";
            // 
            // RawDataColD5
            // 
            this.RawDataColD5.FillWeight = 70.75016F;
            resources.ApplyResources(this.RawDataColD5, "RawDataColD5");
            this.RawDataColD5.Name = "RawDataColD5";
            // 
            // RawDataColD6
            // 
            this.RawDataColD6.FillWeight = 72.77821F;
            resources.ApplyResources(this.RawDataColD6, "RawDataColD6");
            this.RawDataColD6.Name = "RawDataColD6";
            // 
            // RawDataColD7
            // 
            this.RawDataColD7.FillWeight = 74.69312F;
            resources.ApplyResources(this.RawDataColD7, "RawDataColD7");
            this.RawDataColD7.Name = "RawDataColD7";
            // 
            // RawDataColD8
            // 
            this.RawDataColD8.FillWeight = 76.50121F;
            resources.ApplyResources(this.RawDataColD8, "RawDataColD8");
            this.RawDataColD8.Name = "RawDataColD8";
            // 
            // diagnosticDataGridCtrl
            // 
            this.diagnosticDataGridCtrl.AllowUserToAddRows = false;
            this.diagnosticDataGridCtrl.AllowUserToDeleteRows = false;
            this.diagnosticDataGridCtrl.AllowUserToResizeColumns = false;
            this.diagnosticDataGridCtrl.AllowUserToResizeRows = false;
            this.diagnosticDataGridCtrl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.diagnosticDataGridCtrl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.diagnosticDataGridCtrl.BackgroundColor = System.Drawing.SystemColors.Control;
            this.diagnosticDataGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.diagnosticDataGridCtrl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.diagnosticDataGridCtrl.ColumnHeadersVisible = false;
            this.diagnosticDataGridCtrl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.diagColField,
            this.diagColRawValue,
            this.diagColSymValue,
            this.diagColSelect});
            resources.ApplyResources(this.diagnosticDataGridCtrl, "diagnosticDataGridCtrl");
            this.diagnosticDataGridCtrl.MultiSelect = false;
            this.diagnosticDataGridCtrl.Name = "diagnosticDataGridCtrl";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.diagnosticDataGridCtrl.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.diagnosticDataGridCtrl.RowHeadersVisible = false;
            this.diagnosticDataGridCtrl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.diagnosticDataGridCtrl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // diagColField
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.diagColField.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.diagColField, "diagColField");
            this.diagColField.Name = "diagColField";
            this.diagColField.ReadOnly = true;
            this.diagColField.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.diagColField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // diagColRawValue
            // 
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.diagColRawValue.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.diagColRawValue, "diagColRawValue");
            this.diagColRawValue.Name = "diagColRawValue";
            this.diagColRawValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // diagColSymValue
            // 
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.diagColSymValue.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.diagColSymValue, "diagColSymValue");
            this.diagColSymValue.Name = "diagColSymValue";
            this.diagColSymValue.ReadOnly = true;
            this.diagColSymValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // diagColSelect
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.diagColSelect.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.diagColSelect, "diagColSelect");
            this.diagColSelect.Name = "diagColSelect";
            this.diagColSelect.ReadOnly = true;
            this.diagColSelect.Text = "";
            // 
            // signalDataGridCtrl
            // 
            this.signalDataGridCtrl.AllowUserToAddRows = false;
            this.signalDataGridCtrl.AllowUserToDeleteRows = false;
            this.signalDataGridCtrl.AllowUserToResizeColumns = false;
            this.signalDataGridCtrl.AllowUserToResizeRows = false;
            resources.ApplyResources(this.signalDataGridCtrl, "signalDataGridCtrl");
            this.signalDataGridCtrl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.signalDataGridCtrl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.signalDataGridCtrl.BackgroundColor = System.Drawing.SystemColors.Control;
            this.signalDataGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.signalDataGridCtrl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.signalDataGridCtrl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SignalColName,
            this.SignalColRawVal,
            this.SignalColPhysVal,
            this.SignalColOffset,
            this.SignalColLength,
            this.SignalColInfo});
            this.signalDataGridCtrl.MultiSelect = false;
            this.signalDataGridCtrl.Name = "signalDataGridCtrl";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.signalDataGridCtrl.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.signalDataGridCtrl.RowHeadersVisible = false;
            this.signalDataGridCtrl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.signalDataGridCtrl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // SignalColName
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SignalColName.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.SignalColName, "SignalColName");
            this.SignalColName.Name = "SignalColName";
            this.SignalColName.ReadOnly = true;
            this.SignalColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SignalColRawVal
            // 
            resources.ApplyResources(this.SignalColRawVal, "SignalColRawVal");
            this.SignalColRawVal.Name = "SignalColRawVal";
            this.SignalColRawVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SignalColPhysVal
            // 
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SignalColPhysVal.DefaultCellStyle = dataGridViewCellStyle22;
            resources.ApplyResources(this.SignalColPhysVal, "SignalColPhysVal");
            this.SignalColPhysVal.Name = "SignalColPhysVal";
            this.SignalColPhysVal.ReadOnly = true;
            this.SignalColPhysVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SignalColOffset
            // 
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SignalColOffset.DefaultCellStyle = dataGridViewCellStyle23;
            resources.ApplyResources(this.SignalColOffset, "SignalColOffset");
            this.SignalColOffset.Name = "SignalColOffset";
            this.SignalColOffset.ReadOnly = true;
            this.SignalColOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SignalColLength
            // 
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SignalColLength.DefaultCellStyle = dataGridViewCellStyle24;
            resources.ApplyResources(this.SignalColLength, "SignalColLength");
            this.SignalColLength.Name = "SignalColLength";
            this.SignalColLength.ReadOnly = true;
            this.SignalColLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SignalColInfo
            // 
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SignalColInfo.DefaultCellStyle = dataGridViewCellStyle25;
            resources.ApplyResources(this.SignalColInfo, "SignalColInfo");
            this.SignalColInfo.Name = "SignalColInfo";
            this.SignalColInfo.ReadOnly = true;
            this.SignalColInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // headerDataGridCtrl
            // 
            this.headerDataGridCtrl.AllowUserToAddRows = false;
            this.headerDataGridCtrl.AllowUserToDeleteRows = false;
            this.headerDataGridCtrl.AllowUserToResizeColumns = false;
            this.headerDataGridCtrl.AllowUserToResizeRows = false;
            resources.ApplyResources(this.headerDataGridCtrl, "headerDataGridCtrl");
            this.headerDataGridCtrl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.headerDataGridCtrl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.headerDataGridCtrl.BackgroundColor = System.Drawing.SystemColors.Control;
            this.headerDataGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.headerDataGridCtrl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.headerDataGridCtrl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColHdrDataLength,
            this.ColHdrDataBreakLen,
            this.ColHdrDataBreakDel,
            this.ColHdrDataSyncDel,
            this.ColHdrDataIB,
            this.ColHdrDataPID,
            this.ColHdrDataParity});
            this.headerDataGridCtrl.MultiSelect = false;
            this.headerDataGridCtrl.Name = "headerDataGridCtrl";
            this.headerDataGridCtrl.RowHeadersVisible = false;
            this.headerDataGridCtrl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.headerDataGridCtrl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // ColHdrDataLength
            // 
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ColHdrDataLength.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.ColHdrDataLength, "ColHdrDataLength");
            this.ColHdrDataLength.Name = "ColHdrDataLength";
            this.ColHdrDataLength.ReadOnly = true;
            this.ColHdrDataLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColHdrDataBreakLen
            // 
            resources.ApplyResources(this.ColHdrDataBreakLen, "ColHdrDataBreakLen");
            this.ColHdrDataBreakLen.Name = "ColHdrDataBreakLen";
            // 
            // ColHdrDataBreakDel
            // 
            resources.ApplyResources(this.ColHdrDataBreakDel, "ColHdrDataBreakDel");
            this.ColHdrDataBreakDel.Name = "ColHdrDataBreakDel";
            // 
            // ColHdrDataSyncDel
            // 
            resources.ApplyResources(this.ColHdrDataSyncDel, "ColHdrDataSyncDel");
            this.ColHdrDataSyncDel.Name = "ColHdrDataSyncDel";
            // 
            // ColHdrDataIB
            // 
            resources.ApplyResources(this.ColHdrDataIB, "ColHdrDataIB");
            this.ColHdrDataIB.Name = "ColHdrDataIB";
            // 
            // ColHdrDataPID
            // 
            resources.ApplyResources(this.ColHdrDataPID, "ColHdrDataPID");
            this.ColHdrDataPID.Name = "ColHdrDataPID";
            // 
            // ColHdrDataParity
            // 
            resources.ApplyResources(this.ColHdrDataParity, "ColHdrDataParity");
            this.ColHdrDataParity.Name = "ColHdrDataParity";
            this.ColHdrDataParity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RespDataGridCtrl
            // 
            this.RespDataGridCtrl.AllowUserToAddRows = false;
            this.RespDataGridCtrl.AllowUserToDeleteRows = false;
            this.RespDataGridCtrl.AllowUserToResizeColumns = false;
            this.RespDataGridCtrl.AllowUserToResizeRows = false;
            resources.ApplyResources(this.RespDataGridCtrl, "RespDataGridCtrl");
            this.RespDataGridCtrl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.RespDataGridCtrl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.RespDataGridCtrl.BackgroundColor = System.Drawing.SystemColors.Control;
            this.RespDataGridCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RespDataGridCtrl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RespDataGridCtrl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColHdrUnit,
            this.ColRespLength,
            this.ColRespSpace});
            this.RespDataGridCtrl.MultiSelect = false;
            this.RespDataGridCtrl.Name = "RespDataGridCtrl";
            this.RespDataGridCtrl.RowHeadersVisible = false;
            this.RespDataGridCtrl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.RespDataGridCtrl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // ColHdrUnit
            // 
            resources.ApplyResources(this.ColHdrUnit, "ColHdrUnit");
            this.ColHdrUnit.Name = "ColHdrUnit";
            this.ColHdrUnit.ReadOnly = true;
            this.ColHdrUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColRespLength
            // 
            resources.ApplyResources(this.ColRespLength, "ColRespLength");
            this.ColRespLength.Name = "ColRespLength";
            this.ColRespLength.ReadOnly = true;
            this.ColRespLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColRespSpace
            // 
            resources.ApplyResources(this.ColRespSpace, "ColRespSpace");
            this.ColRespSpace.Name = "ColRespSpace";
            this.ColRespSpace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColPositionIndex
            // 
            this.ColPositionIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.ColPositionIndex.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColPositionIndex.FillWeight = 110.1856F;
            resources.ApplyResources(this.ColPositionIndex, "ColPositionIndex");
            this.ColPositionIndex.Name = "ColPositionIndex";
            this.ColPositionIndex.ReadOnly = true;
            this.ColPositionIndex.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColAction
            // 
            this.ColAction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.NullValue = "Add Frame...";
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.ColAction.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColAction.FillWeight = 40.4932F;
            resources.ApplyResources(this.ColAction, "ColAction");
            this.ColAction.Name = "ColAction";
            this.ColAction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColAction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColAction.Text = "";
            // 
            // ColFrameId
            // 
            this.ColFrameId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColFrameId.FillWeight = 40.4932F;
            resources.ApplyResources(this.ColFrameId, "ColFrameId");
            this.ColFrameId.Name = "ColFrameId";
            this.ColFrameId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColFrameName
            // 
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.ColFrameName.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColFrameName.FillWeight = 173.6842F;
            resources.ApplyResources(this.ColFrameName, "ColFrameName");
            this.ColFrameName.Name = "ColFrameName";
            this.ColFrameName.ReadOnly = true;
            this.ColFrameName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColLength
            // 
            this.ColLength.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColLength.DisplayStyleForCurrentCellOnly = true;
            this.ColLength.FillWeight = 151.4359F;
            resources.ApplyResources(this.ColLength, "ColLength");
            this.ColLength.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.ColLength.Name = "ColLength";
            this.ColLength.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colLengthTrans
            // 
            this.colLengthTrans.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colLengthTrans.DisplayStyleForCurrentCellOnly = true;
            this.colLengthTrans.FillWeight = 151.4359F;
            resources.ApplyResources(this.colLengthTrans, "colLengthTrans");
            this.colLengthTrans.Name = "colLengthTrans";
            this.colLengthTrans.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colLengthTrans.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColHeader
            // 
            this.ColHeader.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColHeader.FillWeight = 57.76676F;
            resources.ApplyResources(this.ColHeader, "ColHeader");
            this.ColHeader.Name = "ColHeader";
            this.ColHeader.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColHeader.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColResponse
            // 
            this.ColResponse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColResponse.FillWeight = 116.2504F;
            resources.ApplyResources(this.ColResponse, "ColResponse");
            this.ColResponse.Name = "ColResponse";
            this.ColResponse.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColResponse.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColChannel
            // 
            this.ColChannel.DisplayStyleForCurrentCellOnly = true;
            this.ColChannel.FillWeight = 126.3158F;
            resources.ApplyResources(this.ColChannel, "ColChannel");
            this.ColChannel.Name = "ColChannel";
            this.ColChannel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColChannel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // StressIGForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.DoubleBuffered = true;
            this.Name = "StressIGForm";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.StressIGForm_HelpRequested);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControlViews.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.SigDiagnosticPanel.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.RespBaudrateGroupBox.ResumeLayout(false);
            this.RespBaudrateGroupBox.PerformLayout();
            this.HdrBaudrateGroupBox.ResumeLayout(false);
            this.HdrBaudrateGroupBox.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.entriesGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csDataGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rawDataGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosticDataGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalDataGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerDataGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RespDataGridCtrl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainerMain;
        private EntriesGrid entriesGridCtrl;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelHexMode;
        private System.Windows.Forms.TabControl tabControlViews;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private RawDataGrid rawDataGridCtrl;
        private SignalDataGrid signalDataGridCtrl;
        private DiagnosticDataGrid diagnosticDataGridCtrl;
        private System.Windows.Forms.Panel SigDiagnosticPanel;
        private System.Windows.Forms.Label SigNoSigDiagLabel;
        private HeaderDataGrid headerDataGridCtrl;
        private ResponseDataGrid RespDataGridCtrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignalColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignalColRawVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignalColPhysVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignalColOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignalColLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignalColInfo;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox RespBaudrateGroupBox;
        private System.Windows.Forms.ComboBox RespBaudrateComboBox;
        private System.Windows.Forms.CheckBox RespBaudrateCheckBox;
        private System.Windows.Forms.Label RespBaudrateUnitLabel;
        private System.Windows.Forms.GroupBox HdrBaudrateGroupBox;
        private System.Windows.Forms.ComboBox HdrBaudrateComboBox;
        private System.Windows.Forms.CheckBox HdrBaudrateCheckBox;
        private System.Windows.Forms.Label HdrBaudrateUnitLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawDataColD1;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawDataColD2;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawDataColD3;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawDataColD4;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawDataColD5;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawDataColD6;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawDataColD7;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawDataColD8;
        private ChecksumDataGrid csDataGridCtrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColHdrUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRespLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRespSpace;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnCsCalc;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnCsModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCsValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColHdrDataLength;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColHdrDataBreakLen;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColHdrDataBreakDel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColHdrDataSyncDel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColHdrDataIB;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColHdrDataPID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColHdrDataParity;
        private System.Windows.Forms.DataGridViewTextBoxColumn diagColField;
        private System.Windows.Forms.DataGridViewTextBoxColumn diagColRawValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn diagColSymValue;
        private System.Windows.Forms.DataGridViewButtonColumn diagColSelect;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemove;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveUp;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveDown;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonNew;
        private System.Windows.Forms.ToolStripMenuItem rawFrameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem symbolicFrameToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPositionIndex;
        private System.Windows.Forms.DataGridViewButtonColumn ColAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFrameId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFrameName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColLength;
        private System.Windows.Forms.DataGridViewComboBoxColumn colLengthTrans;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColHeader;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColResponse;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColChannel;
    }
}
