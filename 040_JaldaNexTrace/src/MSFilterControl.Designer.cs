namespace JaldaNex.Trace
{
    partial class MSFilterControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox mFilterPicture;
        private System.Windows.Forms.LinkLabel mFilterNameLinkLabel;
        private System.Windows.Forms.ToolTip mMSToolTip;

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
            this.components = new System.ComponentModel.Container();
            this.mFilterPicture = new System.Windows.Forms.PictureBox();
            this.mFilterNameLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mMSToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mFilterPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // mFilterPicture
            // 
            this.mFilterPicture.Location = new System.Drawing.Point(2, 2);
            this.mFilterPicture.Name = "mFilterPicture";
            this.mFilterPicture.Size = new System.Drawing.Size(16, 16);
            this.mFilterPicture.TabIndex = 0;
            this.mFilterPicture.TabStop = false;
            // 
            // mFilterNameLinkLabel
            // 
            this.mFilterNameLinkLabel.AutoSize = true;
            this.mFilterNameLinkLabel.Location = new System.Drawing.Point(20, 4);
            this.mFilterNameLinkLabel.Name = "mFilterNameLinkLabel";
            this.mFilterNameLinkLabel.Size = new System.Drawing.Size(55, 13);
            this.mFilterNameLinkLabel.TabIndex = 1;
            this.mFilterNameLinkLabel.TabStop = true;
            this.mFilterNameLinkLabel.Text = "linkLabel1";
            this.mFilterNameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mFilterNameLinkLabel_LinkClicked);
            // 
            // MSFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mFilterNameLinkLabel);
            this.Controls.Add(this.mFilterPicture);
            this.DoubleBuffered = true;
            this.Name = "MSFilterControl";
            this.Size = new System.Drawing.Size(172, 24);
            ((System.ComponentModel.ISupportInitialize)(this.mFilterPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
