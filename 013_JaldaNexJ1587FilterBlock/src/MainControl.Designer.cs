using System.Windows.Forms;

namespace JaldaNex.J1587.FilterBlock
{
    partial class MainControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainControl));
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mToolStripButtonToggle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripDropDownButtonView = new System.Windows.Forms.ToolStripDropDownButton();
            this.mMenuButtonOverview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripDropDownButtonEdit = new System.Windows.Forms.ToolStripDropDownButton();
            this.mSplitContainerMain = new System.Windows.Forms.SplitContainer();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mTabPagePGs = new System.Windows.Forms.TabPage();
            this.mPGFilterControl = new JaldaNex.J1587.FilterBlock.ParameterFilterControl();
            this.mTabPageNodes = new System.Windows.Forms.TabPage();
            this.mNodeFilterControl = new JaldaNex.J1587.FilterBlock.NodeFilterControl();
            this.mOverviewControl = new JaldaNex.J1587.FilterBlock.OverviewControl();
            this.mToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainerMain)).BeginInit();
            this.mSplitContainerMain.Panel1.SuspendLayout();
            this.mSplitContainerMain.Panel2.SuspendLayout();
            this.mSplitContainerMain.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.mTabPagePGs.SuspendLayout();
            this.mTabPageNodes.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolStrip
            // 
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonToggle,
            this.toolStripSeparator3,
            this.toolStripLabel1,
            this.toolStripSeparator1,
            this.mToolStripDropDownButtonView,
            this.toolStripSeparator2,
            this.mToolStripDropDownButtonEdit});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.TabStop = true;
            this.mToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mToolStrip_ItemClicked);
            // 
            // mToolStripButtonToggle
            // 
            this.mToolStripButtonToggle.BackColor = System.Drawing.Color.Transparent;
            this.mToolStripButtonToggle.Checked = true;
            this.mToolStripButtonToggle.CheckOnClick = true;
            this.mToolStripButtonToggle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mToolStripButtonToggle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonToggle.DoubleClickEnabled = true;
            resources.ApplyResources(this.mToolStripButtonToggle, "mToolStripButtonToggle");
            this.mToolStripButtonToggle.Name = "mToolStripButtonToggle";
            this.mToolStripButtonToggle.Click += new System.EventHandler(this.mToolStripButtonToggle_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mToolStripDropDownButtonView
            // 
            this.mToolStripDropDownButtonView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuButtonOverview});
            resources.ApplyResources(this.mToolStripDropDownButtonView, "mToolStripDropDownButtonView");
            this.mToolStripDropDownButtonView.Name = "mToolStripDropDownButtonView";
            this.mToolStripDropDownButtonView.DropDownOpening += new System.EventHandler(this.mToolStripDropDownButtonView_DropDownOpening);
            // 
            // mMenuButtonOverview
            // 
            this.mMenuButtonOverview.Checked = true;
            this.mMenuButtonOverview.CheckOnClick = true;
            this.mMenuButtonOverview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mMenuButtonOverview.Name = "mMenuButtonOverview";
            resources.ApplyResources(this.mMenuButtonOverview, "mMenuButtonOverview");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mToolStripDropDownButtonEdit
            // 
            resources.ApplyResources(this.mToolStripDropDownButtonEdit, "mToolStripDropDownButtonEdit");
            this.mToolStripDropDownButtonEdit.Name = "mToolStripDropDownButtonEdit";
            this.mToolStripDropDownButtonEdit.DropDownOpening += new System.EventHandler(this.mToolStripDropDownButtonEdit_DropDownOpening);
            // 
            // mSplitContainerMain
            // 
            resources.ApplyResources(this.mSplitContainerMain, "mSplitContainerMain");
            this.mSplitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mSplitContainerMain.Name = "mSplitContainerMain";
            // 
            // mSplitContainerMain.Panel1
            // 
            this.mSplitContainerMain.Panel1.Controls.Add(this.mTabControl);
            // 
            // mSplitContainerMain.Panel2
            // 
            this.mSplitContainerMain.Panel2.Controls.Add(this.mOverviewControl);
            this.mSplitContainerMain.TabStop = false;
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabPagePGs);
            this.mTabControl.Controls.Add(this.mTabPageNodes);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // mTabPagePGs
            // 
            this.mTabPagePGs.Controls.Add(this.mPGFilterControl);
            resources.ApplyResources(this.mTabPagePGs, "mTabPagePGs");
            this.mTabPagePGs.Name = "mTabPagePGs";
            this.mTabPagePGs.UseVisualStyleBackColor = true;
            // 
            // mPGFilterControl
            // 
            resources.ApplyResources(this.mPGFilterControl, "mPGFilterControl");
            this.mPGFilterControl.Name = "mPGFilterControl";
            // 
            // mTabPageNodes
            // 
            this.mTabPageNodes.Controls.Add(this.mNodeFilterControl);
            resources.ApplyResources(this.mTabPageNodes, "mTabPageNodes");
            this.mTabPageNodes.Name = "mTabPageNodes";
            this.mTabPageNodes.UseVisualStyleBackColor = true;
            // 
            // mNodeFilterControl
            // 
            resources.ApplyResources(this.mNodeFilterControl, "mNodeFilterControl");
            this.mNodeFilterControl.Name = "mNodeFilterControl";
            // 
            // mOverviewControl
            // 
            this.mOverviewControl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mOverviewControl, "mOverviewControl");
            this.mOverviewControl.Name = "mOverviewControl";
            this.mOverviewControl.TabStop = false;
            // 
            // MainControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mSplitContainerMain);
            this.Controls.Add(this.mToolStrip);
            this.MinimumSize = new System.Drawing.Size(200, 100);
            this.Name = "MainControl";
            this.VisibleChanged += new System.EventHandler(this.MainControl_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Control_HelpRequested);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.mSplitContainerMain.Panel1.ResumeLayout(false);
            this.mSplitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainerMain)).EndInit();
            this.mSplitContainerMain.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.mTabPagePGs.ResumeLayout(false);
            this.mTabPageNodes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton mToolStripDropDownButtonView;
        private System.Windows.Forms.ToolStripMenuItem mMenuButtonOverview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton mToolStripDropDownButtonEdit;
        private System.Windows.Forms.SplitContainer mSplitContainerMain;
        private System.Windows.Forms.TabControl mTabControl;
        private System.Windows.Forms.TabPage mTabPagePGs;
        private ParameterFilterControl mPGFilterControl;
        private System.Windows.Forms.TabPage mTabPageNodes;
        private NodeFilterControl mNodeFilterControl;
        private OverviewControl mOverviewControl;
    }
}
