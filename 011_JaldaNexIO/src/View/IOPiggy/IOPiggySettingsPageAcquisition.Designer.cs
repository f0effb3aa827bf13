namespace JaldaNex.IO.View.IOPiggy
{
    partial class IOPiggySettingsPageAcquisition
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOPiggySettingsPageAcquisition));
            this.mCmbAnalogEdge = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mAnalogTriggerLevel = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mCycleTime = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.mCmbDigiEdge = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.mGroupAnalogTrigger = new Vector.Common.Forms.TitledGroup();
            this.mGroupDigitalTrigger = new Vector.Common.Forms.TitledGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mChkTrigger7 = new System.Windows.Forms.CheckBox();
            this.mChkTrigger6 = new System.Windows.Forms.CheckBox();
            this.mChkTrigger5 = new System.Windows.Forms.CheckBox();
            this.mChkTrigger4 = new System.Windows.Forms.CheckBox();
            this.mChkTrigger3 = new System.Windows.Forms.CheckBox();
            this.mChkTrigger2 = new System.Windows.Forms.CheckBox();
            this.mChkTrigger1 = new System.Windows.Forms.CheckBox();
            this.mChkTrigger0 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mAnalogTriggerLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCycleTime)).BeginInit();
            this.titledGroup1.SuspendLayout();
            this.mGroupAnalogTrigger.SuspendLayout();
            this.mGroupDigitalTrigger.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mCmbAnalogEdge
            // 
            resources.ApplyResources(this.mCmbAnalogEdge, "mCmbAnalogEdge");
            this.mCmbAnalogEdge.DisplayMember = "Name";
            this.mCmbAnalogEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCmbAnalogEdge.FormattingEnabled = true;
            this.mCmbAnalogEdge.Name = "mCmbAnalogEdge";
            this.mCmbAnalogEdge.ValueMember = "Value";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // mAnalogTriggerLevel
            // 
            resources.ApplyResources(this.mAnalogTriggerLevel, "mAnalogTriggerLevel");
            this.mAnalogTriggerLevel.DecimalPlaces = 1;
            this.mAnalogTriggerLevel.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.mAnalogTriggerLevel.Name = "mAnalogTriggerLevel";
            this.mAnalogTriggerLevel.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // mCycleTime
            // 
            resources.ApplyResources(this.mCycleTime, "mCycleTime");
            this.mCycleTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.mCycleTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mCycleTime.Name = "mCycleTime";
            this.mCycleTime.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mCmbDigiEdge
            // 
            resources.ApplyResources(this.mCmbDigiEdge, "mCmbDigiEdge");
            this.mCmbDigiEdge.DisplayMember = "Name";
            this.mCmbDigiEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCmbDigiEdge.FormattingEnabled = true;
            this.mCmbDigiEdge.Name = "mCmbDigiEdge";
            this.mCmbDigiEdge.ValueMember = "Value";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // titledGroup1
            // 
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.mCycleTime);
            this.titledGroup1.Controls.Add(this.label6);
            this.titledGroup1.Controls.Add(this.label8);
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // mGroupAnalogTrigger
            // 
            resources.ApplyResources(this.mGroupAnalogTrigger, "mGroupAnalogTrigger");
            this.mGroupAnalogTrigger.AutoSizeGroup = true;
            this.mGroupAnalogTrigger.BackColor = System.Drawing.SystemColors.Window;
            this.mGroupAnalogTrigger.Controls.Add(this.mCmbAnalogEdge);
            this.mGroupAnalogTrigger.Controls.Add(this.label7);
            this.mGroupAnalogTrigger.Controls.Add(this.mAnalogTriggerLevel);
            this.mGroupAnalogTrigger.Controls.Add(this.label5);
            this.mGroupAnalogTrigger.Controls.Add(this.label4);
            this.mGroupAnalogTrigger.Image = null;
            this.mGroupAnalogTrigger.Name = "mGroupAnalogTrigger";
            // 
            // mGroupDigitalTrigger
            // 
            resources.ApplyResources(this.mGroupDigitalTrigger, "mGroupDigitalTrigger");
            this.mGroupDigitalTrigger.AutoSizeGroup = true;
            this.mGroupDigitalTrigger.BackColor = System.Drawing.SystemColors.Window;
            this.mGroupDigitalTrigger.Controls.Add(this.tableLayoutPanel1);
            this.mGroupDigitalTrigger.Controls.Add(this.label10);
            this.mGroupDigitalTrigger.Controls.Add(this.mCmbDigiEdge);
            this.mGroupDigitalTrigger.Controls.Add(this.label9);
            this.mGroupDigitalTrigger.Image = null;
            this.mGroupDigitalTrigger.Name = "mGroupDigitalTrigger";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mChkTrigger7, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.mChkTrigger6, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.mChkTrigger5, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mChkTrigger4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mChkTrigger3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.mChkTrigger2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.mChkTrigger1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mChkTrigger0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mChkTrigger7
            // 
            resources.ApplyResources(this.mChkTrigger7, "mChkTrigger7");
            this.mChkTrigger7.Name = "mChkTrigger7";
            this.mChkTrigger7.UseVisualStyleBackColor = true;
            // 
            // mChkTrigger6
            // 
            resources.ApplyResources(this.mChkTrigger6, "mChkTrigger6");
            this.mChkTrigger6.Name = "mChkTrigger6";
            this.mChkTrigger6.UseVisualStyleBackColor = true;
            // 
            // mChkTrigger5
            // 
            resources.ApplyResources(this.mChkTrigger5, "mChkTrigger5");
            this.mChkTrigger5.Name = "mChkTrigger5";
            this.mChkTrigger5.UseVisualStyleBackColor = true;
            // 
            // mChkTrigger4
            // 
            resources.ApplyResources(this.mChkTrigger4, "mChkTrigger4");
            this.mChkTrigger4.Name = "mChkTrigger4";
            this.mChkTrigger4.UseVisualStyleBackColor = true;
            // 
            // mChkTrigger3
            // 
            resources.ApplyResources(this.mChkTrigger3, "mChkTrigger3");
            this.mChkTrigger3.Name = "mChkTrigger3";
            this.mChkTrigger3.UseVisualStyleBackColor = true;
            // 
            // mChkTrigger2
            // 
            resources.ApplyResources(this.mChkTrigger2, "mChkTrigger2");
            this.mChkTrigger2.Name = "mChkTrigger2";
            this.mChkTrigger2.UseVisualStyleBackColor = true;
            // 
            // mChkTrigger1
            // 
            resources.ApplyResources(this.mChkTrigger1, "mChkTrigger1");
            this.mChkTrigger1.Name = "mChkTrigger1";
            this.mChkTrigger1.UseVisualStyleBackColor = true;
            // 
            // mChkTrigger0
            // 
            resources.ApplyResources(this.mChkTrigger0, "mChkTrigger0");
            this.mChkTrigger0.Name = "mChkTrigger0";
            this.mChkTrigger0.UseVisualStyleBackColor = true;
            // 
            // IOPiggySettingsPageAcquisition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mGroupDigitalTrigger);
            this.Controls.Add(this.mGroupAnalogTrigger);
            this.Controls.Add(this.titledGroup1);
            this.Name = "IOPiggySettingsPageAcquisition";
            ((System.ComponentModel.ISupportInitialize)(this.mAnalogTriggerLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCycleTime)).EndInit();
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.mGroupAnalogTrigger.ResumeLayout(false);
            this.mGroupAnalogTrigger.PerformLayout();
            this.mGroupDigitalTrigger.ResumeLayout(false);
            this.mGroupDigitalTrigger.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox mCmbAnalogEdge;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown mAnalogTriggerLevel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown mCycleTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox mCmbDigiEdge;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private Vector.Common.Forms.TitledGroup titledGroup1;
        private Vector.Common.Forms.TitledGroup mGroupAnalogTrigger;
        private Vector.Common.Forms.TitledGroup mGroupDigitalTrigger;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox mChkTrigger7;
        private System.Windows.Forms.CheckBox mChkTrigger6;
        private System.Windows.Forms.CheckBox mChkTrigger5;
        private System.Windows.Forms.CheckBox mChkTrigger4;
        private System.Windows.Forms.CheckBox mChkTrigger3;
        private System.Windows.Forms.CheckBox mChkTrigger2;
        private System.Windows.Forms.CheckBox mChkTrigger1;
        private System.Windows.Forms.CheckBox mChkTrigger0;
    }
}
