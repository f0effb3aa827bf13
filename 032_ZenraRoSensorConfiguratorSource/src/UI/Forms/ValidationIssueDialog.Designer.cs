#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Validation;
using Vector.Common.Forms;

#endregion

namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    internal class ValidationIssueDialog : SizePersistingForm
    {
        #region Fields

        private readonly IHelpPresenter mHelpPresenter;

        private IContainer components;
        private TableLayoutPanel mMainPanel;
        private Panel mWhitePanel;
        private Panel mLinePanel;
        private Button mBtnClose;
        private TitledGroup mTitledGroup;
        private Label mLblDescription;
        private Button mBtnContinue;
        private CheckBox mChxWarnings;
        private IssueList mIssueList;

        #endregion

        #region Constructor

        public ValidationIssueDialog(IEnumerable<ValidationIssue> issues, IHelpPresenter helpPresenterPresenter)
        {
            InitializeComponent();
            mHelpPresenter = helpPresenterPresenter;
            mIssueList.SetIssues(issues);
            mIssueList.OnSelectionWasMade += mIssueList_OnSelectionWasMade;
            mChxWarnings.Checked = ConfigValidator.Instance.ShowWarningsOnlyOnce;

            if (!mIssueList.HasErrors)
            {
                mBtnContinue.Enabled = true;
            }
        }

        #endregion

        #region Methods

        private void OnBtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnBtnContinueClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnChxWarningsCheckedChanged(object sender, EventArgs e)
        {
            ConfigValidator.Instance.ShowWarningsOnlyOnce = mChxWarnings.Checked;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                mHelpPresenter.ShowHelpPage(HelpPages.ValidationIssueDialog);
            }
        }

        private void mIssueList_OnSelectionWasMade(ValidationIssue issue)
        {
            SelectedIssue = issue;
            Close();
        }

        #endregion

        #region Properties

        public ValidationIssue SelectedIssue { get; private set; }
        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ValidationIssueDialog));
            this.mMainPanel = new TableLayoutPanel();
            this.mWhitePanel = new Panel();
            this.mTitledGroup = new TitledGroup();
            this.mIssueList = new IssueList();
            this.mLblDescription = new Label();
            this.mLinePanel = new Panel();
            this.mBtnClose = new Button();
            this.mBtnContinue = new Button();
            this.mChxWarnings = new CheckBox();
            this.mMainPanel.SuspendLayout();
            this.mWhitePanel.SuspendLayout();
            this.mTitledGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            resources.ApplyResources(this.mMainPanel, "mMainPanel");
            this.mMainPanel.Controls.Add(this.mWhitePanel, 0, 0);
            this.mMainPanel.Controls.Add(this.mLinePanel, 0, 1);
            this.mMainPanel.Name = "mMainPanel";
            // 
            // mWhitePanel
            // 
            resources.ApplyResources(this.mWhitePanel, "mWhitePanel");
            this.mWhitePanel.BackColor = SystemColors.Window;
            this.mWhitePanel.Controls.Add(this.mTitledGroup);
            this.mWhitePanel.Name = "mWhitePanel";
            // 
            // mTitledGroup
            // 
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.mIssueList);
            this.mTitledGroup.Controls.Add(this.mLblDescription);
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // mIssueList
            // 
            resources.ApplyResources(this.mIssueList, "mIssueList");
            this.mIssueList.Name = "mIssueList";
            // 
            // mLblDescription
            // 
            resources.ApplyResources(this.mLblDescription, "mLblDescription");
            this.mLblDescription.Name = "mLblDescription";
            // 
            // mLinePanel
            // 
            resources.ApplyResources(this.mLinePanel, "mLinePanel");
            this.mLinePanel.BackColor = SystemColors.ControlDark;
            this.mLinePanel.Name = "mLinePanel";
            // 
            // mBtnClose
            // 
            resources.ApplyResources(this.mBtnClose, "mBtnClose");
            this.mBtnClose.DialogResult = DialogResult.Cancel;
            this.mBtnClose.Name = "mBtnClose";
            this.mBtnClose.UseVisualStyleBackColor = true;
            this.mBtnClose.Click += new EventHandler(this.OnBtnCloseClick);
            // 
            // mBtnContinue
            // 
            resources.ApplyResources(this.mBtnContinue, "mBtnContinue");
            this.mBtnContinue.DialogResult = DialogResult.OK;
            this.mBtnContinue.Name = "mBtnContinue";
            this.mBtnContinue.UseVisualStyleBackColor = true;
            this.mBtnContinue.Click += new EventHandler(this.OnBtnContinueClick);
            // 
            // mChxWarnings
            // 
            resources.ApplyResources(this.mChxWarnings, "mChxWarnings");
            this.mChxWarnings.Name = "mChxWarnings";
            this.mChxWarnings.UseVisualStyleBackColor = true;
            this.mChxWarnings.CheckedChanged += new EventHandler(this.OnChxWarningsCheckedChanged);
            // 
            // ValidationIssueDialog
            // 
            this.AcceptButton = this.mBtnContinue;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mBtnClose;
            this.Controls.Add(this.mChxWarnings);
            this.Controls.Add(this.mBtnContinue);
            this.Controls.Add(this.mBtnClose);
            this.Controls.Add(this.mMainPanel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidationIssueDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.mMainPanel.ResumeLayout(false);
            this.mWhitePanel.ResumeLayout(false);
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
