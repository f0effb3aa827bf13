namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    partial class ConfigPageGeneral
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
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigPageGeneral));
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numTimeSchematics = new System.Windows.Forms.NumericUpDown();
            this.btnClear = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.titledGroup3 = new Vector.Common.Forms.TitledGroup();
            this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
            this.chxAutoExpand = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numTimeSidebar = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.titledGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeSchematics)).BeginInit();
            this.titledGroup3.SuspendLayout();
            this.titledGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeSidebar)).BeginInit();
            this.SuspendLayout();
            // 
            // titledGroup1
            // 
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.AllowDrop = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.label3);
            this.titledGroup1.Controls.Add(this.label1);
            this.titledGroup1.Controls.Add(this.numTimeSchematics);
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numTimeSchematics
            // 
            resources.ApplyResources(this.numTimeSchematics, "numTimeSchematics");
            this.numTimeSchematics.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numTimeSchematics.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numTimeSchematics.Name = "numTimeSchematics";
            this.numTimeSchematics.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // titledGroup3
            // 
            resources.ApplyResources(this.titledGroup3, "titledGroup3");
            this.titledGroup3.AllowDrop = true;
            this.titledGroup3.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup3.Controls.Add(this.label5);
            this.titledGroup3.Controls.Add(this.btnClear);
            this.titledGroup3.Image = null;
            this.titledGroup3.Name = "titledGroup3";
            // 
            // titledGroup2
            // 
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.AllowDrop = true;
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.chxAutoExpand);
            this.titledGroup2.Controls.Add(this.label4);
            this.titledGroup2.Controls.Add(this.numTimeSidebar);
            this.titledGroup2.Controls.Add(this.label2);
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // chxAutoExpand
            // 
            resources.ApplyResources(this.chxAutoExpand, "chxAutoExpand");
            this.chxAutoExpand.Name = "chxAutoExpand";
            this.chxAutoExpand.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numTimeSidebar
            // 
            resources.ApplyResources(this.numTimeSidebar, "numTimeSidebar");
            this.numTimeSidebar.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numTimeSidebar.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numTimeSidebar.Name = "numTimeSidebar";
            this.numTimeSidebar.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.titledGroup3);
            this.Controls.Add(this.titledGroup2);
            this.Controls.Add(this.titledGroup1);
            this.Name = "ConfigPageGeneral";
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeSchematics)).EndInit();
            this.titledGroup3.ResumeLayout(false);
            this.titledGroup3.PerformLayout();
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeSidebar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Vector.Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numTimeSchematics;
        private Vector.Common.Forms.TitledGroup titledGroup2;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label5;
        private Vector.Common.Forms.TitledGroup titledGroup3;
        private System.Windows.Forms.CheckBox chxAutoExpand;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numTimeSidebar;
        private System.Windows.Forms.Label label2;
    }
}
