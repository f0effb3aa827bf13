namespace JaldaNex.Graphic.ConfigurationDialog
{
    partial class YAxisAppearancePage
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YAxisAppearancePage));
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.pnlHint = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHint1 = new System.Windows.Forms.Label();
            this.lblHint2 = new System.Windows.Forms.Label();
            this.lbkHint3 = new System.Windows.Forms.Label();
            this.picResetSize = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mRbSeparateViews = new System.Windows.Forms.RadioButton();
            this.mRbAlternatingAxis = new System.Windows.Forms.RadioButton();
            this.mRbAllAxes = new System.Windows.Forms.RadioButton();
            this.mChkShowYAxes = new System.Windows.Forms.CheckBox();
            this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
            this.mRbCaptionAboveDiagram = new System.Windows.Forms.RadioButton();
            this.mRbCaptionAtAxes = new System.Windows.Forms.RadioButton();
            this.mRbNoCaption = new System.Windows.Forms.RadioButton();
            this.titledGroup1.SuspendLayout();
            this.pnlHint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picResetSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.titledGroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // titledGroup1
            // 
            this.titledGroup1.AllowDrop = true;
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.pnlHint);
            this.titledGroup1.Controls.Add(this.pictureBox4);
            this.titledGroup1.Controls.Add(this.pictureBox3);
            this.titledGroup1.Controls.Add(this.pictureBox2);
            this.titledGroup1.Controls.Add(this.pictureBox1);
            this.titledGroup1.Controls.Add(this.mRbSeparateViews);
            this.titledGroup1.Controls.Add(this.mRbAlternatingAxis);
            this.titledGroup1.Controls.Add(this.mRbAllAxes);
            this.titledGroup1.Controls.Add(this.mChkShowYAxes);
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // pnlHint
            // 
            this.pnlHint.Controls.Add(this.label1);
            this.pnlHint.Controls.Add(this.lblHint1);
            this.pnlHint.Controls.Add(this.lblHint2);
            this.pnlHint.Controls.Add(this.lbkHint3);
            this.pnlHint.Controls.Add(this.picResetSize);
            resources.ApplyResources(this.pnlHint, "pnlHint");
            this.pnlHint.Name = "pnlHint";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblHint1
            // 
            resources.ApplyResources(this.lblHint1, "lblHint1");
            this.lblHint1.Name = "lblHint1";
            // 
            // lblHint2
            // 
            resources.ApplyResources(this.lblHint2, "lblHint2");
            this.lblHint2.Name = "lblHint2";
            // 
            // lbkHint3
            // 
            resources.ApplyResources(this.lbkHint3, "lbkHint3");
            this.lbkHint3.Name = "lbkHint3";
            // 
            // picResetSize
            // 
            this.picResetSize.Image = global::JaldaNex.Graphic.Properties.Resources.ResetSeperateView;
            resources.ApplyResources(this.picResetSize, "picResetSize");
            this.picResetSize.Name = "picResetSize";
            this.picResetSize.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::JaldaNex.Graphic.Properties.Resources.YGraphSignal;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::JaldaNex.Graphic.Properties.Resources.YOneSignal;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::JaldaNex.Graphic.Properties.Resources.YAllSignal;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::JaldaNex.Graphic.Properties.Resources.ToggleY;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // mRbSeparateViews
            // 
            resources.ApplyResources(this.mRbSeparateViews, "mRbSeparateViews");
            this.mRbSeparateViews.Name = "mRbSeparateViews";
            this.mRbSeparateViews.TabStop = true;
            this.mRbSeparateViews.UseVisualStyleBackColor = true;
            this.mRbSeparateViews.CheckedChanged += new System.EventHandler(this.mRbSeparateViews_CheckedChanged);
            // 
            // mRbAlternatingAxis
            // 
            resources.ApplyResources(this.mRbAlternatingAxis, "mRbAlternatingAxis");
            this.mRbAlternatingAxis.Name = "mRbAlternatingAxis";
            this.mRbAlternatingAxis.TabStop = true;
            this.mRbAlternatingAxis.UseVisualStyleBackColor = true;
            // 
            // mRbAllAxes
            // 
            resources.ApplyResources(this.mRbAllAxes, "mRbAllAxes");
            this.mRbAllAxes.Name = "mRbAllAxes";
            this.mRbAllAxes.TabStop = true;
            this.mRbAllAxes.UseVisualStyleBackColor = true;
            // 
            // mChkShowYAxes
            // 
            resources.ApplyResources(this.mChkShowYAxes, "mChkShowYAxes");
            this.mChkShowYAxes.Name = "mChkShowYAxes";
            this.mChkShowYAxes.UseVisualStyleBackColor = true;
            // 
            // titledGroup2
            // 
            this.titledGroup2.AllowDrop = true;
            this.titledGroup2.AutoSizeGroup = true;
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.mRbCaptionAboveDiagram);
            this.titledGroup2.Controls.Add(this.mRbCaptionAtAxes);
            this.titledGroup2.Controls.Add(this.mRbNoCaption);
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // mRbCaptionAboveDiagram
            // 
            resources.ApplyResources(this.mRbCaptionAboveDiagram, "mRbCaptionAboveDiagram");
            this.mRbCaptionAboveDiagram.Name = "mRbCaptionAboveDiagram";
            this.mRbCaptionAboveDiagram.TabStop = true;
            this.mRbCaptionAboveDiagram.UseVisualStyleBackColor = true;
            // 
            // mRbCaptionAtAxes
            // 
            resources.ApplyResources(this.mRbCaptionAtAxes, "mRbCaptionAtAxes");
            this.mRbCaptionAtAxes.Name = "mRbCaptionAtAxes";
            this.mRbCaptionAtAxes.TabStop = true;
            this.mRbCaptionAtAxes.UseVisualStyleBackColor = true;
            // 
            // mRbNoCaption
            // 
            resources.ApplyResources(this.mRbNoCaption, "mRbNoCaption");
            this.mRbNoCaption.Name = "mRbNoCaption";
            this.mRbNoCaption.TabStop = true;
            this.mRbNoCaption.UseVisualStyleBackColor = true;
            // 
            // YAxisAppearancePage
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.titledGroup2);
            this.Controls.Add(this.titledGroup1);
            this.Name = "YAxisAppearancePage";
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.pnlHint.ResumeLayout(false);
            this.pnlHint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picResetSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Vector.Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.Label lblHint1;
        private System.Windows.Forms.RadioButton mRbSeparateViews;
        private System.Windows.Forms.RadioButton mRbAlternatingAxis;
        private System.Windows.Forms.RadioButton mRbAllAxes;
        private System.Windows.Forms.CheckBox mChkShowYAxes;
        private Vector.Common.Forms.TitledGroup titledGroup2;
        private System.Windows.Forms.RadioButton mRbCaptionAboveDiagram;
        private System.Windows.Forms.RadioButton mRbCaptionAtAxes;
        private System.Windows.Forms.RadioButton mRbNoCaption;
        private System.Windows.Forms.PictureBox picResetSize;
        private System.Windows.Forms.Label lblHint2;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbkHint3;
        private System.Windows.Forms.Panel pnlHint;
        private System.Windows.Forms.Label label1;
    }
}
