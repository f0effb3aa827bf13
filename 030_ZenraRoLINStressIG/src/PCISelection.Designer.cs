namespace ZenraRo.LIN.StressIG
{
    internal partial class PCISelection
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCISelection));
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.labelPCIType = new System.Windows.Forms.Label();
            this.labelBytes = new System.Windows.Forms.Label();
            this.labelHint = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.comboBoxPCIType = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.numericUpDown);
            this.groupBox5.Controls.Add(this.labelPCIType);
            this.groupBox5.Controls.Add(this.labelBytes);
            this.groupBox5.Controls.Add(this.labelHint);
            this.groupBox5.Controls.Add(this.labelInfo);
            this.groupBox5.Controls.Add(this.comboBoxPCIType);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // numericUpDown
            // 
            resources.ApplyResources(this.numericUpDown, "numericUpDown");
            this.numericUpDown.Name = "numericUpDown";
            // 
            // labelPCIType
            // 
            resources.ApplyResources(this.labelPCIType, "labelPCIType");
            this.labelPCIType.Name = "labelPCIType";
            // 
            // labelBytes
            // 
            resources.ApplyResources(this.labelBytes, "labelBytes");
            this.labelBytes.Name = "labelBytes";
            // 
            // labelHint
            // 
            resources.ApplyResources(this.labelHint, "labelHint");
            this.labelHint.Name = "labelHint";
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // comboBoxPCIType
            // 
            this.comboBoxPCIType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPCIType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPCIType, "comboBoxPCIType");
            this.comboBoxPCIType.Name = "comboBoxPCIType";
            this.comboBoxPCIType.SelectedIndexChanged += new System.EventHandler(this.comboBoxPCIType_SelectedIndexChanged);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // PCISelection
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.buttonOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PCISelection";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PCISelection_HelpRequested);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label labelPCIType;
        private System.Windows.Forms.ComboBox comboBoxPCIType;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelHint;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelBytes;
        private System.Windows.Forms.NumericUpDown numericUpDown;
    }
}
