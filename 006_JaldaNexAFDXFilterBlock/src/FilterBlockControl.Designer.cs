using System;
using System.Drawing;
using System.Windows.Forms;

using JaldaNex.AFDX.FilterBlock.Controls;

namespace JaldaNex.AFDX.FilterBlock
{
    partial class FilterBlockControl
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterBlockControl));
            this.mMainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mMessageFilterPage = new System.Windows.Forms.TabPage();
            this.mMessageFilterView = new JaldaNex.AFDX.FilterBlock.MessageFilterView();
            this.mTxAppFilterPage = new System.Windows.Forms.TabPage();
            this.mTxAppFilterView = new JaldaNex.AFDX.FilterBlock.TxAppFilterView();
            this.mRxAppFilterPage = new System.Windows.Forms.TabPage();
            this.mRxAppFilterView = new JaldaNex.AFDX.FilterBlock.RxAppFilterView();
            this.mBagFlagsFilterPage = new System.Windows.Forms.TabPage();
            this.mBagFlagsFilterView = new JaldaNex.AFDX.FilterBlock.BagFlagsFilterView();
            this.mOverviewLabel = new System.Windows.Forms.Label();
            this.mOverviewControl = new JaldaNex.AFDX.FilterBlock.OverviewControl();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mEnableFilterButton = new System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.mTypeLabel = new System.Windows.Forms.ToolStripLabel();
            this.mTypeComboBox = new JaldaNex.AFDX.FilterBlock.Controls.ToolStripComboBoxEx();
            this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mViewDropButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mShowOverviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditDropButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mEnableAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDisableAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mMainSplitContainer)).BeginInit();
            this.mMainSplitContainer.Panel1.SuspendLayout();
            this.mMainSplitContainer.Panel2.SuspendLayout();
            this.mMainSplitContainer.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.mMessageFilterPage.SuspendLayout();
            this.mTxAppFilterPage.SuspendLayout();
            this.mRxAppFilterPage.SuspendLayout();
            this.mBagFlagsFilterPage.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainSplitContainer
            // 
            resources.ApplyResources(this.mMainSplitContainer, "mMainSplitContainer");
            this.mMainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mMainSplitContainer.Name = "mMainSplitContainer";
            // 
            // mMainSplitContainer.Panel1
            // 
            this.mMainSplitContainer.Panel1.Controls.Add(this.mTabControl);
            // 
            // mMainSplitContainer.Panel2
            // 
            this.mMainSplitContainer.Panel2.Controls.Add(this.mOverviewLabel);
            this.mMainSplitContainer.Panel2.Controls.Add(this.mOverviewControl);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mMessageFilterPage);
            this.mTabControl.Controls.Add(this.mTxAppFilterPage);
            this.mTabControl.Controls.Add(this.mRxAppFilterPage);
            this.mTabControl.Controls.Add(this.mBagFlagsFilterPage);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnTabChanged);
            this.mTabControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.mTabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // mMessageFilterPage
            // 
            this.mMessageFilterPage.Controls.Add(this.mMessageFilterView);
            resources.ApplyResources(this.mMessageFilterPage, "mMessageFilterPage");
            this.mMessageFilterPage.Name = "mMessageFilterPage";
            this.mMessageFilterPage.UseVisualStyleBackColor = true;
            // 
            // mMessageFilterView
            // 
            resources.ApplyResources(this.mMessageFilterView, "mMessageFilterView");
            this.mMessageFilterView.Name = "mMessageFilterView";
            // 
            // mTxAppFilterPage
            // 
            this.mTxAppFilterPage.Controls.Add(this.mTxAppFilterView);
            resources.ApplyResources(this.mTxAppFilterPage, "mTxAppFilterPage");
            this.mTxAppFilterPage.Name = "mTxAppFilterPage";
            this.mTxAppFilterPage.UseVisualStyleBackColor = true;
            // 
            // mTxAppFilterView
            // 
            resources.ApplyResources(this.mTxAppFilterView, "mTxAppFilterView");
            this.mTxAppFilterView.Name = "mTxAppFilterView";
            // 
            // mRxAppFilterPage
            // 
            this.mRxAppFilterPage.Controls.Add(this.mRxAppFilterView);
            resources.ApplyResources(this.mRxAppFilterPage, "mRxAppFilterPage");
            this.mRxAppFilterPage.Name = "mRxAppFilterPage";
            this.mRxAppFilterPage.UseVisualStyleBackColor = true;
            // 
            // mRxAppFilterView
            // 
            resources.ApplyResources(this.mRxAppFilterView, "mRxAppFilterView");
            this.mRxAppFilterView.Name = "mRxAppFilterView";
            // 
            // mBagFlagsFilterPage
            // 
            this.mBagFlagsFilterPage.Controls.Add(this.mBagFlagsFilterView);
            resources.ApplyResources(this.mBagFlagsFilterPage, "mBagFlagsFilterPage");
            this.mBagFlagsFilterPage.Name = "mBagFlagsFilterPage";
            this.mBagFlagsFilterPage.UseVisualStyleBackColor = true;
            // 
            // mBagFlagsFilterView
            // 
            resources.ApplyResources(this.mBagFlagsFilterView, "mBagFlagsFilterView");
            this.mBagFlagsFilterView.Name = "mBagFlagsFilterView";
            // 
            // mOverviewLabel
            // 
            resources.ApplyResources(this.mOverviewLabel, "mOverviewLabel");
            this.mOverviewLabel.Name = "mOverviewLabel";
            // 
            // mOverviewControl
            // 
            resources.ApplyResources(this.mOverviewControl, "mOverviewControl");
            this.mOverviewControl.Name = "mOverviewControl";
            this.mOverviewControl.TabStop = false;
            this.mOverviewControl.ViewSelected += new System.EventHandler<System.EventArgs>(this.OnOverviewSelected);
            // 
            // mToolStrip
            // 
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEnableFilterButton,
            this.mToolStripSeparator0,
            this.mTypeLabel,
            this.mTypeComboBox,
            this.mToolStripSeparator1,
            this.mViewDropButton,
            this.mEditDropButton});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.TabStop = true;
            // 
            // mEnableFilterButton
            // 
            this.mEnableFilterButton.CheckOnClick = true;
            this.mEnableFilterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mEnableFilterButton, "mEnableFilterButton");
            this.mEnableFilterButton.Name = "mEnableFilterButton";
            this.mEnableFilterButton.Click += new System.EventHandler(this.OnEnableFilter);
            // 
            // mToolStripSeparator0
            // 
            this.mToolStripSeparator0.Name = "mToolStripSeparator0";
            resources.ApplyResources(this.mToolStripSeparator0, "mToolStripSeparator0");
            // 
            // mTypeLabel
            // 
            this.mTypeLabel.Name = "mTypeLabel";
            resources.ApplyResources(this.mTypeLabel, "mTypeLabel");
            // 
            // mTypeComboBox
            // 
            this.mTypeComboBox.Name = "mTypeComboBox";
            resources.ApplyResources(this.mTypeComboBox, "mTypeComboBox");
            // 
            // mToolStripSeparator1
            // 
            this.mToolStripSeparator1.Name = "mToolStripSeparator1";
            resources.ApplyResources(this.mToolStripSeparator1, "mToolStripSeparator1");
            // 
            // mViewDropButton
            // 
            this.mViewDropButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mViewDropButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mShowOverviewMenuItem});
            resources.ApplyResources(this.mViewDropButton, "mViewDropButton");
            this.mViewDropButton.Name = "mViewDropButton";
            // 
            // mShowOverviewMenuItem
            // 
            this.mShowOverviewMenuItem.Checked = true;
            this.mShowOverviewMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mShowOverviewMenuItem.Name = "mShowOverviewMenuItem";
            resources.ApplyResources(this.mShowOverviewMenuItem, "mShowOverviewMenuItem");
            this.mShowOverviewMenuItem.Click += new System.EventHandler(this.OnShowOverview);
            // 
            // mEditDropButton
            // 
            this.mEditDropButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mEditDropButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEnableAllMenuItem,
            this.mDisableAllMenuItem});
            resources.ApplyResources(this.mEditDropButton, "mEditDropButton");
            this.mEditDropButton.Name = "mEditDropButton";
            // 
            // mEnableAllMenuItem
            // 
            this.mEnableAllMenuItem.Name = "mEnableAllMenuItem";
            resources.ApplyResources(this.mEnableAllMenuItem, "mEnableAllMenuItem");
            this.mEnableAllMenuItem.Click += new System.EventHandler(this.OnEnableAll);
            // 
            // mDisableAllMenuItem
            // 
            this.mDisableAllMenuItem.Name = "mDisableAllMenuItem";
            resources.ApplyResources(this.mDisableAllMenuItem, "mDisableAllMenuItem");
            this.mDisableAllMenuItem.Click += new System.EventHandler(this.OnDisableAll);
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Name = "mContextMenuStrip";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            // 
            // FilterBlockControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainSplitContainer);
            this.Controls.Add(this.mToolStrip);
            this.Name = "FilterBlockControl";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnShowHelp);
            this.Load += new System.EventHandler(this.FilterBlockControl_Load);
            this.VisibleChanged += new System.EventHandler(this.FilterBlockControl_VisibleChanged);
            this.mMainSplitContainer.Panel1.ResumeLayout(false);
            this.mMainSplitContainer.Panel2.ResumeLayout(false);
            this.mMainSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMainSplitContainer)).EndInit();
            this.mMainSplitContainer.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.mMessageFilterPage.ResumeLayout(false);
            this.mTxAppFilterPage.ResumeLayout(false);
            this.mRxAppFilterPage.ResumeLayout(false);
            this.mBagFlagsFilterPage.ResumeLayout(false);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SplitContainer mMainSplitContainer;
        private TabControl mTabControl;
        private TabPage mTxAppFilterPage;
        private TxAppFilterView mTxAppFilterView;
        private TabPage mRxAppFilterPage;
        private RxAppFilterView mRxAppFilterView;
        private Label mOverviewLabel;
        private OverviewControl mOverviewControl;
        private ToolStrip mToolStrip;
        private ToolStripComboBoxEx mTypeComboBox;
        private ToolStripLabel mTypeLabel;
        private ToolStripDropDownButton mViewDropButton;
        private ToolStripSeparator mToolStripSeparator1;
        private ToolStripMenuItem mShowOverviewMenuItem;
        private ToolStripButton mEnableFilterButton;
        private ContextMenuStrip mContextMenuStrip;
        private ToolStripSeparator mToolStripSeparator0;
        private ToolStripDropDownButton mEditDropButton;
        private ToolStripMenuItem mEnableAllMenuItem;
        private ToolStripMenuItem mDisableAllMenuItem;
        private TabPage mBagFlagsFilterPage;
        private BagFlagsFilterView mBagFlagsFilterView;
        private TabPage mMessageFilterPage;
        private MessageFilterView mMessageFilterView;
    }
}
