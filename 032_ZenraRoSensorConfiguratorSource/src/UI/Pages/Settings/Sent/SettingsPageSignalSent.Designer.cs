namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Sent
{
    partial class SettingsPageSignalSent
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageSignalSent));
            this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mCbxNibbleOrder = new System.Windows.Forms.ComboBox();
            this.mCbxDataRegion = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.mChkSigned = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.mNumMessageId = new ZenraRo.SensorConfigurator.Source.UI.UserControls.OverlayNumericUpDown();
            this.mLblBits2 = new System.Windows.Forms.Label();
            this.mLblBits1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mNumLayoutLength = new System.Windows.Forms.NumericUpDown();
            this.mNumLayoutOffset = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mNumFactor = new System.Windows.Forms.NumericUpDown();
            this.mTxtUnit = new System.Windows.Forms.TextBox();
            this.mNumOffset = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mTitledGroupSimulationSettings1 = new Vector.Common.Forms.TitledGroup();
            this.mNumInitValue = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.mTitledGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumMessageId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutOffset)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumOffset)).BeginInit();
            this.mTitledGroupSimulationSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitValue)).BeginInit();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.mCbxNibbleOrder);
            this.groupBox1.Controls.Add(this.mCbxDataRegion);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.mChkSigned);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.mNumMessageId);
            this.groupBox1.Controls.Add(this.mLblBits2);
            this.groupBox1.Controls.Add(this.mLblBits1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.mNumLayoutLength);
            this.groupBox1.Controls.Add(this.mNumLayoutOffset);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mCbxNibbleOrder
            // 
            resources.ApplyResources(this.mCbxNibbleOrder, "mCbxNibbleOrder");
            this.mCbxNibbleOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxNibbleOrder.FormattingEnabled = true;
            this.mCbxNibbleOrder.Name = "mCbxNibbleOrder";
            // 
            // mCbxDataRegion
            // 
            resources.ApplyResources(this.mCbxDataRegion, "mCbxDataRegion");
            this.mCbxDataRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxDataRegion.FormattingEnabled = true;
            this.mCbxDataRegion.Name = "mCbxDataRegion";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // mChkSigned
            // 
            resources.ApplyResources(this.mChkSigned, "mChkSigned");
            this.mChkSigned.Name = "mChkSigned";
            this.mChkSigned.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // mNumMessageId
            // 
            resources.ApplyResources(this.mNumMessageId, "mNumMessageId");
            this.mNumMessageId.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.mNumMessageId.Name = "mNumMessageId";
            this.mNumMessageId.OverlayText = null;
            // 
            // mLblBits2
            // 
            resources.ApplyResources(this.mLblBits2, "mLblBits2");
            this.mLblBits2.Name = "mLblBits2";
            // 
            // mLblBits1
            // 
            resources.ApplyResources(this.mLblBits1, "mLblBits1");
            this.mLblBits1.Name = "mLblBits1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mNumLayoutLength
            // 
            resources.ApplyResources(this.mNumLayoutLength, "mNumLayoutLength");
            this.mNumLayoutLength.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.mNumLayoutLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumLayoutLength.Name = "mNumLayoutLength";
            this.mNumLayoutLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // mNumLayoutOffset
            // 
            resources.ApplyResources(this.mNumLayoutOffset, "mNumLayoutOffset");
            this.mNumLayoutOffset.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.mNumLayoutOffset.Name = "mNumLayoutOffset";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.mNumFactor);
            this.groupBox2.Controls.Add(this.mTxtUnit);
            this.groupBox2.Controls.Add(this.mNumOffset);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mNumFactor
            // 
            resources.ApplyResources(this.mNumFactor, "mNumFactor");
            this.mNumFactor.DecimalPlaces = 8;
            this.mNumFactor.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mNumFactor.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.mNumFactor.Name = "mNumFactor";
            // 
            // mTxtUnit
            // 
            resources.ApplyResources(this.mTxtUnit, "mTxtUnit");
            this.mTxtUnit.Name = "mTxtUnit";
            // 
            // mNumOffset
            // 
            resources.ApplyResources(this.mNumOffset, "mNumOffset");
            this.mNumOffset.DecimalPlaces = 8;
            this.mNumOffset.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mNumOffset.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.mNumOffset.Name = "mNumOffset";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // mTitledGroupSimulationSettings1
            // 
            this.mTitledGroupSimulationSettings1.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings1.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupSimulationSettings1.Controls.Add(this.mNumInitValue);
            this.mTitledGroupSimulationSettings1.Controls.Add(this.label8);
            resources.ApplyResources(this.mTitledGroupSimulationSettings1, "mTitledGroupSimulationSettings1");
            this.mTitledGroupSimulationSettings1.Image = ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
            this.mTitledGroupSimulationSettings1.Name = "mTitledGroupSimulationSettings1";
            // 
            // mNumInitValue
            // 
            this.mNumInitValue.DecimalPlaces = 3;
            resources.ApplyResources(this.mNumInitValue, "mNumInitValue");
            this.mNumInitValue.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mNumInitValue.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.mNumInitValue.Name = "mNumInitValue";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // SettingsPageSignalSent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupSimulationSettings1);
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageSignalSent";
            this.mTitledGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumMessageId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutOffset)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumOffset)).EndInit();
            this.mTitledGroupSimulationSettings1.ResumeLayout(false);
            this.mTitledGroupSimulationSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitValue)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Vector.Common.Forms.TitledGroup mTitledGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label mLblBits2;
        private System.Windows.Forms.Label mLblBits1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown mNumLayoutLength;
        private System.Windows.Forms.NumericUpDown mNumLayoutOffset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown mNumFactor;
        private System.Windows.Forms.TextBox mTxtUnit;
        private System.Windows.Forms.NumericUpDown mNumOffset;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.OverlayNumericUpDown mNumMessageId;
        private System.Windows.Forms.CheckBox mChkSigned;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox mCbxDataRegion;
        private Vector.Common.Forms.TitledGroup mTitledGroupSimulationSettings1;
        private System.Windows.Forms.NumericUpDown mNumInitValue;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox mCbxNibbleOrder;
    }
}
