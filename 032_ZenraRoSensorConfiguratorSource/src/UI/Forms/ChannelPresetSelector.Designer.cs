namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    partial class ChannelPresetSelector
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelPresetSelector));
            this.mMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mWhitePanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mNavBorderPanel = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BorderPanel();
            this.mNavTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mNavList = new ZenraRo.SensorConfigurator.Source.UI.UserControls.DeviceListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.mDivider = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.mPnlSettings = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BorderPanel();
            this.mLinePanel = new System.Windows.Forms.Panel();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mBtnhelp = new System.Windows.Forms.Button();
            this.mMainPanel.SuspendLayout();
            this.mWhitePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.mNavBorderPanel.SuspendLayout();
            this.mNavTableLayoutPanel.SuspendLayout();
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
            this.mWhitePanel.BackColor = System.Drawing.SystemColors.Window;
            this.mWhitePanel.Controls.Add(this.tableLayoutPanel1);
            this.mWhitePanel.Name = "mWhitePanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mNavBorderPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mPnlSettings, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mNavBorderPanel
            // 
            resources.ApplyResources(this.mNavBorderPanel, "mNavBorderPanel");
            this.mNavBorderPanel.BorderColor = System.Drawing.Color.FromArgb(130, 135, 144);
            this.mNavBorderPanel.Controls.Add(this.mNavTableLayoutPanel);
            this.mNavBorderPanel.Name = "mNavBorderPanel";
            // 
            // mNavTableLayoutPanel
            // 
            resources.ApplyResources(this.mNavTableLayoutPanel, "mNavTableLayoutPanel");
            this.mNavTableLayoutPanel.Controls.Add(this.mNavList, 0, 2);
            this.mNavTableLayoutPanel.Controls.Add(this.mDivider, 0, 1);
            this.mNavTableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.mNavTableLayoutPanel.Name = "mNavTableLayoutPanel";
            // 
            // mNavList
            // 
            resources.ApplyResources(this.mNavList, "mNavList");
            this.mNavList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mNavList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.mNavList.FullRowSelect = true;
            this.mNavList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mNavList.HideSelection = false;
            this.mNavList.MultiSelect = false;
            this.mNavList.Name = "mNavList";
            this.mNavList.ShowGroups = false;
            this.mNavList.UseCompatibleStateImageBehavior = false;
            this.mNavList.View = System.Windows.Forms.View.Details;
            this.mNavList.SelectedIndexChanged += new System.EventHandler(this.OnNavSelectionChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // mDivider
            // 
            resources.ApplyResources(this.mDivider, "mDivider");
            this.mDivider.BackColor = System.Drawing.Color.Silver;
            this.mDivider.Name = "mDivider";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Name = "label1";
            // 
            // mPnlSettings
            // 
            resources.ApplyResources(this.mPnlSettings, "mPnlSettings");
            this.mPnlSettings.BorderColor = System.Drawing.Color.FromArgb(130, 135, 144);
            this.mPnlSettings.Name = "mPnlSettings";
            // 
            // mLinePanel
            // 
            resources.ApplyResources(this.mLinePanel, "mLinePanel");
            this.mLinePanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.mLinePanel.Name = "mLinePanel";
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // mBtnOk
            // 
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            this.mBtnOk.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // mBtnhelp
            // 
            resources.ApplyResources(this.mBtnhelp, "mBtnhelp");
            this.mBtnhelp.Name = "mBtnhelp";
            this.mBtnhelp.UseVisualStyleBackColor = true;
            this.mBtnhelp.Click += new System.EventHandler(this.OnMBtnhelpClick);
            // 
            // ChannelPresetSelector
            // 
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mBtnhelp);
            this.Controls.Add(this.mBtnOk);
            this.Controls.Add(this.mMainPanel);
            this.Controls.Add(this.mBtnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChannelPresetSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.OnLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.mMainPanel.ResumeLayout(false);
            this.mWhitePanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.mNavBorderPanel.ResumeLayout(false);
            this.mNavTableLayoutPanel.ResumeLayout(false);
            this.mNavTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mMainPanel;
        private System.Windows.Forms.Panel mWhitePanel;
        private System.Windows.Forms.Panel mLinePanel;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.Button mBtnOk;
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.BorderPanel mPnlSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.DeviceListView mNavList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button mBtnhelp;
        private System.Windows.Forms.TableLayoutPanel mNavTableLayoutPanel;
        private System.Windows.Forms.Panel mDivider;
        private System.Windows.Forms.Label label1;
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.BorderPanel mNavBorderPanel;
    }
}
