using System.Windows.Forms;

using JaldaNex.IO.IOPiggy;
using JaldaNex.IO.View.IOPiggy.VectorDrawings;

namespace JaldaNex.IO.View.IOPiggy.MainControls
{
    /// <summary>
    /// The settings page for the IOPiggy connector details.
    /// </summary>
    internal partial class IOPiggyConnectorPage : UserControl, ISettingsPage
    {
        private readonly IIOPiggyConfig mConfig;
        private readonly IConfigObserver mConfigObserver;
        private readonly IHelpPageShower mHelpPageShower;

        // ---------------------------------------------------------------------------------------------
        // constructors & destructor
        // ---------------------------------------------------------------------------------------------
        public IOPiggyConnectorPage(
            IIOPiggyConfig config,
            IConfigObserver configObserver,
            IHelpPageShower helpPageShower)
        {
            // Must run first, because it creates mVectorCanvas, which RefreshUiFromModel draws
            // into.
            InitializeComponent();
            
            mHelpPageShower = helpPageShower;

            mConfig = config;
            mConfigObserver = configObserver;

            // Must come after mConfig is assigned, since the drawing is built from it.
            RefreshUiFromModel();
        }
        
        // ---------------------------------------------------------------------------------------------
        // public properties
        // ---------------------------------------------------------------------------------------------
        #region ISettingsPage
        /// <summary>
        /// The UserControl with the settings to be shown in the Settings dialog.
        /// </summary>
        public Control PageControl
        {
            get { return this; }
        }

        /// <summary>
        /// Which help page this settings page provides access to.
        /// </summary>
        public IOHelpPages HelpPage
        {
            get { return IOHelpPages.IOPiggyConnector; }
        }

        /// <summary>
        /// The title of this tab page.
        /// </summary>
        public string TabTitle
        {
            get { return Properties.LocalStrings.TabTitle_ConnectorView; }
        }

        /// <summary>
        /// This page holds no editable settings.
        /// </summary>
        public void ApplyChanges()
        {
        }

        #endregion

        /// <summary>
        /// Show the current config and update the controls
        /// </summary>
        public void RefreshUiFromModel()
        {
            // A new drawing is built on every call so that the connector view shows the config as
            // it is now. The canvas lays it out on the 1400 x 900 area set in the designer.
            mVectorCanvas.DrawingDataSource = new IOPiggyConnectorDrawing(mConfig);
        }
    }
}
