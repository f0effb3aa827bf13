namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    partial class RawFrameDataControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RawFrameDataControl));
            this.mRootPanel = new System.Windows.Forms.Panel();
            this.tablePanelA429RawWord = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioBtnSDIDisabled = new System.Windows.Forms.RadioButton();
            this.radioBtnSDIVal00 = new System.Windows.Forms.RadioButton();
            this.radioBtnSDIVal01 = new System.Windows.Forms.RadioButton();
            this.radioBtnSDIVal10 = new System.Windows.Forms.RadioButton();
            this.radioBtnSDIVal11 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.CheckBoxParityBit = new System.Windows.Forms.CheckBox();
            this.menuStripCalcParity = new System.Windows.Forms.MenuStrip();
            this.calculateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CalcEvenParityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CalcOddParityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel12 = new System.Windows.Forms.Panel();
            this.PayloadValueTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panel14 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.PayloadBitCheckBox38 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox37 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox36 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox35 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox34 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox33 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox32 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox31 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.PayloadBitCheckBox28 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox27 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox26 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox25 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox24 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox23 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox22 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox21 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.PayloadBitCheckBox18 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox17 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox16 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox15 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox14 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox13 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox12 = new System.Windows.Forms.CheckBox();
            this.PayloadBitCheckBox11 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.PanelSignalLayout = new JaldaNex.A429.IG.View.FrameSignalPayloadView.SignalLayoutViewer();
            this.panel15 = new System.Windows.Forms.Panel();
            this.labelControlWordLabel = new DevExpress.XtraEditors.LabelControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.SSMTypeComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panel16 = new System.Windows.Forms.Panel();
            this.SSMValueComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.RawFrameGridControl = new DevExpress.XtraGrid.GridControl();
            this.RawFrameView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colByte3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemByteValueEditorHex = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mContextMenuRawDataControl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colByte2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colByte1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colByte0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemByteValueEditorDec = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.mRootPanel.SuspendLayout();
            this.tablePanelA429RawWord.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.menuStripCalcParity.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PayloadValueTextEdit.Properties)).BeginInit();
            this.panel14.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSMTypeComboBox.Properties)).BeginInit();
            this.panel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSMValueComboBox.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RawFrameGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RawFrameView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemByteValueEditorHex)).BeginInit();
            this.mContextMenuRawDataControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemByteValueEditorDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mRootPanel
            // 
            this.mRootPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mRootPanel.Controls.Add(this.tablePanelA429RawWord);
            resources.ApplyResources(this.mRootPanel, "mRootPanel");
            this.mRootPanel.Name = "mRootPanel";
            // 
            // tablePanelA429RawWord
            // 
            this.tablePanelA429RawWord.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tablePanelA429RawWord, "tablePanelA429RawWord");
            this.tablePanelA429RawWord.Controls.Add(this.flowLayoutPanel1, 3, 3);
            this.tablePanelA429RawWord.Controls.Add(this.panel1, 0, 6);
            this.tablePanelA429RawWord.Controls.Add(this.panel12, 2, 3);
            this.tablePanelA429RawWord.Controls.Add(this.labelControl3, 3, 2);
            this.tablePanelA429RawWord.Controls.Add(this.labelControl4, 1, 4);
            this.tablePanelA429RawWord.Controls.Add(this.panel4, 0, 2);
            this.tablePanelA429RawWord.Controls.Add(this.labelControl1, 1, 2);
            this.tablePanelA429RawWord.Controls.Add(this.panel14, 2, 4);
            this.tablePanelA429RawWord.Controls.Add(this.PanelSignalLayout, 0, 1);
            this.tablePanelA429RawWord.Controls.Add(this.panel15, 3, 6);
            this.tablePanelA429RawWord.Controls.Add(this.panel6, 4, 2);
            this.tablePanelA429RawWord.Controls.Add(this.panel13, 1, 3);
            this.tablePanelA429RawWord.Controls.Add(this.panel16, 1, 5);
            this.tablePanelA429RawWord.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tablePanelA429RawWord.Controls.Add(this.panel5, 2, 2);
            this.tablePanelA429RawWord.Name = "tablePanelA429RawWord";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.radioBtnSDIDisabled);
            this.flowLayoutPanel1.Controls.Add(this.radioBtnSDIVal00);
            this.flowLayoutPanel1.Controls.Add(this.radioBtnSDIVal01);
            this.flowLayoutPanel1.Controls.Add(this.radioBtnSDIVal10);
            this.flowLayoutPanel1.Controls.Add(this.radioBtnSDIVal11);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.tablePanelA429RawWord.SetRowSpan(this.flowLayoutPanel1, 3);
            // 
            // radioBtnSDIDisabled
            // 
            resources.ApplyResources(this.radioBtnSDIDisabled, "radioBtnSDIDisabled");
            this.radioBtnSDIDisabled.Checked = true;
            this.flowLayoutPanel1.SetFlowBreak(this.radioBtnSDIDisabled, true);
            this.radioBtnSDIDisabled.Name = "radioBtnSDIDisabled";
            this.radioBtnSDIDisabled.TabStop = true;
            this.radioBtnSDIDisabled.UseVisualStyleBackColor = true;
            this.radioBtnSDIDisabled.CheckedChanged += new System.EventHandler(this.radioBtnsSDI_CheckedChanged);
            // 
            // radioBtnSDIVal00
            // 
            resources.ApplyResources(this.radioBtnSDIVal00, "radioBtnSDIVal00");
            this.radioBtnSDIVal00.Name = "radioBtnSDIVal00";
            this.radioBtnSDIVal00.UseVisualStyleBackColor = true;
            this.radioBtnSDIVal00.CheckedChanged += new System.EventHandler(this.radioBtnsSDI_CheckedChanged);
            // 
            // radioBtnSDIVal01
            // 
            resources.ApplyResources(this.radioBtnSDIVal01, "radioBtnSDIVal01");
            this.flowLayoutPanel1.SetFlowBreak(this.radioBtnSDIVal01, true);
            this.radioBtnSDIVal01.Name = "radioBtnSDIVal01";
            this.radioBtnSDIVal01.UseVisualStyleBackColor = true;
            this.radioBtnSDIVal01.CheckedChanged += new System.EventHandler(this.radioBtnsSDI_CheckedChanged);
            // 
            // radioBtnSDIVal10
            // 
            resources.ApplyResources(this.radioBtnSDIVal10, "radioBtnSDIVal10");
            this.radioBtnSDIVal10.Name = "radioBtnSDIVal10";
            this.radioBtnSDIVal10.UseVisualStyleBackColor = true;
            this.radioBtnSDIVal10.CheckedChanged += new System.EventHandler(this.radioBtnsSDI_CheckedChanged);
            // 
            // radioBtnSDIVal11
            // 
            resources.ApplyResources(this.radioBtnSDIVal11, "radioBtnSDIVal11");
            this.radioBtnSDIVal11.Name = "radioBtnSDIVal11";
            this.radioBtnSDIVal11.UseVisualStyleBackColor = true;
            this.radioBtnSDIVal11.CheckedChanged += new System.EventHandler(this.radioBtnsSDI_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tablePanelA429RawWord.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.flowLayoutPanel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.labelControl6);
            this.flowLayoutPanel3.Controls.Add(this.CheckBoxParityBit);
            this.flowLayoutPanel3.Controls.Add(this.menuStripCalcParity);
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // CheckBoxParityBit
            // 
            resources.ApplyResources(this.CheckBoxParityBit, "CheckBoxParityBit");
            this.CheckBoxParityBit.Name = "CheckBoxParityBit";
            this.CheckBoxParityBit.UseVisualStyleBackColor = true;
            // 
            // menuStripCalcParity
            // 
            resources.ApplyResources(this.menuStripCalcParity, "menuStripCalcParity");
            this.menuStripCalcParity.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStripCalcParity.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calculateToolStripMenuItem});
            this.menuStripCalcParity.Name = "menuStripCalcParity";
            // 
            // calculateToolStripMenuItem
            // 
            this.calculateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CalcEvenParityMenuItem,
            this.CalcOddParityMenuItem});
            this.calculateToolStripMenuItem.Name = "calculateToolStripMenuItem";
            resources.ApplyResources(this.calculateToolStripMenuItem, "calculateToolStripMenuItem");
            // 
            // CalcEvenParityMenuItem
            // 
            this.CalcEvenParityMenuItem.Name = "CalcEvenParityMenuItem";
            resources.ApplyResources(this.CalcEvenParityMenuItem, "CalcEvenParityMenuItem");
            this.CalcEvenParityMenuItem.Click += new System.EventHandler(this.CalcEvenParityMenuItem_Click);
            // 
            // CalcOddParityMenuItem
            // 
            this.CalcOddParityMenuItem.Name = "CalcOddParityMenuItem";
            resources.ApplyResources(this.CalcOddParityMenuItem, "CalcOddParityMenuItem");
            this.CalcOddParityMenuItem.Click += new System.EventHandler(this.CalcOddParityMenuItem_Click);
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel12.Controls.Add(this.PayloadValueTextEdit);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // PayloadValueTextEdit
            // 
            resources.ApplyResources(this.PayloadValueTextEdit, "PayloadValueTextEdit");
            this.PayloadValueTextEdit.Name = "PayloadValueTextEdit";
            this.PayloadValueTextEdit.Properties.Mask.EditMask = resources.GetString("PayloadValueTextEdit.Properties.Mask.EditMask");
            this.PayloadValueTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("PayloadValueTextEdit.Properties.Mask.MaskType")));
            this.PayloadValueTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("PayloadValueTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.PayloadValueTextEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("PayloadValueTextEdit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.PayloadValueTextEdit.EditValueChanged += new System.EventHandler(this.PayloadValueTextEdit_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl3.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl4.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.tablePanelA429RawWord.SetRowSpan(this.panel4, 4);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel14.Controls.Add(this.flowLayoutPanel2);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            this.tablePanelA429RawWord.SetRowSpan(this.panel14, 3);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox38);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox37);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox36);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox35);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox34);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox33);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox32);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox31);
            this.flowLayoutPanel2.Controls.Add(this.label5);
            this.flowLayoutPanel2.Controls.Add(this.label2);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox28);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox27);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox26);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox25);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox24);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox23);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox22);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox21);
            this.flowLayoutPanel2.Controls.Add(this.label6);
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox18);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox17);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox16);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox15);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox14);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox13);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox12);
            this.flowLayoutPanel2.Controls.Add(this.PayloadBitCheckBox11);
            this.flowLayoutPanel2.Controls.Add(this.label7);
            this.flowLayoutPanel2.Controls.Add(this.label4);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PayloadBitCheckBox38
            // 
            resources.ApplyResources(this.PayloadBitCheckBox38, "PayloadBitCheckBox38");
            this.PayloadBitCheckBox38.Name = "PayloadBitCheckBox38";
            this.PayloadBitCheckBox38.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox38.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox37
            // 
            resources.ApplyResources(this.PayloadBitCheckBox37, "PayloadBitCheckBox37");
            this.PayloadBitCheckBox37.Name = "PayloadBitCheckBox37";
            this.PayloadBitCheckBox37.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox37.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox36
            // 
            resources.ApplyResources(this.PayloadBitCheckBox36, "PayloadBitCheckBox36");
            this.PayloadBitCheckBox36.Name = "PayloadBitCheckBox36";
            this.PayloadBitCheckBox36.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox36.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox35
            // 
            resources.ApplyResources(this.PayloadBitCheckBox35, "PayloadBitCheckBox35");
            this.PayloadBitCheckBox35.Name = "PayloadBitCheckBox35";
            this.PayloadBitCheckBox35.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox35.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox34
            // 
            resources.ApplyResources(this.PayloadBitCheckBox34, "PayloadBitCheckBox34");
            this.PayloadBitCheckBox34.Name = "PayloadBitCheckBox34";
            this.PayloadBitCheckBox34.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox34.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox33
            // 
            resources.ApplyResources(this.PayloadBitCheckBox33, "PayloadBitCheckBox33");
            this.PayloadBitCheckBox33.Name = "PayloadBitCheckBox33";
            this.PayloadBitCheckBox33.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox33.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox32
            // 
            resources.ApplyResources(this.PayloadBitCheckBox32, "PayloadBitCheckBox32");
            this.PayloadBitCheckBox32.Name = "PayloadBitCheckBox32";
            this.PayloadBitCheckBox32.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox32.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox31
            // 
            resources.ApplyResources(this.PayloadBitCheckBox31, "PayloadBitCheckBox31");
            this.PayloadBitCheckBox31.Name = "PayloadBitCheckBox31";
            this.PayloadBitCheckBox31.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox31.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.flowLayoutPanel2.SetFlowBreak(this.label5, true);
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PayloadBitCheckBox28
            // 
            resources.ApplyResources(this.PayloadBitCheckBox28, "PayloadBitCheckBox28");
            this.PayloadBitCheckBox28.Name = "PayloadBitCheckBox28";
            this.PayloadBitCheckBox28.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox28.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox27
            // 
            resources.ApplyResources(this.PayloadBitCheckBox27, "PayloadBitCheckBox27");
            this.PayloadBitCheckBox27.Name = "PayloadBitCheckBox27";
            this.PayloadBitCheckBox27.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox27.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox26
            // 
            resources.ApplyResources(this.PayloadBitCheckBox26, "PayloadBitCheckBox26");
            this.PayloadBitCheckBox26.Name = "PayloadBitCheckBox26";
            this.PayloadBitCheckBox26.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox26.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox25
            // 
            resources.ApplyResources(this.PayloadBitCheckBox25, "PayloadBitCheckBox25");
            this.PayloadBitCheckBox25.Name = "PayloadBitCheckBox25";
            this.PayloadBitCheckBox25.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox25.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox24
            // 
            resources.ApplyResources(this.PayloadBitCheckBox24, "PayloadBitCheckBox24");
            this.PayloadBitCheckBox24.Name = "PayloadBitCheckBox24";
            this.PayloadBitCheckBox24.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox24.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox23
            // 
            resources.ApplyResources(this.PayloadBitCheckBox23, "PayloadBitCheckBox23");
            this.PayloadBitCheckBox23.Name = "PayloadBitCheckBox23";
            this.PayloadBitCheckBox23.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox23.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox22
            // 
            resources.ApplyResources(this.PayloadBitCheckBox22, "PayloadBitCheckBox22");
            this.PayloadBitCheckBox22.Name = "PayloadBitCheckBox22";
            this.PayloadBitCheckBox22.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox22.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox21
            // 
            resources.ApplyResources(this.PayloadBitCheckBox21, "PayloadBitCheckBox21");
            this.PayloadBitCheckBox21.Name = "PayloadBitCheckBox21";
            this.PayloadBitCheckBox21.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox21.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.flowLayoutPanel2.SetFlowBreak(this.label6, true);
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // PayloadBitCheckBox18
            // 
            resources.ApplyResources(this.PayloadBitCheckBox18, "PayloadBitCheckBox18");
            this.PayloadBitCheckBox18.Name = "PayloadBitCheckBox18";
            this.PayloadBitCheckBox18.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox18.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox17
            // 
            resources.ApplyResources(this.PayloadBitCheckBox17, "PayloadBitCheckBox17");
            this.PayloadBitCheckBox17.Name = "PayloadBitCheckBox17";
            this.PayloadBitCheckBox17.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox17.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox16
            // 
            resources.ApplyResources(this.PayloadBitCheckBox16, "PayloadBitCheckBox16");
            this.PayloadBitCheckBox16.Name = "PayloadBitCheckBox16";
            this.PayloadBitCheckBox16.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox16.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox15
            // 
            resources.ApplyResources(this.PayloadBitCheckBox15, "PayloadBitCheckBox15");
            this.PayloadBitCheckBox15.Name = "PayloadBitCheckBox15";
            this.PayloadBitCheckBox15.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox15.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox14
            // 
            resources.ApplyResources(this.PayloadBitCheckBox14, "PayloadBitCheckBox14");
            this.PayloadBitCheckBox14.Name = "PayloadBitCheckBox14";
            this.PayloadBitCheckBox14.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox14.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox13
            // 
            resources.ApplyResources(this.PayloadBitCheckBox13, "PayloadBitCheckBox13");
            this.PayloadBitCheckBox13.Name = "PayloadBitCheckBox13";
            this.PayloadBitCheckBox13.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox13.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox12
            // 
            resources.ApplyResources(this.PayloadBitCheckBox12, "PayloadBitCheckBox12");
            this.PayloadBitCheckBox12.Name = "PayloadBitCheckBox12";
            this.PayloadBitCheckBox12.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox12.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // PayloadBitCheckBox11
            // 
            resources.ApplyResources(this.PayloadBitCheckBox11, "PayloadBitCheckBox11");
            this.PayloadBitCheckBox11.Name = "PayloadBitCheckBox11";
            this.PayloadBitCheckBox11.UseVisualStyleBackColor = true;
            this.PayloadBitCheckBox11.CheckedChanged += new System.EventHandler(this.PayloadBitCheckBoxes_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.flowLayoutPanel2.SetFlowBreak(this.label7, true);
            this.label7.Name = "label7";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // PanelSignalLayout
            // 
            this.PanelSignalLayout.BackColor = System.Drawing.Color.White;
            this.PanelSignalLayout.ColLabelWidth = 0;
            this.PanelSignalLayout.ColParityWidth = 0;
            this.PanelSignalLayout.ColPayloadWidth = 0;
            this.PanelSignalLayout.ColSDIWidth = 0;
            this.tablePanelA429RawWord.SetColumnSpan(this.PanelSignalLayout, 5);
            resources.ApplyResources(this.PanelSignalLayout, "PanelSignalLayout");
            this.PanelSignalLayout.HasSDI = false;
            this.PanelSignalLayout.HasSSM = false;
            this.PanelSignalLayout.Name = "PanelSignalLayout";
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tablePanelA429RawWord.SetColumnSpan(this.panel15, 2);
            this.panel15.Controls.Add(this.labelControlWordLabel);
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            // 
            // labelControlWordLabel
            // 
            resources.ApplyResources(this.labelControlWordLabel, "labelControlWordLabel");
            this.labelControlWordLabel.Name = "labelControlWordLabel";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.tablePanelA429RawWord.SetRowSpan(this.panel6, 4);
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.White;
            this.panel13.Controls.Add(this.SSMTypeComboBox);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            // 
            // SSMTypeComboBox
            // 
            resources.ApplyResources(this.SSMTypeComboBox, "SSMTypeComboBox");
            this.SSMTypeComboBox.Name = "SSMTypeComboBox";
            this.SSMTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SSMTypeComboBox.Properties.Buttons"))))});
            this.SSMTypeComboBox.Properties.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
            this.SSMTypeComboBox.SelectedValueChanged += new System.EventHandler(this.SSMTypeComboBox_SelectedValueChanged);
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.White;
            this.panel16.Controls.Add(this.SSMValueComboBox);
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.Name = "panel16";
            // 
            // SSMValueComboBox
            // 
            resources.ApplyResources(this.SSMValueComboBox, "SSMValueComboBox");
            this.SSMValueComboBox.Name = "SSMValueComboBox";
            this.SSMValueComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SSMValueComboBox.Properties.Buttons"))))});
            this.SSMValueComboBox.Properties.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
            this.SSMValueComboBox.SelectedValueChanged += new System.EventHandler(this.SSMValueComboBox_SelectedValueChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tablePanelA429RawWord.SetColumnSpan(this.tableLayoutPanel1, 5);
            this.tableLayoutPanel1.Controls.Add(this.RawFrameGridControl, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.SetColumnSpan(this.RawFrameGridControl, 4);
            // 
            // RawFrameGridControl
            // 
            resources.ApplyResources(this.RawFrameGridControl, "RawFrameGridControl");
            this.RawFrameGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("RawFrameGridControl.EmbeddedNavigator.Margin")));
            this.RawFrameGridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.RawFrameGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.RawFrameGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.RawFrameGridControl.MainView = this.RawFrameView;
            this.RawFrameGridControl.Name = "RawFrameGridControl";
            this.RawFrameGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemByteValueEditorHex,
            this.repositoryItemByteValueEditorDec});
            this.RawFrameGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RawFrameView,
            this.gridView1});
            this.RawFrameGridControl.Load += new System.EventHandler(this.RawFrameGridControl_Load);
            // 
            // RawFrameView
            // 
            this.RawFrameView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colByte3,
            this.colByte2,
            this.colByte1,
            this.colByte0});
            this.RawFrameView.FixedLineWidth = 1;
            this.RawFrameView.GridControl = this.RawFrameGridControl;
            this.RawFrameView.IndicatorWidth = 35;
            this.RawFrameView.Name = "RawFrameView";
            this.RawFrameView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.RawFrameView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.RawFrameView.OptionsCustomization.AllowFilter = false;
            this.RawFrameView.OptionsCustomization.AllowGroup = false;
            this.RawFrameView.OptionsCustomization.AllowSort = false;
            this.RawFrameView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.RawFrameView.OptionsFilter.AllowFilterEditor = false;
            this.RawFrameView.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.RawFrameView.OptionsFilter.AllowMRUFilterList = false;
            this.RawFrameView.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.RawFrameView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.RawFrameView.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.RawFrameView.OptionsFind.AllowFindPanel = false;
            this.RawFrameView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.RawFrameView.OptionsSelection.MultiSelect = true;
            this.RawFrameView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.RawFrameView.OptionsSelection.UseIndicatorForSelection = false;
            this.RawFrameView.OptionsView.ShowColumnHeaders = false;
            this.RawFrameView.OptionsView.ShowDetailButtons = false;
            this.RawFrameView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.RawFrameView.OptionsView.ShowGroupPanel = false;
            this.RawFrameView.OptionsView.ShowIndicator = false;
            this.RawFrameView.RowHeight = 20;
            this.RawFrameView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.RawFrameView_CustomDrawCell);
            this.RawFrameView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.RawFrameView_CustomRowCellEdit);
            this.RawFrameView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.RawFrameView_PopupMenuShowing);
            this.RawFrameView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.RawFrameView_ShowingEditor);
            this.RawFrameView.ShownEditor += new System.EventHandler(this.RawFrameView_ShownEditor);
            this.RawFrameView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.RawFrameView_FocusedRowChanged);
            this.RawFrameView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.RawFrameView_FocusedColumnChanged);
            this.RawFrameView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RawFrameView_KeyDown);
            this.RawFrameView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.RawFrameView_ValidatingEditor);
            this.RawFrameView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.RawFrameView_InvalidValueException);
            // 
            // colByte3
            // 
            this.colByte3.AppearanceHeader.Options.UseTextOptions = true;
            this.colByte3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.colByte3, "colByte3");
            this.colByte3.ColumnEdit = this.repositoryItemByteValueEditorHex;
            this.colByte3.Name = "colByte3";
            this.colByte3.OptionsColumn.AllowMove = false;
            this.colByte3.OptionsColumn.AllowSize = false;
            this.colByte3.OptionsFilter.AllowAutoFilter = false;
            this.colByte3.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemByteValueEditorHex
            // 
            resources.ApplyResources(this.repositoryItemByteValueEditorHex, "repositoryItemByteValueEditorHex");
            this.repositoryItemByteValueEditorHex.ContextMenuStrip = this.mContextMenuRawDataControl;
            this.repositoryItemByteValueEditorHex.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.repositoryItemByteValueEditorHex.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryItemByteValueEditorHex.LookAndFeel.UseWindowsXPTheme = true;
            this.repositoryItemByteValueEditorHex.Mask.EditMask = resources.GetString("repositoryItemByteValueEditorHex.Mask.EditMask");
            this.repositoryItemByteValueEditorHex.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemByteValueEditorHex.Mask.MaskType")));
            this.repositoryItemByteValueEditorHex.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemByteValueEditorHex.Mask.ShowPlaceHolders")));
            this.repositoryItemByteValueEditorHex.MaxLength = 4;
            this.repositoryItemByteValueEditorHex.Name = "repositoryItemByteValueEditorHex";
            this.repositoryItemByteValueEditorHex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemByteValueEditorHex_KeyDown);
            // 
            // mContextMenuRawDataControl
            // 
            this.mContextMenuRawDataControl.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mContextMenuRawDataControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCopyToolStripMenuItem,
            this.mPasteToolStripMenuItem,
            this.mResetSelectedToolStripMenuItem,
            this.mResetAllToolStripMenuItem});
            this.mContextMenuRawDataControl.Name = "mContextMenuRawDataControl";
            resources.ApplyResources(this.mContextMenuRawDataControl, "mContextMenuRawDataControl");
            // 
            // mCopyToolStripMenuItem
            // 
            this.mCopyToolStripMenuItem.Name = "mCopyToolStripMenuItem";
            resources.ApplyResources(this.mCopyToolStripMenuItem, "mCopyToolStripMenuItem");
            this.mCopyToolStripMenuItem.Click += new System.EventHandler(this.mCopyToolStripMenuItem_Click);
            // 
            // mPasteToolStripMenuItem
            // 
            this.mPasteToolStripMenuItem.Name = "mPasteToolStripMenuItem";
            resources.ApplyResources(this.mPasteToolStripMenuItem, "mPasteToolStripMenuItem");
            this.mPasteToolStripMenuItem.Click += new System.EventHandler(this.mPasteToolStripMenuItem_Click);
            // 
            // mResetSelectedToolStripMenuItem
            // 
            this.mResetSelectedToolStripMenuItem.Name = "mResetSelectedToolStripMenuItem";
            resources.ApplyResources(this.mResetSelectedToolStripMenuItem, "mResetSelectedToolStripMenuItem");
            this.mResetSelectedToolStripMenuItem.Click += new System.EventHandler(this.mResetSelectionToolStripMenuItem_Click);
            // 
            // mResetAllToolStripMenuItem
            // 
            this.mResetAllToolStripMenuItem.Name = "mResetAllToolStripMenuItem";
            resources.ApplyResources(this.mResetAllToolStripMenuItem, "mResetAllToolStripMenuItem");
            this.mResetAllToolStripMenuItem.Click += new System.EventHandler(this.mResetAllToolStripMenuItem_Click);
            // 
            // colByte2
            // 
            this.colByte2.AppearanceHeader.Options.UseTextOptions = true;
            this.colByte2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.colByte2, "colByte2");
            this.colByte2.ColumnEdit = this.repositoryItemByteValueEditorHex;
            this.colByte2.Name = "colByte2";
            this.colByte2.OptionsColumn.AllowMove = false;
            this.colByte2.OptionsColumn.AllowSize = false;
            this.colByte2.OptionsFilter.AllowAutoFilter = false;
            this.colByte2.OptionsFilter.AllowFilter = false;
            // 
            // colByte1
            // 
            this.colByte1.AppearanceHeader.Options.UseTextOptions = true;
            this.colByte1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.colByte1, "colByte1");
            this.colByte1.ColumnEdit = this.repositoryItemByteValueEditorHex;
            this.colByte1.Name = "colByte1";
            this.colByte1.OptionsColumn.AllowMove = false;
            this.colByte1.OptionsColumn.AllowSize = false;
            this.colByte1.OptionsFilter.AllowAutoFilter = false;
            this.colByte1.OptionsFilter.AllowFilter = false;
            // 
            // colByte0
            // 
            this.colByte0.AppearanceHeader.Options.UseTextOptions = true;
            this.colByte0.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.colByte0, "colByte0");
            this.colByte0.ColumnEdit = this.repositoryItemByteValueEditorHex;
            this.colByte0.Name = "colByte0";
            this.colByte0.OptionsColumn.AllowEdit = false;
            this.colByte0.OptionsColumn.AllowMove = false;
            this.colByte0.OptionsColumn.AllowSize = false;
            this.colByte0.OptionsColumn.ReadOnly = true;
            this.colByte0.OptionsFilter.AllowAutoFilter = false;
            this.colByte0.OptionsFilter.AllowFilter = false;
            this.colByte0.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // repositoryItemByteValueEditorDec
            // 
            resources.ApplyResources(this.repositoryItemByteValueEditorDec, "repositoryItemByteValueEditorDec");
            this.repositoryItemByteValueEditorDec.ContextMenuStrip = this.mContextMenuRawDataControl;
            this.repositoryItemByteValueEditorDec.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.repositoryItemByteValueEditorDec.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryItemByteValueEditorDec.LookAndFeel.UseWindowsXPTheme = true;
            this.repositoryItemByteValueEditorDec.Mask.EditMask = resources.GetString("repositoryItemByteValueEditorDec.Mask.EditMask");
            this.repositoryItemByteValueEditorDec.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemByteValueEditorDec.Mask.MaskType")));
            this.repositoryItemByteValueEditorDec.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemByteValueEditorDec.Mask.ShowPlaceHolders")));
            this.repositoryItemByteValueEditorDec.MaxLength = 3;
            this.repositoryItemByteValueEditorDec.Name = "repositoryItemByteValueEditorDec";
            this.repositoryItemByteValueEditorDec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemByteValueEditorDec_KeyDown);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.RawFrameGridControl;
            this.gridView1.Name = "gridView1";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel5.Controls.Add(this.labelControl2);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl2.Appearance.BackColor")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // RawFrameDataControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mRootPanel);
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(360, 165);
            this.Name = "RawFrameDataControl";
            this.mRootPanel.ResumeLayout(false);
            this.tablePanelA429RawWord.ResumeLayout(false);
            this.tablePanelA429RawWord.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.menuStripCalcParity.ResumeLayout(false);
            this.menuStripCalcParity.PerformLayout();
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PayloadValueTextEdit.Properties)).EndInit();
            this.panel14.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SSMTypeComboBox.Properties)).EndInit();
            this.panel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SSMValueComboBox.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RawFrameGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RawFrameView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemByteValueEditorHex)).EndInit();
            this.mContextMenuRawDataControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemByteValueEditorDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mRootPanel;
        private DevExpress.XtraGrid.GridControl RawFrameGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView RawFrameView;
        private DevExpress.XtraGrid.Columns.GridColumn colByte0;
        private DevExpress.XtraGrid.Columns.GridColumn colByte1;
        private DevExpress.XtraGrid.Columns.GridColumn colByte2;
        private DevExpress.XtraGrid.Columns.GridColumn colByte3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemByteValueEditorHex;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemByteValueEditorDec;
        private System.Windows.Forms.ContextMenuStrip mContextMenuRawDataControl;
        private System.Windows.Forms.ToolStripMenuItem mCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mResetSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mResetAllToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tablePanelA429RawWord;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel14;
        private SignalLayoutViewer PanelSignalLayout;
        private System.Windows.Forms.Panel panel12;
        private DevExpress.XtraEditors.TextEdit PayloadValueTextEdit;
        private System.Windows.Forms.Panel panel15;
        private DevExpress.XtraEditors.LabelControl labelControlWordLabel;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel5;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton radioBtnSDIDisabled;
        private System.Windows.Forms.RadioButton radioBtnSDIVal00;
        private System.Windows.Forms.RadioButton radioBtnSDIVal01;
        private System.Windows.Forms.RadioButton radioBtnSDIVal10;
        private System.Windows.Forms.RadioButton radioBtnSDIVal11;
        private DevExpress.XtraEditors.ImageComboBoxEdit SSMTypeComboBox;
        private DevExpress.XtraEditors.ImageComboBoxEdit SSMValueComboBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox38;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox37;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox36;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox35;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox34;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox33;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox32;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox31;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox28;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox27;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox26;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox25;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox24;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox23;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox22;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox21;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox18;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox17;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox16;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox15;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox14;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox13;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox12;
        private System.Windows.Forms.CheckBox PayloadBitCheckBox11;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.CheckBox CheckBoxParityBit;
        private System.Windows.Forms.MenuStrip menuStripCalcParity;
        private System.Windows.Forms.ToolStripMenuItem calculateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CalcEvenParityMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CalcOddParityMenuItem;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
    }
}
