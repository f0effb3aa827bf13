namespace ZenraRo.Debugger.Windows.Find
{
    partial class SuppressableDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxDoNotShowDialogAgain;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.PictureBox pictureBoxInformation;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SuppressableDialog ) );
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxInformation = new System.Windows.Forms.PictureBox();
            this.labelText = new System.Windows.Forms.Label();
            this.checkBoxDoNotShowDialogAgain = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBoxInformation ) ).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add( this.pictureBoxInformation );
            this.panel1.Controls.Add( this.labelText );
            this.panel1.Controls.Add( this.checkBoxDoNotShowDialogAgain );
            this.panel1.Name = "panel1";
            // 
            // pictureBoxInformation
            // 
            resources.ApplyResources( this.pictureBoxInformation, "pictureBoxInformation" );
            this.pictureBoxInformation.Name = "pictureBoxInformation";
            this.pictureBoxInformation.TabStop = false;
            // 
            // labelText
            // 
            resources.ApplyResources( this.labelText, "labelText" );
            this.labelText.Name = "labelText";
            // 
            // checkBoxDoNotShowDialogAgain
            // 
            resources.ApplyResources( this.checkBoxDoNotShowDialogAgain, "checkBoxDoNotShowDialogAgain" );
            this.checkBoxDoNotShowDialogAgain.Name = "checkBoxDoNotShowDialogAgain";
            this.checkBoxDoNotShowDialogAgain.UseVisualStyleBackColor = true;
            this.checkBoxDoNotShowDialogAgain.CheckedChanged += new System.EventHandler( this.checkBoxDoNotShowDialogAgain_CheckedChanged );
            // 
            // buttonOK
            // 
            resources.ApplyResources( this.buttonOK, "buttonOK" );
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
            // 
            // SuppressableDialog
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.buttonOK );
            this.Controls.Add( this.panel1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SuppressableDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler( this.SuppressableDialog_Load );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBoxInformation ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion
    }
}
