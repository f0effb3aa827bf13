#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.Common;

#endregion

namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    internal class XmlImportDialog : SizePersistingForm
    {
        #region Fields

        private readonly IHelpPresenter mHelpPresenter;

        private IContainer components;
        private TableLayoutPanel mMainPanel;
        private Panel mWhitePanel;
        private Panel mLinePanel;
        private Button mBtnCancel;
        private Label label1;
        private HoverListView mLstItems;
        private ColumnHeader columnHeader1;

        #endregion

        #region Constructor

        public XmlImportDialog(IEnumerable<ConfigItem> items, IHelpPresenter helpPresenter)
        {
            InitializeComponent();
            mHelpPresenter = helpPresenter;

            foreach (var item in items)
            {
                var ctr = new ListViewItem(item.ToString())
                {
                    Tag = item
                };
                mLstItems.AddItem(ctr);
            }
        }

        #endregion

        #region Methods

        private void AutoSizeColumns()
        {
            mLstItems.Columns[0].Width = mLstItems.ClientSize.Width - 1;
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnHoverListItemSelected(ListViewItem obj)
        {
            SelectedItem = obj.Tag as ConfigItem;
            Close();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                mHelpPresenter.ShowHelpPage(HelpPages.XmlImportDialog);
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            AutoSizeColumns();
        }

        #endregion

        #region Properties

        public ConfigItem SelectedItem { get; private set; }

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
            var resources = new ComponentResourceManager(typeof(XmlImportDialog));
            this.mMainPanel = new TableLayoutPanel();
            this.mWhitePanel = new Panel();
            this.label1 = new Label();
            this.mLstItems = new HoverListView();
            this.columnHeader1 = new ColumnHeader();
            this.mLinePanel = new Panel();
            this.mBtnCancel = new Button();
            this.mMainPanel.SuspendLayout();
            this.mWhitePanel.SuspendLayout();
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
            this.mWhitePanel.BackColor = SystemColors.Window;
            this.mWhitePanel.Controls.Add(this.label1);
            this.mWhitePanel.Controls.Add(this.mLstItems);
            resources.ApplyResources(this.mWhitePanel, "mWhitePanel");
            this.mWhitePanel.Name = "mWhitePanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mLstItems
            // 
            this.mLstItems.Activation = ItemActivation.OneClick;
            resources.ApplyResources(this.mLstItems, "mLstItems");
            this.mLstItems.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.mLstItems.Cursor = Cursors.Hand;
            this.mLstItems.FullRowSelect = true;
            this.mLstItems.GridLines = true;
            this.mLstItems.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.mLstItems.HideSelection = false;
            this.mLstItems.MultiSelect = false;
            this.mLstItems.Name = "mLstItems";
            this.mLstItems.UseCompatibleStateImageBehavior = false;
            this.mLstItems.View = View.Details;
            this.mLstItems.OnItemSelected += new Action<ListViewItem>(this.OnHoverListItemSelected);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // mLinePanel
            // 
            this.mLinePanel.BackColor = SystemColors.ControlDark;
            resources.ApplyResources(this.mLinePanel, "mLinePanel");
            this.mLinePanel.Name = "mLinePanel";
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            this.mBtnCancel.Click += new EventHandler(this.OnBtnCancelClick);
            // 
            // XmlImportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mMainPanel);
            this.Controls.Add(this.mBtnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XmlImportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Load += new EventHandler(this.OnLoad);
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.mMainPanel.ResumeLayout(false);
            this.mWhitePanel.ResumeLayout(false);
            this.mWhitePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
