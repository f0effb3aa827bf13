namespace JaldaNex.Graphic.ConfigurationDialog
{
    partial class LegendPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendPage));
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.mChkShowDetailsInNameColumn = new System.Windows.Forms.CheckBox();
            this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
            this.mRbShowColumnsAlways = new System.Windows.Forms.RadioButton();
            this.mRbShowColumnsWhenMeasurementDataIsShown = new System.Windows.Forms.RadioButton();
            this.titledGroup3 = new Vector.Common.Forms.TitledGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.mBtnFont = new System.Windows.Forms.Button();
            this.titledGroup1.SuspendLayout();
            this.titledGroup2.SuspendLayout();
            this.titledGroup3.SuspendLayout();
            this.SuspendLayout();
            // 
            // titledGroup1
            // 
            this.titledGroup1.AllowDrop = true;
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.mChkShowDetailsInNameColumn);
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // mChkShowDetailsInNameColumn
            // 
            resources.ApplyResources(this.mChkShowDetailsInNameColumn, "mChkShowDetailsInNameColumn");
            this.mChkShowDetailsInNameColumn.Name = "mChkShowDetailsInNameColumn";
            this.mChkShowDetailsInNameColumn.UseVisualStyleBackColor = true;
            // 
            // titledGroup2
            // 
            this.titledGroup2.AllowDrop = true;
            this.titledGroup2.AutoSizeGroup = true;
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.mRbShowColumnsAlways);
            this.titledGroup2.Controls.Add(this.mRbShowColumnsWhenMeasurementDataIsShown);
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // mRbShowColumnsAlways
            // 
            resources.ApplyResources(this.mRbShowColumnsAlways, "mRbShowColumnsAlways");
            this.mRbShowColumnsAlways.Name = "mRbShowColumnsAlways";
            this.mRbShowColumnsAlways.TabStop = true;
            this.mRbShowColumnsAlways.UseVisualStyleBackColor = true;
            // 
            // mRbShowColumnsWhenMeasurementDataIsShown
            // 
            resources.ApplyResources(this.mRbShowColumnsWhenMeasurementDataIsShown, "mRbShowColumnsWhenMeasurementDataIsShown");
            this.mRbShowColumnsWhenMeasurementDataIsShown.Name = "mRbShowColumnsWhenMeasurementDataIsShown";
            this.mRbShowColumnsWhenMeasurementDataIsShown.TabStop = true;
            this.mRbShowColumnsWhenMeasurementDataIsShown.UseVisualStyleBackColor = true;
            // 
            // titledGroup3
            // 
            this.titledGroup3.AllowDrop = true;
            this.titledGroup3.AutoSizeGroup = true;
            this.titledGroup3.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup3.Controls.Add(this.label1);
            this.titledGroup3.Controls.Add(this.mBtnFont);
            resources.ApplyResources(this.titledGroup3, "titledGroup3");
            this.titledGroup3.Image = null;
            this.titledGroup3.Name = "titledGroup3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mBtnFont
            // 
            resources.ApplyResources(this.mBtnFont, "mBtnFont");
            this.mBtnFont.Name = "mBtnFont";
            this.mBtnFont.UseVisualStyleBackColor = true;
            this.mBtnFont.Click += new System.EventHandler(this.mBtnFont_Click);
            // 
            // LegendPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.titledGroup3);
            this.Controls.Add(this.titledGroup2);
            this.Controls.Add(this.titledGroup1);
            this.Name = "LegendPage";
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            this.titledGroup3.ResumeLayout(false);
            this.titledGroup3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Vector.Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.CheckBox mChkShowDetailsInNameColumn;
        private Vector.Common.Forms.TitledGroup titledGroup2;
        private System.Windows.Forms.RadioButton mRbShowColumnsAlways;
        private System.Windows.Forms.RadioButton mRbShowColumnsWhenMeasurementDataIsShown;
        private Vector.Common.Forms.TitledGroup titledGroup3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button mBtnFont;
    }
}
