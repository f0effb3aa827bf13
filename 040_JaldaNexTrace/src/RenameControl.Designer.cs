namespace JaldaNex.Trace
{
    internal partial class RenameControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox mNameTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.mNameTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mNameTextBox
            // 
            this.mNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mNameTextBox.Location = new System.Drawing.Point(0, 0);
            this.mNameTextBox.Name = "mNameTextBox";
            this.mNameTextBox.Size = new System.Drawing.Size(147, 20);
            this.mNameTextBox.TabIndex = 0;
            // 
            // RenameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mNameTextBox);
            this.Name = "RenameControl";
            this.Size = new System.Drawing.Size(147, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
