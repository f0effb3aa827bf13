#pragma warning disable 1591
namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5
{
    partial class SettingsPageTimeSlotPsi5
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Vector.Common.Forms.TitledGroup mTitledGroupGeneral;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown mNumSlotLength;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown mNumStartTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown mNumBitsStatus;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown mNumBitsB;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown mNumBitsA;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private Vector.Common.Forms.TitledGroup mTitledGroupSimulationSettings1;
        private System.Windows.Forms.Label label15;
        private UI.UserControls.ConstrainedNumericUpDown mNumMessagingBits;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown mNumFrameControlBits;
        private System.Windows.Forms.Label label17;
        private UI.UserControls.BetterComboBox mCbxErrorDetection;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label29;
        private UI.UserControls.BetterComboBox mCbxInitMode;
        private System.Windows.Forms.Button mBtnEditInitData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown mNumFrameStartUs;
        private System.Windows.Forms.Button mBtnEditStatusValues;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.VectorCanvas mVectorCanvas;
        private System.Windows.Forms.NumericUpDown mNumReadyCount;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private UI.UserControls.BetterComboBox mCbxFillBits;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageTimeSlotPsi5));
            this.mTitledGroupGeneral = new Vector.Common.Forms.TitledGroup();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mVectorCanvas = new ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.VectorCanvas();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.mCbxInitMode = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mNumStartTime = new System.Windows.Forms.NumericUpDown();
            this.mNumFrameStartUs = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.mBtnEditStatusValues = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.mNumSlotLength = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.mNumBitsA = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.mCbxErrorDetection = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.mNumBitsB = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.mNumBitsStatus = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.mNumFrameControlBits = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.mNumMessagingBits = new ZenraRo.SensorConfigurator.Source.UI.UserControls.ConstrainedNumericUpDown();
            this.mTitledGroupSimulationSettings1 = new Vector.Common.Forms.TitledGroup();
            this.label13 = new System.Windows.Forms.Label();
            this.mCbxFillBits = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.mNumReadyCount = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mBtnEditInitData = new System.Windows.Forms.Button();
            this.mTitledGroupGeneral.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFrameStartUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumSlotLength)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumBitsA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumBitsB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumBitsStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFrameControlBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumMessagingBits)).BeginInit();
            this.mTitledGroupSimulationSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumReadyCount)).BeginInit();
            this.SuspendLayout();
            // 
            // mTitledGroupGeneral
            // 
            resources.ApplyResources(this.mTitledGroupGeneral, "mTitledGroupGeneral");
            this.mTitledGroupGeneral.AutoSizeGroup = true;
            this.mTitledGroupGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupGeneral.Controls.Add(this.groupBox3);
            this.mTitledGroupGeneral.Controls.Add(this.tableLayoutPanel1);
            this.mTitledGroupGeneral.Image = null;
            this.mTitledGroupGeneral.Name = "mTitledGroupGeneral";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.mVectorCanvas);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // mVectorCanvas
            // 
            resources.ApplyResources(this.mVectorCanvas, "mVectorCanvas");
            this.mVectorCanvas.BackColor = System.Drawing.SystemColors.Window;
            this.mVectorCanvas.CanvasBorder = 0F;
            this.mVectorCanvas.CanvasHeight = 70F;
            this.mVectorCanvas.CanvasWidth = 600F;
            this.mVectorCanvas.DrawingDataSource = null;
            this.mVectorCanvas.Name = "mVectorCanvas";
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
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.mCbxInitMode);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.mNumStartTime);
            this.groupBox1.Controls.Add(this.mNumFrameStartUs);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.mBtnEditStatusValues);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.mNumSlotLength);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // mCbxInitMode
            // 
            resources.ApplyResources(this.mCbxInitMode, "mCbxInitMode");
            this.mCbxInitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxInitMode.FormattingEnabled = true;
            this.mCbxInitMode.MaximumValue = 0L;
            this.mCbxInitMode.MinimumValue = 0L;
            this.mCbxInitMode.Name = "mCbxInitMode";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mNumStartTime
            // 
            resources.ApplyResources(this.mNumStartTime, "mNumStartTime");
            this.mNumStartTime.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.mNumStartTime.Name = "mNumStartTime";
            // 
            // mNumFrameStartUs
            // 
            resources.ApplyResources(this.mNumFrameStartUs, "mNumFrameStartUs");
            this.mNumFrameStartUs.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.mNumFrameStartUs.Name = "mNumFrameStartUs";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mBtnEditStatusValues
            // 
            resources.ApplyResources(this.mBtnEditStatusValues, "mBtnEditStatusValues");
            this.mBtnEditStatusValues.Name = "mBtnEditStatusValues";
            this.mBtnEditStatusValues.UseVisualStyleBackColor = true;
            this.mBtnEditStatusValues.Click += new System.EventHandler(this.OnBtnEditStatusValuesClick);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // mNumSlotLength
            // 
            resources.ApplyResources(this.mNumSlotLength, "mNumSlotLength");
            this.mNumSlotLength.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.mNumSlotLength.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.mNumSlotLength.Name = "mNumSlotLength";
            this.mNumSlotLength.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.mNumBitsA);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.mCbxErrorDetection);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.mNumBitsB);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.mNumBitsStatus);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.mNumFrameControlBits);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.mNumMessagingBits);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // mNumBitsA
            // 
            resources.ApplyResources(this.mNumBitsA, "mNumBitsA");
            this.mNumBitsA.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.mNumBitsA.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.mNumBitsA.Name = "mNumBitsA";
            this.mNumBitsA.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // mCbxErrorDetection
            // 
            resources.ApplyResources(this.mCbxErrorDetection, "mCbxErrorDetection");
            this.mCbxErrorDetection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxErrorDetection.FormattingEnabled = true;
            this.mCbxErrorDetection.MaximumValue = 0L;
            this.mCbxErrorDetection.MinimumValue = 0L;
            this.mCbxErrorDetection.Name = "mCbxErrorDetection";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // mNumBitsB
            // 
            resources.ApplyResources(this.mNumBitsB, "mNumBitsB");
            this.mNumBitsB.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.mNumBitsB.Name = "mNumBitsB";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // mNumBitsStatus
            // 
            resources.ApplyResources(this.mNumBitsStatus, "mNumBitsStatus");
            this.mNumBitsStatus.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.mNumBitsStatus.Name = "mNumBitsStatus";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // mNumFrameControlBits
            // 
            resources.ApplyResources(this.mNumFrameControlBits, "mNumFrameControlBits");
            this.mNumFrameControlBits.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.mNumFrameControlBits.Name = "mNumFrameControlBits";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // mNumMessagingBits
            // 
            resources.ApplyResources(this.mNumMessagingBits, "mNumMessagingBits");
            this.mNumMessagingBits.AllowedValues = ((System.Collections.Generic.List<int>)(resources.GetObject("mNumMessagingBits.AllowedValues")));
            this.mNumMessagingBits.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.mNumMessagingBits.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.mNumMessagingBits.Name = "mNumMessagingBits";
            // 
            // mTitledGroupSimulationSettings1
            // 
            resources.ApplyResources(this.mTitledGroupSimulationSettings1, "mTitledGroupSimulationSettings1");
            this.mTitledGroupSimulationSettings1.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings1.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupSimulationSettings1.Controls.Add(this.label13);
            this.mTitledGroupSimulationSettings1.Controls.Add(this.mCbxFillBits);
            this.mTitledGroupSimulationSettings1.Controls.Add(this.mNumReadyCount);
            this.mTitledGroupSimulationSettings1.Controls.Add(this.label11);
            this.mTitledGroupSimulationSettings1.Controls.Add(this.label1);
            this.mTitledGroupSimulationSettings1.Controls.Add(this.mBtnEditInitData);
            this.mTitledGroupSimulationSettings1.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
            this.mTitledGroupSimulationSettings1.Name = "mTitledGroupSimulationSettings1";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // mCbxFillBits
            // 
            resources.ApplyResources(this.mCbxFillBits, "mCbxFillBits");
            this.mCbxFillBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxFillBits.FormattingEnabled = true;
            this.mCbxFillBits.MaximumValue = 0L;
            this.mCbxFillBits.MinimumValue = 0L;
            this.mCbxFillBits.Name = "mCbxFillBits";
            // 
            // mNumReadyCount
            // 
            resources.ApplyResources(this.mNumReadyCount, "mNumReadyCount");
            this.mNumReadyCount.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.mNumReadyCount.Name = "mNumReadyCount";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mBtnEditInitData
            // 
            resources.ApplyResources(this.mBtnEditInitData, "mBtnEditInitData");
            this.mBtnEditInitData.Name = "mBtnEditInitData";
            this.mBtnEditInitData.UseVisualStyleBackColor = true;
            this.mBtnEditInitData.Click += new System.EventHandler(this.OnBtnEditInitDataClick);
            // 
            // SettingsPageTimeSlotPsi5
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupSimulationSettings1);
            this.Controls.Add(this.mTitledGroupGeneral);
            this.Name = "SettingsPageTimeSlotPsi5";
            this.mTitledGroupGeneral.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFrameStartUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumSlotLength)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumBitsA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumBitsB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumBitsStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFrameControlBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumMessagingBits)).EndInit();
            this.mTitledGroupSimulationSettings1.ResumeLayout(false);
            this.mTitledGroupSimulationSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumReadyCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore 1591
