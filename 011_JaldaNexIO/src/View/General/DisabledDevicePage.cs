/*
 * Shows a settings page for a disabled device with two links; clicking one asks the navigator
 * service to switch the device to standard or custom mode and passes this page along with the
 * request.
 */
using System.Windows.Forms;
using JaldaNex.IO.View.Navigator;

namespace JaldaNex.IO.View.General
{
    internal partial class DisabledDevicePage : UserControl, ISettingsPage
    {
        public static string TabTitle
        {
            get
            {
                return Properties.LocalStrings.TabTitle_Welcome;
            }
        }

        public Control PageControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so code that reaches the page through
        /// ISettingsPage gets the disabled-device title, while the public static TabTitle returns
        /// the welcome title.
        /// </summary>
        string ISettingsPage.TabTitle
        {
            get
            {
                return Properties.LocalStrings.TabTitle_DeviceDisabled;
            }
        }

        public void ApplyChanges()
        {
            
        }

        public void RefreshUiFromModel()
        {
        }

        private readonly INavigatorService mService;
        private IOHelpPages mHelpPage;

        public IOHelpPages HelpPage
        {
            get
            {
                return mHelpPage;
            }
        }
        
        public DisabledDevicePage(INavigatorService service, IOHelpPages helpPage)
        {
            InitializeComponent();
            mService = service;
            mHelpPage = helpPage;
        }

        /// <summary>
        /// Both links share this handler and are told apart by reference comparison with the
        /// sender; any other sender does nothing.
        /// </summary>
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == mLnkDefault)
            {
                mService.ChangeDeviceMode(this, ConfigType.Standard);
            }
            else if (sender == mLnkCustom)
            {
                mService.ChangeDeviceMode(this, ConfigType.Custom);
            }
        }
    }
}
