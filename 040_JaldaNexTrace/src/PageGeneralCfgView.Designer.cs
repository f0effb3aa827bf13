namespace JaldaNex.Trace
{
    partial class PageGeneralCfgView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageGeneralCfgView));
            this.doubleTitledGroup1 = new Vector.Common.Forms.DoubleTitledGroup();
            this.mTimeModePanel = new System.Windows.Forms.Panel();
            this.mRelativeTMode = new System.Windows.Forms.RadioButton();
            this.mAbsoluteTMode = new System.Windows.Forms.RadioButton();
            this.mDisplayModePanel = new System.Windows.Forms.Panel();
            this.mFixedMode = new System.Windows.Forms.RadioButton();
            this.mContMode = new System.Windows.Forms.RadioButton();
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.mSortName = new System.Windows.Forms.RadioButton();
            this.mSortStartbit = new System.Windows.Forms.RadioButton();
            this.mSortStandard = new System.Windows.Forms.RadioButton();
            this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
            this.mByteFading = new System.Windows.Forms.CheckBox();
            this.mFading = new System.Windows.Forms.CheckBox();
            this.doubleTitledGroup1.SuspendLayout();
            this.mTimeModePanel.SuspendLayout();
            this.mDisplayModePanel.SuspendLayout();
            this.titledGroup1.SuspendLayout();
            this.titledGroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // doubleTitledGroup1
            // 
            this.doubleTitledGroup1.AutoSizeGroup = true;
            this.doubleTitledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.doubleTitledGroup1.Controls.Add(this.mTimeModePanel);
            this.doubleTitledGroup1.Controls.Add(this.mDisplayModePanel);
            resources.ApplyResources(this.doubleTitledGroup1, "doubleTitledGroup1");
            this.doubleTitledGroup1.Image1 = null;
            this.doubleTitledGroup1.Image2 = null;
            this.doubleTitledGroup1.Name = "doubleTitledGroup1";
            // 
            // mTimeModePanel
            // 
            this.mTimeModePanel.Controls.Add(this.mRelativeTMode);
            this.mTimeModePanel.Controls.Add(this.mAbsoluteTMode);
            resources.ApplyResources(this.mTimeModePanel, "mTimeModePanel");
            this.mTimeModePanel.Name = "mTimeModePanel";
            // 
            // mRelativeTMode
            // 
            resources.ApplyResources(this.mRelativeTMode, "mRelativeTMode");
            this.mRelativeTMode.Name = "mRelativeTMode";
            this.mRelativeTMode.TabStop = true;
            this.mRelativeTMode.UseVisualStyleBackColor = true;
            // 
            // mAbsoluteTMode
            // 
            resources.ApplyResources(this.mAbsoluteTMode, "mAbsoluteTMode");
            this.mAbsoluteTMode.Name = "mAbsoluteTMode";
            this.mAbsoluteTMode.TabStop = true;
            this.mAbsoluteTMode.UseVisualStyleBackColor = true;
            // 
            // mDisplayModePanel
            // 
            this.mDisplayModePanel.Controls.Add(this.mFixedMode);
            this.mDisplayModePanel.Controls.Add(this.mContMode);
            resources.ApplyResources(this.mDisplayModePanel, "mDisplayModePanel");
            this.mDisplayModePanel.Name = "mDisplayModePanel";
            // 
            // mFixedMode
            // 
            resources.ApplyResources(this.mFixedMode, "mFixedMode");
            this.mFixedMode.Name = "mFixedMode";
            this.mFixedMode.TabStop = true;
            this.mFixedMode.UseVisualStyleBackColor = true;
            // 
            // mContMode
            // 
            resources.ApplyResources(this.mContMode, "mContMode");
            this.mContMode.Name = "mContMode";
            this.mContMode.TabStop = true;
            this.mContMode.UseVisualStyleBackColor = true;
            // 
            // titledGroup1
            // 
            this.titledGroup1.AllowDrop = true;
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.mSortName);
            this.titledGroup1.Controls.Add(this.mSortStartbit);
            this.titledGroup1.Controls.Add(this.mSortStandard);
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // mSortName
            // 
            resources.ApplyResources(this.mSortName, "mSortName");
            this.mSortName.Name = "mSortName";
            this.mSortName.TabStop = true;
            this.mSortName.UseVisualStyleBackColor = true;
            // 
            // mSortStartbit
            // 
            resources.ApplyResources(this.mSortStartbit, "mSortStartbit");
            this.mSortStartbit.Name = "mSortStartbit";
            this.mSortStartbit.TabStop = true;
            this.mSortStartbit.UseVisualStyleBackColor = true;
            // 
            // mSortStandard
            // 
            resources.ApplyResources(this.mSortStandard, "mSortStandard");
            this.mSortStandard.Name = "mSortStandard";
            this.mSortStandard.TabStop = true;
            this.mSortStandard.UseVisualStyleBackColor = true;
            // 
            // titledGroup2
            // 
            this.titledGroup2.AllowDrop = true;
            this.titledGroup2.AutoSizeGroup = true;
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.mByteFading);
            this.titledGroup2.Controls.Add(this.mFading);
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // mByteFading
            // 
            resources.ApplyResources(this.mByteFading, "mByteFading");
            this.mByteFading.Name = "mByteFading";
            this.mByteFading.UseVisualStyleBackColor = true;
            // 
            // mFading
            // 
            resources.ApplyResources(this.mFading, "mFading");
            this.mFading.Name = "mFading";
            this.mFading.UseVisualStyleBackColor = true;
            // 
            // PageGeneralCfgView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.titledGroup2);
            this.Controls.Add(this.titledGroup1);
            this.Controls.Add(this.doubleTitledGroup1);
            this.DoubleBuffered = true;
            this.Name = "PageGeneralCfgView";
            this.Resize += new System.EventHandler(this.PageGeneralCfgView_Resize);
            this.doubleTitledGroup1.ResumeLayout(false);
            this.mTimeModePanel.ResumeLayout(false);
            this.mTimeModePanel.PerformLayout();
            this.mDisplayModePanel.ResumeLayout(false);
            this.mDisplayModePanel.PerformLayout();
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Vector.Common.Forms.DoubleTitledGroup doubleTitledGroup1;
        private Vector.Common.Forms.TitledGroup titledGroup1;
        private Vector.Common.Forms.TitledGroup titledGroup2;
        private System.Windows.Forms.Panel mTimeModePanel;
        private System.Windows.Forms.Panel mDisplayModePanel;
        private System.Windows.Forms.RadioButton mFixedMode;
        private System.Windows.Forms.RadioButton mContMode;
        private System.Windows.Forms.RadioButton mRelativeTMode;
        private System.Windows.Forms.RadioButton mAbsoluteTMode;
        private System.Windows.Forms.RadioButton mSortName;
        private System.Windows.Forms.RadioButton mSortStartbit;
        private System.Windows.Forms.RadioButton mSortStandard;
        private System.Windows.Forms.CheckBox mByteFading;
        private System.Windows.Forms.CheckBox mFading;
    }
}
