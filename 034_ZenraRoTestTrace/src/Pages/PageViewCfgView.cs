using System;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// View page of the test trace configuration dialog: the font, decimal places and highlighting of
    /// the trace are global trace settings, which the button opens on the native side.
    /// </summary>
    public class PageViewCfgView : ConfigurationPageView
    {
        /// <summary>
        /// Set by the page controller; while null, the button does nothing.
        /// </summary>
        internal TestTraceConfigurationDialog MainDialog;

        private Label mInfoLabel;
        private Button mGlobalSettings;

        public PageViewCfgView()
            : base()
        {
            mInfoLabel = new Label();
            mInfoLabel.Text = "Font, decimal places and highlighting:";
            mInfoLabel.AutoSize = true;
            mInfoLabel.Location = new System.Drawing.Point(12, 16);
            mGlobalSettings = new Button();
            mGlobalSettings.Name = "mGlobalSettings";
            mGlobalSettings.Text = "Global Settings...";
            mGlobalSettings.Image = ResourcesTrace.GlobalOptions;
            mGlobalSettings.TextImageRelation = TextImageRelation.ImageBeforeText;
            mGlobalSettings.AutoSize = true;
            mGlobalSettings.Location = new System.Drawing.Point(12, 44);
            mGlobalSettings.Click += new EventHandler(mGlobalSettings_Click);
            Controls.Add(mInfoLabel);
            Controls.Add(mGlobalSettings);
        }

        /// <summary>
        /// Updates the page view with the view settings (the test trace has no view settings of its own).
        /// </summary>
        internal void UpdateViewSettings(TestTraceViewSettings settings)
        {
        }

        /// <summary>
        /// Opens the global trace settings on the native side.
        /// </summary>
        internal void PerformGlobalSettings()
        {
            if (MainDialog != null)
            {
                MainDialog.OnDialogCommandClicked(new ControlCommandEventArgs(ControlCommand.GlobalTraceSettingsSelect));
            }
        }

        private void mGlobalSettings_Click(object sender, EventArgs e)
        {
            PerformGlobalSettings();
        }
    }
}
