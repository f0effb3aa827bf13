namespace JaldaNex.IO.View.General
{
    partial class DisabledDevicePage
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisabledDevicePage));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.mLnkCustom = new System.Windows.Forms.LinkLabel();
            this.mLnkDefault = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.mLnkCustom, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.mLnkDefault, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // mLnkCustom
            // 
            resources.ApplyResources(this.mLnkCustom, "mLnkCustom");
            this.mLnkCustom.ActiveLinkColor = System.Drawing.Color.Blue;
            this.mLnkCustom.Name = "mLnkCustom";
            this.mLnkCustom.TabStop = true;
            this.mLnkCustom.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkCustom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkDefault
            // 
            resources.ApplyResources(this.mLnkDefault, "mLnkDefault");
            this.mLnkDefault.ActiveLinkColor = System.Drawing.Color.Blue;
            this.mLnkDefault.Name = "mLnkDefault";
            this.mLnkDefault.TabStop = true;
            this.mLnkDefault.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkDefault.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // DisabledDevicePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DisabledDevicePage";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.LinkLabel mLnkCustom;
        private System.Windows.Forms.LinkLabel mLnkDefault;
        private System.Windows.Forms.Label label2;
    }
}
