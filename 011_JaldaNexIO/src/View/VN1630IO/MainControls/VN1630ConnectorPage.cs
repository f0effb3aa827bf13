/*
 * Shows a connector diagram for the configured hardware variant as a settings page. The
 * constructor stores the config and its collaborators, then calls RefreshUiFromModel, which picks
 * a drawing data source by variant and gives it to the canvas created in InitializeComponent.
 * ApplyChanges does nothing.
 */
using System.Windows.Forms;
using JaldaNex.IO.View.VN1630IO.VectorDrawings;
using JaldaNex.IO.VN1630IO;

namespace JaldaNex.IO.View.VN1630IO.MainControls
{
    internal partial class VN1630ConnectorPage : UserControl, ISettingsPage
    {
        private readonly IVN1630IOConfig mConfig;
        private readonly IConfigObserver mConfigObserver;
        private readonly IHelpPageShower mHelpPageShower;

        public VN1630ConnectorPage(IVN1630IOConfig config, IConfigObserver configObserver, IHelpPageShower helpPageShower)
        {
            // Must run first, because it creates mVectorCanvas, which RefreshUiFromModel assigns
            // to.
            InitializeComponent();

            mHelpPageShower = helpPageShower;
            mConfig = config;
            mConfigObserver = configObserver;
            // Called only after mConfig is set, since the variant lookup reads mConfig.Variant.
            RefreshUiFromModel();
        }

        #region ISettingsPage implementation
        public Control PageControl
        {
            get { return this; }
        }

        public IOHelpPages HelpPage
        {
            get { return IOHelpPages.VNIOConnector; }
        }

        public string TabTitle
        {
            get { return Properties.LocalStrings.TabTitle_ConnectorView; }
        }

        public void ApplyChanges()
        {
            // Nothing to do here
        }

        public void RefreshUiFromModel()
        {
            // Set the drawing datasource to the one matching the hardware variant
            VN1600Variant variant = VN1600Variants.Variants[mConfig.Variant];
            // VN5600 and VN7640 share the VN5640 drawing, and any variant not matched below falls
            // back to the VN1630 drawing.
            if (variant.VariantId == VariantId.VN8810)
            {
                mVectorCanvas.DrawingDataSource = new VN8810ConnectorDrawing(mConfig);
            }
            else if (variant.VariantId == VariantId.VN5600 || variant.VariantId == VariantId.VN7640)
            {
                mVectorCanvas.DrawingDataSource = new VN5640ConnectorDrawing(mConfig);
            }
            else if (variant.VariantId == VariantId.VN5610A)
            {
                mVectorCanvas.DrawingDataSource = new VN5610AConnectorDrawing(mConfig);
            }
            else
            {
                mVectorCanvas.DrawingDataSource = new VN1630ConnectorDrawing(mConfig);
            }
        }
        #endregion
    }
}
