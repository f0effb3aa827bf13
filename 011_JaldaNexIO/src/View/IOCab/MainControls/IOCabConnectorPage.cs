/*
 * Displays an IOCab connector drawing: the page builds an IOCabConnectorDrawing from the config
 * and hands it to the vector canvas to render, and it never writes to the config.
 */
using System.Windows.Forms;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.View.IOCab.VectorDrawings;

namespace JaldaNex.IO.View.IOCab.MainControls
{
    internal partial class IOCabConnectorPage : UserControl, ISettingsPage
    {
        private readonly IIOCabConfig mConfig;
        private readonly IConfigObserver mConfigObserver;
        private readonly IHelpPageShower mHelpPageShower;

        public IOCabConnectorPage(IIOCabConfig config, IConfigObserver configObserver, IHelpPageShower helpPageShower)
        {
            InitializeComponent();
            mHelpPageShower = helpPageShower;
            mConfig = config;
            mConfigObserver = configObserver;
            // This call must come after InitializeComponent because it assigns to mVectorCanvas,
            // which exists only once the designer code has created it.
            RefreshUiFromModel();
        }


        #region ISettingsPage Members

        public Control PageControl
        {
            get 
            {
                return this;
            }
        }

        public IOHelpPages HelpPage
        {
            get { return IOHelpPages.IOCabConnector; }
        }
        

        public string TabTitle
        {
            get
            {
                return Properties.LocalStrings.TabTitle_ConnectorView;
            }
        }

        public void ApplyChanges()
        {
        }

        public void RefreshUiFromModel()
        {
            // Each refresh replaces the drawing with a new one built from the current config, so
            // changes made elsewhere appear on the canvas.
            mVectorCanvas.DrawingDataSource = new IOCabConnectorDrawing(mConfig);
        }

        #endregion
    }
}
