/*
 * Builds the trace configuration dialog: a navigation panel of page buttons, each bound to a page
 * controller that reads and writes the shared Settings object. Settings are loaded from the
 * controller's configuration service during construction. Built-in pages are registered on
 * designer buttons, and any native pages the service supplies get new buttons with IDs numbered
 * after them. Native pages are tracked so help requests can be routed to them and so they are
 * detached once the dialog actually closes. Commands raised from pages go to the trace view
 * controller, after which global settings are reloaded into the existing Settings object.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Vector.Common.Forms;

namespace JaldaNex.Trace
{
    public class TraceConfigurationDialog : ConfigurationDialogBaseForm
    {
        /// <summary>
        /// Native pages keyed by the buttons created for them; filled in
        /// InitializeConfigurationPages, consulted by ShowHelp and emptied in OnFormClosing.
        /// </summary>
        private IDictionary<ButtonItem, NativeConfigurationPageController> mNativeConfigurationPages;

        private System.ComponentModel.IContainer components = null;
        private ButtonItem mGeneralBtn;
        private ButtonItem mColumnsBtn;
        private ButtonItem mBufferBtn;
        private ButtonItem mViewBtn;

        /// <summary>
        /// Stays null when there is no controller or configuration service; the pages check for
        /// that before use.
        /// </summary>
        public TraceSettings Settings { get; set; }

        internal TraceViewController TraceViewController { get; private set; }

        /// <summary>
        /// Passes pageIndex to the base form, then loads settings and builds the layout the same
        /// way as the other constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The pageIndex is passed to the base dialog which makes an internal reference to the pageIndex.")]
        public TraceConfigurationDialog(TraceViewController controller, uint pageIndex)
            : base(pageIndex)
        {
            Initialize(controller);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The pageIndex is passed to the base dialog which makes an internal reference to the pageIndex.")]
        public TraceConfigurationDialog(TraceViewController controller)
        {
            Initialize(controller);
        }

        /// <summary>
        /// Settings are fetched before InitializeComponent, and the size limits are taken after it,
        /// once the designer size has been applied.
        /// </summary>
        void Initialize(TraceViewController controller)
        {
            this.TraceViewController = controller;
            mNativeConfigurationPages = new Dictionary<ButtonItem, NativeConfigurationPageController>();

            // load settings 
            UpdateSettings(false);

            InitializeComponent();

            // Keeps the current font size but forces this face and a regular style.
            this.Font = new Font("Microsoft Sans Serif", Font.Size, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            // resize constraints
            this.MinimumSize = this.Size;
            this.MaximumSize = new Size((int)(1.5 * this.Width), (int)(1.5 * this.Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With globalSettingsOnly, the existing Settings object is updated in place through
        /// UpdateGlobalSettings, so it must already exist. Otherwise Settings is replaced by a
        /// fresh object from the service. With no controller or service, nothing changes.
        /// </summary>
        private void UpdateSettings(bool globalSettingsOnly)
        {
            // load settings 
            if (this.TraceViewController != null && this.TraceViewController.TraceConfigurationService != null)
            {   
                if (globalSettingsOnly)
                {
                    Settings.UpdateGlobalSettings(this.TraceViewController.TraceConfigurationService.GetTraceSettings());
                }
                else
                {
                    Settings = this.TraceViewController.TraceConfigurationService.GetTraceSettings();
                }
            }
        }

        protected override void InitializeConfigurationPages()
        {
            // Configuration pages. 
            this.AddConfigurationPage(mGeneralBtn, new PageGeneralCfg(this));
            this.AddConfigurationPage(mColumnsBtn, new PageColumnsCfg(this));
            // The Buffer page is registered only when the controller reports a system buffer is
            // available.
            if (this.TraceViewController != null && this.TraceViewController.IsSystemBufferAvailable)
            {
                this.AddConfigurationPage(mBufferBtn, new PageBufferCfg(this));
            }
            this.AddConfigurationPage(mViewBtn, new PageViewCfg(this));

            IDictionary<string, INativeConfigurationPageHolder> customPageHolders = new Dictionary<string, INativeConfigurationPageHolder>();

            if (this.TraceViewController != null && this.TraceViewController.TraceConfigurationService != null)
            {
                this.TraceViewController.TraceConfigurationService.GetNativeConfigurationPages(customPageHolders);
            }
            // Native page IDs follow the panel's existing buttons. With the four designer buttons,
            // the first native page gets 5 and the next gets 6, which keeps them clear of IDs 1 to
            // 4 used in ShowHelp.
            uint pageId = (uint)mButtonsPanel.Items.Count + 1;
            foreach (KeyValuePair<string, INativeConfigurationPageHolder> kvp in customPageHolders)
            {
                ButtonItem button = new ButtonItem();
                button.Text = kvp.Key;
                mButtonsPanel.Items.Add(button);
                NativeConfigurationPageController controller = new NativeConfigurationPageController(kvp.Value);
                controller.PageID = pageId;
                this.AddConfigurationPage(button, controller);
                // Recorded so that ShowHelp and OnFormClosing can find this controller by its
                // button.
                mNativeConfigurationPages.Add(button, controller);
                pageId++;
            }
        }

        protected override void ShowHelp()
        {
            if (this.TraceViewController != null && this.TraceViewController.TraceHostApplication != null)
            {
                // A nonzero HelpID selects a built-in topic, and an ID outside 1 to 4 falls back
                // to the overview topic.
                if (HelpID != 0)
                {
                    // determine which help page should we show. 
                    TraceHelpID helpID = TraceHelpID.TraceOverview;
                    switch (HelpID)
                    {
                        case PageGeneralCfg.pageID:
                            helpID = TraceHelpID.ConfigDlgGeneral;
                            break;
                        case 2:
                            helpID = TraceHelpID.ConfigDlgColumns;
                            break;
                        case 3:
                            helpID = TraceHelpID.ConfigDlgBuffer;
                            break;
                        case PageViewCfg.pageID:
                            helpID = TraceHelpID.ConfigDlgView;
                            break;
                    }
                    this.TraceViewController.TraceHostApplication.ShowHelp(helpID);
                }
                else if (mNativeConfigurationPages.ContainsKey(SelectedButton) && mNativeConfigurationPages[SelectedButton].ShowHelp())
                {
                    // nothing to be done. 
                }
                else
                {
                    // Reached when HelpID is 0 and either the selected button is not a native page
                    // or that page's own ShowHelp returned false.
                    this.TraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.TraceOverview);
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Native pages are detached only when the close is not cancelled, so a cancelled close
            // leaves them attached and tracked.
            if (!e.Cancel)
            {
                foreach (KeyValuePair<ButtonItem, NativeConfigurationPageController> kvp in mNativeConfigurationPages)
                {
                    kvp.Value.DetachFromParent();
                }
                // Emptying the map means ShowHelp no longer routes requests to detached pages.
                mNativeConfigurationPages.Clear();
            }
        }

        internal void OnDialogCommandClicked(ControlCommandEventArgs e)
        {
            if (this.TraceViewController != null)
            {
                this.TraceViewController.OnControlCommandClicked(e);
                // Merges only the global settings into the existing object instead of replacing
                // it.
                UpdateSettings(true);
            }
        }

        /// <summary>
        /// Adds the four buttons to the panel in this order; their count sets where native page IDs
        /// start.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceConfigurationDialog));
            this.mGeneralBtn = new ButtonItem();
            this.mColumnsBtn = new ButtonItem();
            this.mBufferBtn = new ButtonItem();
            this.mViewBtn = new ButtonItem();
            this.mNavigationPanel.SuspendLayout();
            this.mNavigationArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // mHelp
            // 
            resources.ApplyResources(this.mHelp, "mHelp");
            // 
            // mCancel
            // 
            resources.ApplyResources(this.mCancel, "mCancel");
            // 
            // mOK
            // 
            resources.ApplyResources(this.mOK, "mOK");
            // 
            // mNavigationPanel
            // 
            resources.ApplyResources(this.mNavigationPanel, "mNavigationPanel");
            // 
            // mButtonsPanel
            // 
            resources.ApplyResources(this.mButtonsPanel, "mButtonsPanel");
            this.mButtonsPanel.BackgroundStyle.BackColor = SystemColors.Window;
            this.mButtonsPanel.BackgroundStyle.BorderColor = SystemColors.Window;
            this.mButtonsPanel.BackgroundStyle.Class = "ItemPanel";
            this.mButtonsPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.mButtonsPanel.Items.AddRange(new BaseItem[] {
                this.mGeneralBtn,
                this.mColumnsBtn,
                this.mBufferBtn,
                this.mViewBtn});
            // 
            // mConfigurationPagePanel
            // 
            resources.ApplyResources(this.mConfigurationPagePanel, "mConfigurationPagePanel");
            // 
            // mNavigationArea
            // 
            resources.ApplyResources(this.mNavigationArea, "mNavigationArea");
            // 
            // mShowMoreButton
            // 
            resources.ApplyResources(this.mShowMoreButton, "mShowMoreButton");
            // 
            // mGeneralBtn
            // 
            this.mGeneralBtn.ColorTable = eButtonColor.Flat;
            resources.ApplyResources(this.mGeneralBtn, "mGeneralBtn");
            this.mGeneralBtn.ForeColor = SystemColors.ControlText;
            this.mGeneralBtn.ImagePaddingVertical = 5;
            this.mGeneralBtn.Name = "mGeneralBtn";
            // 
            // mColumnsBtn
            // 
            this.mColumnsBtn.ColorTable = eButtonColor.Flat;
            resources.ApplyResources(this.mColumnsBtn, "mColumnsBtn");
            this.mColumnsBtn.ForeColor = SystemColors.ControlText;
            this.mColumnsBtn.ImagePaddingVertical = 5;
            this.mColumnsBtn.Name = "mColumnsBtn";
            // 
            // mBufferBtn
            // 
            this.mBufferBtn.ColorTable = eButtonColor.Flat;
            resources.ApplyResources(this.mBufferBtn, "mBufferBtn");
            this.mBufferBtn.ForeColor = SystemColors.ControlText;
            this.mBufferBtn.ImagePaddingVertical = 5;
            this.mBufferBtn.Name = "mBufferBtn";
            // 
            // mViewBtn
            // 
            this.mViewBtn.ColorTable = eButtonColor.Flat;
            resources.ApplyResources(this.mViewBtn, "mViewBtn");
            this.mViewBtn.ForeColor = SystemColors.ControlText;
            this.mViewBtn.ImagePaddingVertical = 5;
            this.mViewBtn.Name = "mViewBtn";
            // 
            // TraceConfigurationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TraceConfigurationDialog";
            this.mNavigationPanel.ResumeLayout(false);
            this.mNavigationPanel.PerformLayout();
            this.mNavigationArea.ResumeLayout(false);
            this.mNavigationArea.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
