/*
 * Shows one IP configuration presenter in a vertical property grid with rows for subnet address,
 * subnet mask or prefix, Ethernet segment and the two multicast AEP choices. The constructor
 * builds every row once, and the three choice rows get combo boxes from CreateComboBox, which
 * hooks each one to the shared close-on-pick handler. InitializePropertyGrid fills those lists
 * from the controller and shows either the mask row or the prefix row, chosen by the runtime type
 * of the configuration. It then extends the category caption and binds the presenter last.
 */
namespace ZenraRo.BBGUI.SomeIP
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Rows;
    using Vector.Common.DevExpress;

    /// <summary>
    /// Property grid of an IPv4 or IPv6 configuration: subnet address, mask or prefix, Ethernet
    /// segment and multicast AEPs.
    /// </summary>
    internal class IPConfigPropertyView : UserControl
    {
        #region Private Fields
        private readonly NetworkSettingsController mController;
        private readonly XtraVerticalGridGeneralService mPropertyGridGeneralService;
        private readonly PropertyGridControl mPropertyGridControl;
        private readonly CategoryRow mCategoryIPConfig;
        /// <summary>
        /// The mask and prefix rows are both always built; InitializePropertyGrid hides whichever
        /// one does not fit the bound configuration.
        /// </summary>
        private readonly PGridEditorRow mRowSubNetMask;
        private readonly PGridEditorRow mRowPrefix;
        private readonly RepositoryItemComboBox mCmbBoxEthernetSegment;
        private readonly RepositoryItemComboBox mCmbBoxMulticastAEP;
        /// <summary>
        /// Filled from the same controller method as mCmbBoxMulticastAEP, but through a separate
        /// call into its own items collection.
        /// </summary>
        private readonly RepositoryItemComboBox mCmbBoxSDMulticastAEP;
        #endregion

        public IPConfigPropertyView(NetworkSettingsController controller)
        {
            DoubleBuffered = true;
            mController = controller;

            mPropertyGridControl = new PropertyGridControl { Dock = DockStyle.Fill, Name = "mPropertyGridControl" };
            mCategoryIPConfig = new CategoryRow("IP Configuration");
            mRowSubNetMask = new PGridEditorRow("SubNetMask");
            mRowSubNetMask.Properties.Caption = "Subnet Mask";
            mRowPrefix = new PGridEditorRow("Prefix");
            mRowPrefix.Properties.Caption = "Prefix";
            mCmbBoxEthernetSegment = CreateComboBox();
            mCmbBoxMulticastAEP = CreateComboBox();
            mCmbBoxSDMulticastAEP = CreateComboBox();
            var rowSubNetAddress = new PGridEditorRow("SubNetAddress");
            rowSubNetAddress.Properties.Caption = "Subnet Address";
            var rowEthernetSegment = new PGridEditorRow("EthernetSegment");
            rowEthernetSegment.Properties.Caption = "Ethernet Segment";
            rowEthernetSegment.Properties.RowEdit = mCmbBoxEthernetSegment;
            var rowMulticastAEP = new PGridEditorRow("MulticastAEP");
            rowMulticastAEP.Properties.Caption = "Multicast AEP";
            rowMulticastAEP.Properties.RowEdit = mCmbBoxMulticastAEP;
            var rowSDMulticastAEP = new PGridEditorRow("SDMulticastAEP");
            rowSDMulticastAEP.Properties.Caption = "SD Multicast AEP";
            rowSDMulticastAEP.Properties.RowEdit = mCmbBoxSDMulticastAEP;
            // This list order is the display order, with the category row added first as a sibling
            // of the editor rows.
            mPropertyGridControl.Rows.AddRange(new BaseRow[] { mCategoryIPConfig, rowSubNetAddress, mRowSubNetMask, mRowPrefix, rowEthernetSegment, rowMulticastAEP, rowSDMulticastAEP });
            Controls.Add(mPropertyGridControl);

            mPropertyGridGeneralService = new XtraVerticalGridGeneralService(mPropertyGridControl);
            mPropertyGridGeneralService.InitAppearance();
        }

        internal void InitializePropertyGrid(IPConfigPresenter ipConfigPresenter, string displayName)
        {
            // The grid stays unbound while the lists are filled and the rows are shown or hidden,
            // so the presenter is bound against the final layout.
            mPropertyGridControl.SelectedObject = null;

            mCmbBoxEthernetSegment.Items.AddRange(mController.GetAllEthernetSegmentPresenters());
            mCmbBoxMulticastAEP.Items.AddRange(mController.GetAllMulticastAEPPresenters());
            // GetAllMulticastAEPPresenters is called once for each multicast combo box, so each
            // list holds the result of its own call.
            mCmbBoxSDMulticastAEP.Items.AddRange(mController.GetAllMulticastAEPPresenters());

            // IPv4 keeps a subnet mask, IPv6 a prefix.
            bool isIPv4 = ipConfigPresenter.IPConfig is DatamodelWrapper.VIPv4Config;
            // Any configuration that is not a VIPv4Config is handled as IPv6 here: the mask row is
            // hidden and the prefix row shown.
            mRowSubNetMask.Visible = isIPv4;
            mRowPrefix.Visible = !isIPv4;
            // The version prefix and the display name are put around the current caption, e.g. an
            // IPv4 configuration named "Eth0" turns "IP Configuration" into "IPv4 IP Configuration
            // Eth0".
            mCategoryIPConfig.Properties.Caption = (isIPv4 ? "IPv4 " : "IPv6 ") + mCategoryIPConfig.Properties.Caption + " " + displayName;

            mPropertyGridControl.SelectedObject = ipConfigPresenter;
        }

        /// <summary>
        /// Every combo box made here shares the one handler, so a pick in any of the three ends
        /// editing of its row.
        /// </summary>
        private RepositoryItemComboBox CreateComboBox()
        {
            var comboBox = new RepositoryItemComboBox();
            comboBox.SelectedIndexChanged += mCmbBox_SelectedIndexChanged;
            return comboBox;
        }

        private void mCmbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The editor closes as soon as an item is picked.
            mPropertyGridControl.CloseEditor();
        }
    }
}
