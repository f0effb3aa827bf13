namespace JaldaNex.Graphic.ConfigurationDialog
{
    partial class XAxisModePage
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
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XAxisModePage));
            this.mTitledGroupXAxisMode = new Vector.Common.Forms.TitledGroup();
            this.mRbTimeAxisDisplay = new System.Windows.Forms.RadioButton();
            this.mRbXYAxisDisplay = new System.Windows.Forms.RadioButton();
            this.mLblXSignalSelection = new System.Windows.Forms.Label();
            this.mCboXSignal = new System.Windows.Forms.ComboBox();
            this.mTitledGroupXYDisplayOptions = new Vector.Common.Forms.TitledGroup();
            this.mRbShowAllValues = new System.Windows.Forms.RadioButton();
            this.mRbDeleteEveryXSeconds = new System.Windows.Forms.RadioButton();
            this.mNudDeleteEveryXSeconds = new System.Windows.Forms.NumericUpDown();
            this.mLblSeconds1 = new System.Windows.Forms.Label();
            this.mRbShowLastXSeconds = new System.Windows.Forms.RadioButton();
            this.mNudShowLastXSeconds = new System.Windows.Forms.NumericUpDown();
            this.mLblSeconds2 = new System.Windows.Forms.Label();
            this.mLblHint = new System.Windows.Forms.Label();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mTitledGroupXAxisMode.SuspendLayout();
            this.mTitledGroupXYDisplayOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNudDeleteEveryXSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNudShowLastXSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mTitledGroupXAxisMode
            // 
            this.mTitledGroupXAxisMode.AllowDrop = true;
            this.mTitledGroupXAxisMode.AutoSizeGroup = true;
            this.mTitledGroupXAxisMode.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupXAxisMode.Controls.Add(this.mRbTimeAxisDisplay);
            this.mTitledGroupXAxisMode.Controls.Add(this.mRbXYAxisDisplay);
            this.mTitledGroupXAxisMode.Controls.Add(this.mLblXSignalSelection);
            this.mTitledGroupXAxisMode.Controls.Add(this.mCboXSignal);
            resources.ApplyResources(this.mTitledGroupXAxisMode, "mTitledGroupXAxisMode");
            this.mTitledGroupXAxisMode.Image = null;
            this.mTitledGroupXAxisMode.Name = "mTitledGroupXAxisMode";
            // 
            // mRbTimeAxisDisplay
            // 
            resources.ApplyResources(this.mRbTimeAxisDisplay, "mRbTimeAxisDisplay");
            this.mRbTimeAxisDisplay.Checked = true;
            this.mRbTimeAxisDisplay.Name = "mRbTimeAxisDisplay";
            this.mRbTimeAxisDisplay.TabStop = true;
            this.mRbTimeAxisDisplay.UseVisualStyleBackColor = true;
            this.mRbTimeAxisDisplay.CheckedChanged += new System.EventHandler(this.mRbTimeAxisDisplay_CheckedChanged);
            // 
            // mRbXYAxisDisplay
            // 
            resources.ApplyResources(this.mRbXYAxisDisplay, "mRbXYAxisDisplay");
            this.mRbXYAxisDisplay.Name = "mRbXYAxisDisplay";
            this.mRbXYAxisDisplay.UseVisualStyleBackColor = true;
            this.mRbXYAxisDisplay.CheckedChanged += new System.EventHandler(this.mRbXYAxisDisplay_CheckedChanged);
            // 
            // mLblXSignalSelection
            // 
            resources.ApplyResources(this.mLblXSignalSelection, "mLblXSignalSelection");
            this.mLblXSignalSelection.Name = "mLblXSignalSelection";
            // 
            // mCboXSignal
            // 
            resources.ApplyResources(this.mCboXSignal, "mCboXSignal");
            this.mCboXSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCboXSignal.FormattingEnabled = true;
            this.mCboXSignal.Name = "mCboXSignal";
            // 
            // mTitledGroupXYDisplayOptions
            // 
            this.mTitledGroupXYDisplayOptions.AllowDrop = true;
            this.mTitledGroupXYDisplayOptions.AutoSizeGroup = true;
            this.mTitledGroupXYDisplayOptions.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupXYDisplayOptions.Controls.Add(this.mRbShowAllValues);
            this.mTitledGroupXYDisplayOptions.Controls.Add(this.mRbDeleteEveryXSeconds);
            this.mTitledGroupXYDisplayOptions.Controls.Add(this.mNudDeleteEveryXSeconds);
            this.mTitledGroupXYDisplayOptions.Controls.Add(this.mLblSeconds1);
            this.mTitledGroupXYDisplayOptions.Controls.Add(this.mRbShowLastXSeconds);
            this.mTitledGroupXYDisplayOptions.Controls.Add(this.mNudShowLastXSeconds);
            this.mTitledGroupXYDisplayOptions.Controls.Add(this.mLblSeconds2);
            this.mTitledGroupXYDisplayOptions.Controls.Add(this.mLblHint);
            resources.ApplyResources(this.mTitledGroupXYDisplayOptions, "mTitledGroupXYDisplayOptions");
            this.mTitledGroupXYDisplayOptions.Image = null;
            this.mTitledGroupXYDisplayOptions.Name = "mTitledGroupXYDisplayOptions";
            // 
            // mRbShowAllValues
            // 
            resources.ApplyResources(this.mRbShowAllValues, "mRbShowAllValues");
            this.mRbShowAllValues.Name = "mRbShowAllValues";
            this.mRbShowAllValues.UseVisualStyleBackColor = true;
            this.mRbShowAllValues.CheckedChanged += new System.EventHandler(this.mRbShowAllValues_CheckedChanged);
            // 
            // mRbDeleteEveryXSeconds
            // 
            resources.ApplyResources(this.mRbDeleteEveryXSeconds, "mRbDeleteEveryXSeconds");
            this.mRbDeleteEveryXSeconds.Checked = true;
            this.mRbDeleteEveryXSeconds.Name = "mRbDeleteEveryXSeconds";
            this.mRbDeleteEveryXSeconds.TabStop = true;
            this.mRbDeleteEveryXSeconds.UseVisualStyleBackColor = true;
            this.mRbDeleteEveryXSeconds.CheckedChanged += new System.EventHandler(this.mRbDeleteEveryXSeconds_CheckedChanged);
            // 
            // mNudDeleteEveryXSeconds
            // 
            resources.ApplyResources(this.mNudDeleteEveryXSeconds, "mNudDeleteEveryXSeconds");
            this.mNudDeleteEveryXSeconds.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.mNudDeleteEveryXSeconds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNudDeleteEveryXSeconds.Name = "mNudDeleteEveryXSeconds";
            this.mNudDeleteEveryXSeconds.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // mLblSeconds1
            // 
            resources.ApplyResources(this.mLblSeconds1, "mLblSeconds1");
            this.mLblSeconds1.Name = "mLblSeconds1";
            // 
            // mRbShowLastXSeconds
            // 
            resources.ApplyResources(this.mRbShowLastXSeconds, "mRbShowLastXSeconds");
            this.mRbShowLastXSeconds.Name = "mRbShowLastXSeconds";
            this.mRbShowLastXSeconds.UseVisualStyleBackColor = true;
            this.mRbShowLastXSeconds.CheckedChanged += new System.EventHandler(this.mRbShowLastXSeconds_CheckedChanged);
            // 
            // mNudShowLastXSeconds
            // 
            resources.ApplyResources(this.mNudShowLastXSeconds, "mNudShowLastXSeconds");
            this.mNudShowLastXSeconds.Name = "mNudShowLastXSeconds";
            // 
            // mLblSeconds2
            // 
            resources.ApplyResources(this.mLblSeconds2, "mLblSeconds2");
            this.mLblSeconds2.Name = "mLblSeconds2";
            // 
            // mLblHint
            // 
            resources.ApplyResources(this.mLblHint, "mLblHint");
            this.mLblHint.Name = "mLblHint";
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider.ContainerControl = this;
            // 
            // XAxisModePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTitledGroupXYDisplayOptions);
            this.Controls.Add(this.mTitledGroupXAxisMode);
            this.Name = "XAxisModePage";
            this.mTitledGroupXAxisMode.ResumeLayout(false);
            this.mTitledGroupXAxisMode.PerformLayout();
            this.mTitledGroupXYDisplayOptions.ResumeLayout(false);
            this.mTitledGroupXYDisplayOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNudDeleteEveryXSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNudShowLastXSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Vector.Common.Forms.TitledGroup mTitledGroupXAxisMode;
        private System.Windows.Forms.RadioButton mRbXYAxisDisplay;
        private System.Windows.Forms.RadioButton mRbTimeAxisDisplay;
        private Vector.Common.Forms.TitledGroup mTitledGroupXYDisplayOptions;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
        private System.Windows.Forms.Label mLblXSignalSelection;
        private System.Windows.Forms.ComboBox mCboXSignal;
        private System.Windows.Forms.RadioButton mRbShowAllValues;
        private System.Windows.Forms.RadioButton mRbDeleteEveryXSeconds;
        private System.Windows.Forms.RadioButton mRbShowLastXSeconds;
        private System.Windows.Forms.Label mLblHint;
        private System.Windows.Forms.Label mLblSeconds2;
        private System.Windows.Forms.Label mLblSeconds1;
        private System.Windows.Forms.NumericUpDown mNudDeleteEveryXSeconds;
        private System.Windows.Forms.NumericUpDown mNudShowLastXSeconds;
    }
}
