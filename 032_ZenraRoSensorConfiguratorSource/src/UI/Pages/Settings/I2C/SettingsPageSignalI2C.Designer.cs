namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C
{
    partial class SettingsPageSignalI2C
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageSignalI2C));
            this.mTitledGroupTop = new Vector.Common.Forms.TitledGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mChkConst = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mNumInitValue = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.mCbxBitOrder = new System.Windows.Forms.ComboBox();
            this.mChkSigned = new System.Windows.Forms.CheckBox();
            this.mLblBits2 = new System.Windows.Forms.Label();
            this.mLblBits1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mNumLayoutLength = new System.Windows.Forms.NumericUpDown();
            this.mNumLayoutOffset = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblFactor = new System.Windows.Forms.Label();
            this.mNumFactor = new System.Windows.Forms.NumericUpDown();
            this.mTxtUnit = new System.Windows.Forms.TextBox();
            this.mNumOffset = new System.Windows.Forms.NumericUpDown();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblOffset = new System.Windows.Forms.Label();
            this.mGroupPreview = new System.Windows.Forms.GroupBox();
            this.mVectorCanvas = new ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.VectorCanvas();
            this.mTitledGroupTop.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutOffset)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumOffset)).BeginInit();
            this.mGroupPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroupTop
            // 
            this.mTitledGroupTop.AutoSizeGroup = true;
            this.mTitledGroupTop.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupTop.Controls.Add(this.tableLayoutPanel1);
            this.mTitledGroupTop.Controls.Add(this.mGroupPreview);
            resources.ApplyResources(this.mTitledGroupTop, "mTitledGroupTop");
            this.mTitledGroupTop.Image = null;
            this.mTitledGroupTop.Name = "mTitledGroupTop";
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
            this.groupBox1.Controls.Add(this.mChkConst);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.mNumInitValue);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.mCbxBitOrder);
            this.groupBox1.Controls.Add(this.mChkSigned);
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
            // mChkConst
            // 
            resources.ApplyResources(this.mChkConst, "mChkConst");
            this.mChkConst.Name = "mChkConst";
            this.mChkConst.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // mNumInitValue
            // 
            resources.ApplyResources(this.mNumInitValue, "mNumInitValue");
            this.mNumInitValue.DecimalPlaces = 3;
            this.mNumInitValue.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.mNumInitValue.Name = "mNumInitValue";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mCbxBitOrder
            // 
            resources.ApplyResources(this.mCbxBitOrder, "mCbxBitOrder");
            this.mCbxBitOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxBitOrder.FormattingEnabled = true;
            this.mCbxBitOrder.Name = "mCbxBitOrder";
            // 
            // mChkSigned
            // 
            resources.ApplyResources(this.mChkSigned, "mChkSigned");
            this.mChkSigned.Name = "mChkSigned";
            this.mChkSigned.UseVisualStyleBackColor = true;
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
            63,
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
            this.groupBox2.Controls.Add(this.lblFactor);
            this.groupBox2.Controls.Add(this.mNumFactor);
            this.groupBox2.Controls.Add(this.mTxtUnit);
            this.groupBox2.Controls.Add(this.mNumOffset);
            this.groupBox2.Controls.Add(this.lblUnit);
            this.groupBox2.Controls.Add(this.lblOffset);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblFactor
            // 
            resources.ApplyResources(this.lblFactor, "lblFactor");
            this.lblFactor.Name = "lblFactor";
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
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // lblOffset
            // 
            resources.ApplyResources(this.lblOffset, "lblOffset");
            this.lblOffset.Name = "lblOffset";
            // 
            // mGroupPreview
            // 
            resources.ApplyResources(this.mGroupPreview, "mGroupPreview");
            this.mGroupPreview.Controls.Add(this.mVectorCanvas);
            this.mGroupPreview.Name = "mGroupPreview";
            this.mGroupPreview.TabStop = false;
            // 
            // mVectorCanvas
            // 
            resources.ApplyResources(this.mVectorCanvas, "mVectorCanvas");
            this.mVectorCanvas.CanvasBorder = 0F;
            this.mVectorCanvas.CanvasHeight = 140F;
            this.mVectorCanvas.CanvasWidth = 1200F;
            this.mVectorCanvas.DrawingDataSource = null;
            this.mVectorCanvas.IgnoreResizeEvents = true;
            this.mVectorCanvas.Name = "mVectorCanvas";
            this.mVectorCanvas.SizeChanged += new System.EventHandler(this.OnMVectorCanvasSizeChanged);
            // 
            // SettingsPageSignalI2C
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupTop);
            this.Name = "SettingsPageSignalI2C";
            this.mTitledGroupTop.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLayoutOffset)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumOffset)).EndInit();
            this.mGroupPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Vector.Common.Forms.TitledGroup mTitledGroupTop;
        private System.Windows.Forms.GroupBox mGroupPreview;
        private ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.VectorCanvas mVectorCanvas;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox mCbxBitOrder;
        private System.Windows.Forms.CheckBox mChkSigned;
        private System.Windows.Forms.Label mLblBits2;
        private System.Windows.Forms.Label mLblBits1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown mNumLayoutLength;
        private System.Windows.Forms.NumericUpDown mNumLayoutOffset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblFactor;
        private System.Windows.Forms.NumericUpDown mNumFactor;
        private System.Windows.Forms.TextBox mTxtUnit;
        private System.Windows.Forms.NumericUpDown mNumOffset;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.CheckBox mChkConst;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown mNumInitValue;
    }
}
