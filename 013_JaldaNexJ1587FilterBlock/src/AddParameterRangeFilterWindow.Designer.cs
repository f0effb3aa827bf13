namespace JaldaNex.J1587.FilterBlock
{
    partial class AddParameterRangeFilterWindow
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddParameterRangeFilterWindow));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mTypeCBox = new System.Windows.Forms.ComboBox();
            this.mTypeLabel = new System.Windows.Forms.Label();
            this.mTextBoxPID1 = new System.Windows.Forms.TextBox();
            this.labelPGN2 = new System.Windows.Forms.Label();
            this.mLabelPGN1 = new System.Windows.Forms.Label();
            this.mTextBoxPID2 = new System.Windows.Forms.TextBox();
            this.mLabelChannel = new System.Windows.Forms.Label();
            this.mComboBoxChannel = new System.Windows.Forms.ComboBox();
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mTypeCBox);
            this.splitContainer1.Panel1.Controls.Add(this.mTypeLabel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mTextBoxPID1);
            this.splitContainer1.Panel2.Controls.Add(this.labelPGN2);
            this.splitContainer1.Panel2.Controls.Add(this.mLabelPGN1);
            this.splitContainer1.Panel2.Controls.Add(this.mTextBoxPID2);
            this.splitContainer1.Panel2.Controls.Add(this.mLabelChannel);
            this.splitContainer1.Panel2.Controls.Add(this.mComboBoxChannel);
            // 
            // mTypeCBox
            // 
            this.mTypeCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTypeCBox.FormattingEnabled = true;
            resources.ApplyResources(this.mTypeCBox, "mTypeCBox");
            this.mTypeCBox.Name = "mTypeCBox";
            this.mTypeCBox.SelectedIndexChanged += new System.EventHandler(this.mTypeCBox_SelectedIndexChanged);
            // 
            // mTypeLabel
            // 
            resources.ApplyResources(this.mTypeLabel, "mTypeLabel");
            this.mTypeLabel.Name = "mTypeLabel";
            // 
            // mTextBoxPID1
            // 
            resources.ApplyResources(this.mTextBoxPID1, "mTextBoxPID1");
            this.mTextBoxPID1.Name = "mTextBoxPID1";
            this.mTextBoxPID1.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingHandler);
            // 
            // labelPGN2
            // 
            resources.ApplyResources(this.labelPGN2, "labelPGN2");
            this.labelPGN2.Name = "labelPGN2";
            // 
            // mLabelPGN1
            // 
            resources.ApplyResources(this.mLabelPGN1, "mLabelPGN1");
            this.mLabelPGN1.Name = "mLabelPGN1";
            //
            // mTextBoxPID2
            // 
            resources.ApplyResources(this.mTextBoxPID2, "mTextBoxPID2");
            this.mTextBoxPID2.Name = "mTextBoxPID2";
            this.mTextBoxPID2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingHandler);
            // 
            // mLabelChannel
            // 
            resources.ApplyResources(this.mLabelChannel, "mLabelChannel");
            this.mLabelChannel.Name = "mLabelChannel";
            // 
            // mComboBoxChannel
            // 
            this.mComboBoxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxChannel.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxChannel, "mComboBoxChannel");
            this.mComboBoxChannel.Name = "mComboBoxChannel";
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
            // 
            // AddParameterRangeFilterWindow
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.MaximizeBox = false;
            this.Name = "AddParameterRangeFilterWindow";
            this.ShowInTaskbar = false;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button mButtonCancel;
        private System.Windows.Forms.Button mButtonOK;
        private System.Windows.Forms.ComboBox mComboBoxChannel;
        private System.Windows.Forms.Label mLabelChannel;
        private System.Windows.Forms.TextBox mTextBoxPID1;
        private System.Windows.Forms.Label mLabelPGN1;
        private System.Windows.Forms.TextBox mTextBoxPID2;
        private System.Windows.Forms.Label labelPGN2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label mTypeLabel;
        private System.Windows.Forms.ComboBox mTypeCBox;
    }
}
