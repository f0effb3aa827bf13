namespace ZenraRo.Debugger.Windows.Find
{
    partial class GotToLineDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxLineNumber;
        private System.Windows.Forms.Label labelLineNumber;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ErrorProvider errorProvider;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( GotToLineDialog ) );
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxLineNumber = new System.Windows.Forms.TextBox();
            this.labelLineNumber = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            this.panel1.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add( this.textBoxLineNumber );
            this.panel1.Controls.Add( this.labelLineNumber );
            this.panel1.Name = "panel1";
            // 
            // textBoxLineNumber
            // 
            this.errorProvider.SetIconAlignment( this.textBoxLineNumber, ( ( System.Windows.Forms.ErrorIconAlignment )( resources.GetObject( "textBoxLineNumber.IconAlignment" ) ) ) );
            resources.ApplyResources( this.textBoxLineNumber, "textBoxLineNumber" );
            this.textBoxLineNumber.Name = "textBoxLineNumber";
            // 
            // labelLineNumber
            // 
            resources.ApplyResources( this.labelLineNumber, "labelLineNumber" );
            this.labelLineNumber.Name = "labelLineNumber";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources( this.buttonCancel, "buttonCancel" );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources( this.buttonOK, "buttonOK" );
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // GotToLineDialog
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add( this.buttonOK );
            this.Controls.Add( this.buttonCancel );
            this.Controls.Add( this.panel1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GotToLineDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler( this.GotToLineDialog_Load );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion
    }
}
