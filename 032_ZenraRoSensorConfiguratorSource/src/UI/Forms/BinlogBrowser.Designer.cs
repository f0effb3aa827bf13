namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
  partial class BinlogBrowser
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BinlogBrowser));
      this.mBtnCancel = new System.Windows.Forms.Button();
      this.mMainPanel = new System.Windows.Forms.TableLayoutPanel();
      this.mWhitePanel = new System.Windows.Forms.Panel();
      this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
      this.label2 = new System.Windows.Forms.Label();
      this.mLstItems = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HoverListView();
      this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
      this.label1 = new System.Windows.Forms.Label();
      this.mProgress = new System.Windows.Forms.ProgressBar();
      this.mLinePanel = new System.Windows.Forms.Panel();
      this.mBtnhelp = new System.Windows.Forms.Button();
      this.mMainPanel.SuspendLayout();
      this.mWhitePanel.SuspendLayout();
      this.mTitledGroup.SuspendLayout();
      this.SuspendLayout();
      // 
      // mBtnCancel
      // 
      resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
      this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mBtnCancel.Name = "mBtnCancel";
      this.mBtnCancel.UseVisualStyleBackColor = true;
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
      this.mWhitePanel.BackColor = System.Drawing.SystemColors.Window;
      this.mWhitePanel.Controls.Add(this.mTitledGroup);
      resources.ApplyResources(this.mWhitePanel, "mWhitePanel");
      this.mWhitePanel.Name = "mWhitePanel";
      // 
      // mTitledGroup
      // 
      this.mTitledGroup.AutoSizeGroup = true;
      this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
      this.mTitledGroup.Controls.Add(this.label2);
      this.mTitledGroup.Controls.Add(this.mLstItems);
      this.mTitledGroup.Controls.Add(this.label1);
      this.mTitledGroup.Controls.Add(this.mProgress);
      resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
      this.mTitledGroup.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
      this.mTitledGroup.Name = "mTitledGroup";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // mLstItems
      // 
      this.mLstItems.Activation = System.Windows.Forms.ItemActivation.OneClick;
      resources.ApplyResources(this.mLstItems, "mLstItems");
      this.mLstItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
      this.mLstItems.Cursor = System.Windows.Forms.Cursors.Hand;
      this.mLstItems.FullRowSelect = true;
      this.mLstItems.GridLines = true;
      this.mLstItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.mLstItems.HideSelection = false;
      this.mLstItems.MultiSelect = false;
      this.mLstItems.Name = "mLstItems";
      this.mLstItems.UseCompatibleStateImageBehavior = false;
      this.mLstItems.View = System.Windows.Forms.View.Details;
      this.mLstItems.OnItemSelected += new System.Action<System.Windows.Forms.ListViewItem>(this.OnHoverListItemSelected);
      // 
      // columnHeader1
      // 
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // mProgress
      // 
      resources.ApplyResources(this.mProgress, "mProgress");
      this.mProgress.Name = "mProgress";
      // 
      // mLinePanel
      // 
      this.mLinePanel.BackColor = System.Drawing.SystemColors.ControlDark;
      resources.ApplyResources(this.mLinePanel, "mLinePanel");
      this.mLinePanel.Name = "mLinePanel";
      // 
      // mBtnhelp
      // 
      resources.ApplyResources(this.mBtnhelp, "mBtnhelp");
      this.mBtnhelp.Name = "mBtnhelp";
      this.mBtnhelp.UseVisualStyleBackColor = true;
      this.mBtnhelp.Click += new System.EventHandler(this.OnMBtnhelpClick);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mBtnCancel;
      this.Controls.Add(this.mBtnhelp);
      this.Controls.Add(this.mBtnCancel);
      this.Controls.Add(this.mMainPanel);
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BinlogBrowser";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
      this.Load += new System.EventHandler(this.OnLoad);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
      this.mMainPanel.ResumeLayout(false);
      this.mWhitePanel.ResumeLayout(false);
      this.mTitledGroup.ResumeLayout(false);
      this.mTitledGroup.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel mMainPanel;
    private System.Windows.Forms.Panel mWhitePanel;
    private Vector.Common.Forms.TitledGroup mTitledGroup;
    private System.Windows.Forms.Panel mLinePanel;
    private System.Windows.Forms.Button mBtnCancel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ProgressBar mProgress;
    private ZenraRo.SensorConfigurator.Source.UI.UserControls.HoverListView mLstItems;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button mBtnhelp;
  }
}
