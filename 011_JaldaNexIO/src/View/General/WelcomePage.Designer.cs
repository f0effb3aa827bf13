namespace JaldaNex.IO.View.General
{
    partial class WelcomePage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePage));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.mLnk6501 = new System.Windows.Forms.LinkLabel();
            this.mLnk7640 = new System.Windows.Forms.LinkLabel();
            this.mLnk5640 = new System.Windows.Forms.LinkLabel();
            this.mLnk6000 = new System.Windows.Forms.LinkLabel();
            this.mLnk5610A = new System.Windows.Forms.LinkLabel();
            this.mLnk1630 = new System.Windows.Forms.LinkLabel();
            this.mLnkCab = new System.Windows.Forms.LinkLabel();
            this.mLnkPiggy = new System.Windows.Forms.LinkLabel();
            this.mLnk8810 = new System.Windows.Forms.LinkLabel();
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
            this.tableLayoutPanel2.Controls.Add(this.mLnk6501, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.mLnk1630, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.mLnkCab, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.mLnkPiggy, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.mLnk5610A, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.mLnk5640, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.mLnk6000, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.mLnk7640, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.mLnk8810, 3, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // mLnk6501
            // 
            this.mLnk6501.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnk6501, "mLnk6501");
            this.mLnk6501.Name = "mLnk6501";
            this.mLnk6501.TabStop = true;
            this.mLnk6501.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnk6501.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnk7640
            // 
            this.mLnk7640.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnk7640, "mLnk7640");
            this.mLnk7640.Name = "mLnk7640";
            this.mLnk7640.TabStop = true;
            this.mLnk7640.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnk7640.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnk5640
            // 
            this.mLnk5640.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnk5640, "mLnk5640");
            this.mLnk5640.Name = "mLnk5640";
            this.mLnk5640.TabStop = true;
            this.mLnk5640.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnk5640.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnk6000
            // 
            this.mLnk6000.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnk6000, "mLnk6000");
            this.mLnk6000.Name = "mLnk6000";
            this.mLnk6000.TabStop = true;
            this.mLnk6000.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnk6000.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnk5610A
            // 
            this.mLnk5610A.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnk5610A, "mLnk5610A");
            this.mLnk5610A.Name = "mLnk5610A";
            this.mLnk5610A.TabStop = true;
            this.mLnk5610A.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnk5610A.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnk1630
            // 
            this.mLnk1630.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnk1630, "mLnk1630");
            this.mLnk1630.Name = "mLnk1630";
            this.mLnk1630.TabStop = true;
            this.mLnk1630.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnk1630.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkCab
            // 
            this.mLnkCab.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkCab, "mLnkCab");
            this.mLnkCab.Name = "mLnkCab";
            this.mLnkCab.TabStop = true;
            this.mLnkCab.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkCab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkPiggy
            // 
            this.mLnkPiggy.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkPiggy, "mLnkPiggy");
            this.mLnkPiggy.Name = "mLnkPiggy";
            this.mLnkPiggy.TabStop = true;
            this.mLnkPiggy.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkPiggy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnk8810
            // 
            this.mLnk8810.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnk8810, "mLnk8810");
            this.mLnk8810.Name = "mLnk8810";
            this.mLnk8810.TabStop = true;
            this.mLnk8810.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnk8810.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // WelcomePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "WelcomePage";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.LinkLabel mLnk8810;
        private System.Windows.Forms.LinkLabel mLnk5640;
        private System.Windows.Forms.LinkLabel mLnk6000;
        private System.Windows.Forms.LinkLabel mLnk5610A;
        private System.Windows.Forms.LinkLabel mLnk1630;
        private System.Windows.Forms.LinkLabel mLnkCab;
        private System.Windows.Forms.LinkLabel mLnkPiggy;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel mLnk7640;
        private System.Windows.Forms.LinkLabel mLnk6501;
    }
}
