namespace ZenraRo.Debugger.Windows.Find
{
    partial class FindDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFindWhat;
        private System.Windows.Forms.ComboBox comboBoxFindWhat;
        private System.Windows.Forms.CheckBox checkBoxMatchCase;
        private System.Windows.Forms.Button buttonFindNext;
        private System.Windows.Forms.CheckBox checkBoxMatchWholeWord;
        private System.Windows.Forms.CheckBox checkBoxSearchUp;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox mCobLookIn;
        private System.Windows.Forms.Label lbLookIn;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FindDialog ) );
            this.labelFindWhat = new System.Windows.Forms.Label();
            this.comboBoxFindWhat = new System.Windows.Forms.ComboBox();
            this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
            this.buttonFindNext = new System.Windows.Forms.Button();
            this.checkBoxMatchWholeWord = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchUp = new System.Windows.Forms.CheckBox();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mCobLookIn = new System.Windows.Forms.ComboBox();
            this.lbLookIn = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFindWhat
            // 
            resources.ApplyResources( this.labelFindWhat, "labelFindWhat" );
            this.labelFindWhat.Name = "labelFindWhat";
            // 
            // comboBoxFindWhat
            // 
            resources.ApplyResources( this.comboBoxFindWhat, "comboBoxFindWhat" );
            this.comboBoxFindWhat.FormattingEnabled = true;
            this.comboBoxFindWhat.Name = "comboBoxFindWhat";
            this.comboBoxFindWhat.TextChanged += new System.EventHandler( this.comboBoxFindWhat_TextChanged );
            // 
            // checkBoxMatchCase
            // 
            resources.ApplyResources( this.checkBoxMatchCase, "checkBoxMatchCase" );
            this.checkBoxMatchCase.Name = "checkBoxMatchCase";
            this.checkBoxMatchCase.UseVisualStyleBackColor = true;
            this.checkBoxMatchCase.CheckedChanged += new System.EventHandler( this.checkBoxMatchCase_CheckedChanged );
            // 
            // buttonFindNext
            // 
            resources.ApplyResources( this.buttonFindNext, "buttonFindNext" );
            this.buttonFindNext.Name = "buttonFindNext";
            this.buttonFindNext.UseVisualStyleBackColor = true;
            this.buttonFindNext.Click += new System.EventHandler( this.buttonFindWhat_Click );
            // 
            // checkBoxMatchWholeWord
            // 
            resources.ApplyResources( this.checkBoxMatchWholeWord, "checkBoxMatchWholeWord" );
            this.checkBoxMatchWholeWord.Name = "checkBoxMatchWholeWord";
            this.checkBoxMatchWholeWord.UseVisualStyleBackColor = true;
            this.checkBoxMatchWholeWord.CheckedChanged += new System.EventHandler( this.checkBoxMatchWholeWord_CheckedChanged );
            // 
            // checkBoxSearchUp
            // 
            resources.ApplyResources( this.checkBoxSearchUp, "checkBoxSearchUp" );
            this.checkBoxSearchUp.Name = "checkBoxSearchUp";
            this.checkBoxSearchUp.UseVisualStyleBackColor = true;
            this.checkBoxSearchUp.CheckedChanged += new System.EventHandler( this.checkBoxSearchUp_CheckedChanged );
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            resources.ApplyResources( this.comboBoxMode, "comboBoxMode" );
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler( this.comboBoxMode_SelectedIndexChanged );
            // 
            // labelMode
            // 
            resources.ApplyResources( this.labelMode, "labelMode" );
            this.labelMode.Name = "labelMode";
            // 
            // panel1
            // 
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add( this.mCobLookIn );
            this.panel1.Controls.Add( this.lbLookIn );
            this.panel1.Controls.Add( this.labelFindWhat );
            this.panel1.Controls.Add( this.comboBoxFindWhat );
            this.panel1.Controls.Add( this.checkBoxSearchUp );
            this.panel1.Controls.Add( this.checkBoxMatchWholeWord );
            this.panel1.Controls.Add( this.checkBoxMatchCase );
            this.panel1.Controls.Add( this.comboBoxMode );
            this.panel1.Controls.Add( this.labelMode );
            this.panel1.Name = "panel1";
            // 
            // mCobLookIn
            // 
            resources.ApplyResources( this.mCobLookIn, "mCobLookIn" );
            this.mCobLookIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCobLookIn.FormattingEnabled = true;
            this.mCobLookIn.Name = "mCobLookIn";
            // 
            // lbLookIn
            // 
            resources.ApplyResources( this.lbLookIn, "lbLookIn" );
            this.lbLookIn.Name = "lbLookIn";
            // 
            // FindDialog
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.buttonFindNext );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FindDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.FindDialog_FormClosed );
            this.Load += new System.EventHandler( this.FindDialog_Load );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.FindDialog_KeyDown );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            this.ResumeLayout( false );
        }
        #endregion
    }
}
