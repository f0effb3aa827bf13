/*
 * Runs the test trace configuration dialog. Initialize loads a settings snapshot from the view
 * controller's configuration service before the designer controls are built.
 * InitializeConfigurationPages registers the fixed pages, adding the buffer page only when the
 * system buffer is available, and then adds one generated button and controller for each native
 * page the service reports. Help requests for fixed pages map to their topics, while native pages
 * may handle help themselves. Native pages are detached only when a close goes through, and dialog
 * commands refresh only the global buffer values in place.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.Common;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    public partial class TestTraceConfigurationDialog : ConfigurationDialogBaseForm
    {
        /// <summary>
        /// Maps each generated button to its native page controller; it is used to route help and
        /// to detach pages when the dialog closes.
        /// </summary>
        private IDictionary<ButtonItem, NativeConfigurationPageController> mNativeConfigurationPages;

        #region construction / destruction

        public TestTraceConfigurationDialog(TestTraceViewController controller, UInt32 pageIndex)
            : base(pageIndex)
        {
            Initialize(controller);
        }

        public TestTraceConfigurationDialog(TestTraceViewController controller)
        {
            Initialize(controller);
        }

        /// <summary>
        /// Shared by both constructors. Settings is loaded before InitializeComponent runs.
        /// </summary>
        private void Initialize(TestTraceViewController controller)
        {
            TestTraceViewController = controller;

            mNativeConfigurationPages = new Dictionary<ButtonItem, NativeConfigurationPageController>();

            // Replaces Settings entirely. If there is no controller or configuration service,
            // Settings remains null.
            UpdateSettings(false);

            InitializeComponent();
            // Only the font family and style change; the current size is kept.
            Font = new System.Drawing.Font("Microsoft Sans Serif", Font.Size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            MinimumSize = Size;
            // The window may grow to one and a half times its designed size. For example, a 400 by
            // 300 form can be resized between 400x300 and 600x450.
            MaximumSize = new System.Drawing.Size((int)(1.5 * Width), (int)(1.5 * Height));
        }

        #endregion

        #region public properties

        public TestTraceSettings Settings { get; set; }

        internal TestTraceViewController TestTraceViewController { get; private set; }

        #endregion


        /// <summary>
        /// With true, only the buffer values are merged into the existing Settings, which must then
        /// be non-null. With false, Settings is replaced by a new snapshot. Without a controller or
        /// service, nothing changes.
        /// </summary>
        private void UpdateSettings(bool globalSettingsOnly)
        {
            if (TestTraceViewController != null && TestTraceViewController.TraceConfigurationService != null)
            {
                if (globalSettingsOnly)
                    Settings.UpdateGlobalSettings(TestTraceViewController.TraceConfigurationService.GetTestTraceSettings());
                else
                    Settings = TestTraceViewController.TraceConfigurationService.GetTestTraceSettings();
            }
            return;
        }


        /// <summary>
        /// Initializes the dialgog with all pages.
        /// </summary>
        protected override void InitializeConfigurationPages()
        {
            AddConfigurationPage(mGeneralBtn, new PageGeneralCfg(this));
            AddConfigurationPage(mColumnsBtn, new PageColumnsCfg(this));
            // The buffer button stays in the panel even when this page is skipped.
            if (TestTraceViewController != null && TestTraceViewController.IsSystemBufferAvailable)
                AddConfigurationPage(mBufferBtn, new PageBufferCfg(this));

            AddConfigurationPage(mViewBtn, new PageViewCfg(this));

            // add configuration pages of the native component
            IDictionary<string, INativeConfigurationPageHolder> nativeConfigurationPages = new Dictionary<string, INativeConfigurationPageHolder>();
            if (TestTraceViewController != null && TestTraceViewController.TraceConfigurationService != null)
                TestTraceViewController.TraceConfigurationService.GetNativeConfigurationPages(nativeConfigurationPages);

            // Native page IDs continue after the items already in the panel. With the four
            // designer buttons present, the first native page gets 5 and the next one 6, whether
            // or not the buffer page was registered.
            uint pageID = Convert.ToUInt32(mButtonsPanel.Items.Count + 1);
            foreach (KeyValuePair<string, INativeConfigurationPageHolder> pageEntry in nativeConfigurationPages)
            {
                ButtonItem pageButton = new ButtonItem();
                pageButton.Text = pageEntry.Key;
                // The button is placed in the panel before the page is registered with it.
                mButtonsPanel.Items.Add(pageButton);
                NativeConfigurationPageController pageController = new NativeConfigurationPageController(pageEntry.Value);
                pageController.PageID = pageID;
                AddConfigurationPage(pageButton, pageController);
                mNativeConfigurationPages.Add(pageButton, pageController);
                pageID++;
            }
        }


        /// <summary>
        /// Overrides method.
        /// </summary>
        protected override void ShowHelp()
        {
            if (TestTraceViewController != null && TestTraceViewController.TraceHostApplication != null)
            {
                // A nonzero HelpID is translated to a help topic. A zero HelpID takes the native
                // page path.
                if (HelpID != 0)
                {
                    TraceHelpID traceHelpID = TraceHelpID.TraceOverview;
                    switch (HelpID)
                    {
                        case (uint)ConfigurationPageHelpID.GeneralPage: traceHelpID = TraceHelpID.ConfigDlgGeneral; break;
                        case (uint)ConfigurationPageHelpID.ColumnsPage: traceHelpID = TraceHelpID.ConfigDlgColumns; break;
                        case (uint)ConfigurationPageHelpID.BufferPage: traceHelpID = TraceHelpID.ConfigDlgBuffer; break;
                        case (uint)ConfigurationPageHelpID.ViewPage: traceHelpID = TraceHelpID.ConfigDlgView; break;
                        // Any unrecognised HelpID falls back to the overview topic.
                        default: traceHelpID = TraceHelpID.TraceOverview; break;
                    }

                    TestTraceViewController.TraceHostApplication.ShowHelp(traceHelpID);
                }
                else
                {
                    // Get native. Cancel if handled.
                    if (mNativeConfigurationPages.ContainsKey(SelectedButton))
                    {
                        var nativeController = mNativeConfigurationPages[SelectedButton];
                        var isHandled = nativeController.ShowHelp();
                        if (isHandled)
                            return;
                    }
                    TestTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.TraceOverview);
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Runs only when the close was not cancelled, so a cancelled close leaves the native
            // pages attached and the map intact.
            if (!e.Cancel)
            {
                foreach (KeyValuePair<ButtonItem, NativeConfigurationPageController> pageEntry in mNativeConfigurationPages)
                    pageEntry.Value.DetachFromParent();
                mNativeConfigurationPages.Clear();
            }
        }

        /// <summary>
        /// Specific dialog stuff.
        /// </summary>
        internal void OnDialogCommandClicked(ControlCommandEventArgs e)
        {
            if (TestTraceViewController != null)
            {
                TestTraceViewController.OnControlCommandClicked(e);
                // Only buffer values are refreshed, so edits held in the other settings sections
                // of the dialog are not overwritten by the new snapshot.
                UpdateSettings(true);
            }
        }
    }
}
