namespace JaldaNex.StateMonitor.Controls.Configuration
{
    partial class XAxisConfigurationPage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XAxisConfigurationPage));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mComboBoxTimeUnit = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.mCBSmartLabel = new System.Windows.Forms.CheckBox();
            this.mTextBoxAutoShiftFactor = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mCBShiftGraph = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mRBSmartMode = new System.Windows.Forms.RadioButton();
            this.mRBFixedMode = new System.Windows.Forms.RadioButton();
            this.mErrorProviderShiftFactor = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderShiftFactor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mComboBoxTimeUnit);
            this.groupBox1.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mComboBoxTimeUnit
            // 
            this.mComboBoxTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxTimeUnit.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxTimeUnit, "mComboBoxTimeUnit");
            this.mComboBoxTimeUnit.Name = "mComboBoxTimeUnit";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mCBSmartLabel
            // 
            resources.ApplyResources(this.mCBSmartLabel, "mCBSmartLabel");
            this.mCBSmartLabel.Name = "mCBSmartLabel";
            this.mCBSmartLabel.UseVisualStyleBackColor = true;
            // 
            // mTextBoxAutoShiftFactor
            // 
            resources.ApplyResources(this.mTextBoxAutoShiftFactor, "mTextBoxAutoShiftFactor");
            this.mTextBoxAutoShiftFactor.Name = "mTextBoxAutoShiftFactor";
            this.mTextBoxAutoShiftFactor.Validated += new System.EventHandler(this.mTextBoxAutoShiftFactor_Validated);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.mCBShiftGraph);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.mCBSmartLabel);
            this.groupBox3.Controls.Add(this.mRBSmartMode);
            this.groupBox3.Controls.Add(this.mTextBoxAutoShiftFactor);
            this.groupBox3.Controls.Add(this.mRBFixedMode);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // mCBShiftGraph
            // 
            resources.ApplyResources(this.mCBShiftGraph, "mCBShiftGraph");
            this.mCBShiftGraph.Name = "mCBShiftGraph";
            this.mCBShiftGraph.UseVisualStyleBackColor = true;
            this.mCBShiftGraph.CheckedChanged += new System.EventHandler(this.mCBShiftGraph_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mRBSmartMode
            // 
            resources.ApplyResources(this.mRBSmartMode, "mRBSmartMode");
            this.mRBSmartMode.Name = "mRBSmartMode";
            this.mRBSmartMode.TabStop = true;
            this.mRBSmartMode.UseVisualStyleBackColor = true;
            this.mRBSmartMode.CheckedChanged += new System.EventHandler(this.mRBSmartMode_CheckedChanged);
            // 
            // mRBFixedMode
            // 
            resources.ApplyResources(this.mRBFixedMode, "mRBFixedMode");
            this.mRBFixedMode.Name = "mRBFixedMode";
            this.mRBFixedMode.TabStop = true;
            this.mRBFixedMode.UseVisualStyleBackColor = true;
            this.mRBFixedMode.CheckedChanged += new System.EventHandler(this.mRBFixedMode_CheckedChanged);
            // 
            // mErrorProviderShiftFactor
            // 
            this.mErrorProviderShiftFactor.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderShiftFactor.ContainerControl = this;
            // 
            // XAxisConfigurationPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "XAxisConfigurationPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderShiftFactor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.TextBox mTextBoxAutoShiftFactor;
        internal System.Windows.Forms.CheckBox mCBSmartLabel;
        private System.Windows.Forms.ComboBox mComboBoxTimeUnit;
        private System.Windows.Forms.ErrorProvider mErrorProviderShiftFactor;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton mRBSmartMode;
        private System.Windows.Forms.RadioButton mRBFixedMode;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.CheckBox mCBShiftGraph;
    }
}
