namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common
{
    using System;
    using System.Windows.Forms;

    using UI.UserControls.Tooltips;

    using ZenraRo.SensorConfigurator.Source.Common;

    /// <summary>
    /// Common Base Class for settings pages with extended functionality.
    /// </summary>
    internal class SettingsPageBase : UserControl
    {
        /// <summary>
        /// Tooltip manager.
        /// Use this instance of the tooltip manager for all tooltips inside the page.
        /// </summary>
        protected readonly ToolTipManager ToolTipManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsPageBase"/> class.
        /// </summary>
        protected SettingsPageBase()
        {
            // Tooltip setup.
            this.ToolTipManager = new ToolTipManager(this, 400u);

            // register to the base class events
            this.HandleDestroyed += this.OnHandleDestroyed;
            // Visible reports the effective state, so this also fires when a parent container is
            // hidden, not only when this page itself is hidden.
            this.VisibleChanged += this.SettingsPageBase_VisibleChanged;
        }

        /// <summary>
        /// Gets or sets the help page of this page.
        /// </summary>
        public HelpPages HelpPage { get; protected set; }

        /// <summary>
        /// Gets or sets the link to the settings page service to interact with the SCM.
        /// </summary>
        public ISettingsPageService SettingsPageService { get; set; }

        /// <summary>
        /// Show/Hide the page depending on the given license level(s)
        /// </summary>
        /// <param name="licenseLevel">The current license level</param>
        public virtual void ApplyLicenseRestrictions(LicenseLevels licenseLevel)
        {
        }

        /// <summary>
        /// This method is called when the window handle is destroyed. This method
        /// will cause the tooltips to be cleaned up.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">the event parameters.</param>
        private void OnHandleDestroyed(object sender, EventArgs e)
        {
            // The handle can be destroyed without a prior hide, for example on disposal or handle
            // recreation, so tooltips are cleaned up here as well.
            this.ToolTipManager.CleanUp();
        }

        /// <summary>
        /// Directly apply grid refresh (for theme changes)
        /// </summary>
        public virtual void RefreshGuiSettings()
        {
        }

        /// <summary>
        /// Resumes the tooltips.
        /// </summary>
        public void ResumeTooltips()
        {
            // Counterpart to SuspendTooltips; callers are expected to pair the two calls.
            this.ToolTipManager.Resume();
        }

        /// <summary>
        /// Called when [visible changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SettingsPageBase_VisibleChanged(object sender, EventArgs e)
        {
            // Window is now hidden => close all tooltips. (otherwise "they would live on in memory"
            if (!this.Visible)
            {
                // Runs on every hide, so tooltips are cleaned up again each time the page is shown
                // and hidden. CleanUp can therefore be called repeatedly over the page's life, and
                // again when the handle is destroyed.
                this.ToolTipManager.CleanUp();
            }
        }

        /// <summary>
        /// Suspends the tooltips.
        /// </summary>
        public void SuspendTooltips()
        {
            // Suspend and Resume go to the same shared manager, so a suspend here affects every
            // tooltip registered by this page, including those in derived pages.
            this.ToolTipManager.Suspend();
        }
    }
}
