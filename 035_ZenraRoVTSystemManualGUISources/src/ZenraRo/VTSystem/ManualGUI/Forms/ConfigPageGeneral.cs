using System;
using System.Windows.Forms;
using Vector.Common.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    ///  Configuration page: general page.
    /// </summary>
    public partial class ConfigPageGeneral :
        Vector.Common.Forms.ConfigurationPageView, IConfigurationPageController
    {
        /// <summary>
        ///  Standard constructor.
        /// </summary>
        /// <param name="mainController">Main controller interface.</param>
        public ConfigPageGeneral(
            IMainController mainController)
        {
            // InitializeComponent must run first: it creates the controls and sets their 30..5000
            // range and 1000 default before the stored settings are loaded.
            InitializeComponent();
            mMainController = mainController;
            // NumericUpDown throws ArgumentOutOfRangeException when the stored rate lies outside
            // 30..5000, so out-of-range settings stop the page from being constructed.
            numTimeSchematics.Value = SingletonBase<AppSettingsProvider>.Instance.SchematicsSysvarUpdateRateMs;
            numTimeSidebar.Value = SingletonBase<AppSettingsProvider>.Instance.ChannelStateUpdateRateMs;
            chxAutoExpand.Checked = SingletonBase<AppSettingsProvider>.Instance.AutoexpandGroups;
        }

        /// <summary>
        ///  Page ID of this ConfigPage.
        /// </summary>
        public uint PageID
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        ///  Help ID of this ConfigPage.
        /// </summary>
        public uint HelpID
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        ///  SavePageData is called before displaying the ConfigPageView and
        ///  after the user klicked the OK-Button
        /// </summary>
        public bool SavePageData()
        {
            // Only a page the user actually opened writes back; an unopened page returns false, so
            // its untouched controls never overwrite the stored settings.
            if (!mWasOpened)
            {
                return false;
            }

            // The casts are exact, because both controls keep the designer's zero decimal places
            // and the 30..5000 range fits in an int.
            SingletonBase<AppSettingsProvider>.Instance.SchematicsSysvarUpdateRateMs = (int)numTimeSchematics.Value;
            SingletonBase<AppSettingsProvider>.Instance.ChannelStateUpdateRateMs = (int)numTimeSidebar.Value;
            SingletonBase<AppSettingsProvider>.Instance.AutoexpandGroups = chxAutoExpand.Checked;

            // The new rates take effect only when the controller reloads them, so this call has to
            // follow the writes above.
            mMainController.RefreshCycleTimes();
            return true;
        }

        /// <summary>
        ///  CancelPageData is called if the user clicked the Cancel-Button
        /// </summary>
        public virtual void CancelPageData()
        {
        }

        #region IClosableView Members

        /// <summary>
        ///  Property getter to access the ConfigPageView form
        /// </summary>
        public System.Windows.Forms.Control ConfigurationPageView
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        ///  OnViewOpening is called *before* the ConfigPageView form is shown
        /// </summary>
        public void OnViewOpening()
        {
            // This flag is the only thing that enables SavePageData.
            mWasOpened = true;
        }

        /// <summary>
        ///  OnViewOpened is called *after* the ConfigPageView form is shown
        /// </summary>
        public void OnViewOpened()
        {
        }

        /// <summary>
        ///  OnViewClosing is called when the ConfigPageView form is closing
        ///  
        ///  Return the result whether the closing process shall be continued or not.
        ///  Possibly this method contains some form verification functionality which
        ///  is able to prevent closing the configuration dialog under some special
        ///  conditions, e. g.unvalid but required entries.
        ///  In this case    False  should be returned to continue viewing the form.
        /// </summary>
        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        /// <summary>
        ///  OnViewClosed is called *after* the ConfigPageView form has been closed
        /// </summary>
        public void OnViewClosed()
        {
        }
        #endregion
        

        private void btnClear_Click(object sender, EventArgs e)
        {
            DialogResult res =
                MessageBox.Show(Sources.Resources.Strings.GeneralStrings.ClearAllLabelsText,
                    Sources.Resources.Strings.GeneralStrings.ClearAllLabelsCaption, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation);
            if (res == DialogResult.OK)
            {
                // Clearing happens only after OK; Cancel or closing the prompt leaves the labels
                // unchanged.
                SingletonBase<LabelDatabase>.Instance.ClearAllLabels();
                // The button stays disabled for the rest of this page's life, which prevents
                // repeated clears of a database that is already empty.
                btnClear.Enabled = false;
                // The views are refreshed so they stop showing labels that no longer exist.
                mMainController.RefreshViews();
            }
        }

        private readonly IMainController mMainController;
        private bool mWasOpened;
    }
}
