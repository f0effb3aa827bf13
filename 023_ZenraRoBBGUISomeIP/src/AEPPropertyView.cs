/*
 * Shows one application endpoint presenter in a vertical property grid with a single category and
 * rows for port, protocol and NEP. The constructor builds the grid once. The protocol choice
 * offers the two shared static presenters, and the NEP choice is left empty.
 * InitializePropertyGrid then fills the NEP list from the controller, appends the display name to
 * the category caption and binds the presenter. Both combo boxes share one handler that closes the
 * grid editor on a pick.
 */
namespace ZenraRo.BBGUI.SomeIP
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Rows;
    using Vector.Common.DevExpress;
    using ZenraRo.BBGUI.SomeIP.Properties;

    /// <summary>
    /// Property grid of an application endpoint: port, protocol and network endpoint.
    /// </summary>
    internal class AEPPropertyView : UserControl
    {
        /// <summary>
        /// The protocol items of the protocol choice.
        /// </summary>
        internal static readonly ProtocolItemPresenter UDPProtocol = new ProtocolItemPresenter(Resources.StrProtocolUDP);
        /// <summary>
        /// The protocol items are static, so the combo box of every view lists these same two
        /// instances.
        /// </summary>
        internal static readonly ProtocolItemPresenter TCPProtocol = new ProtocolItemPresenter(Resources.StrProtocolTCP);

        #region Private Fields
        private readonly NetworkSettingsController mController;
        private readonly XtraVerticalGridGeneralService mPropertyGridGeneralService;
        private readonly PropertyGridControl mPropertyGridControl;
        private readonly CategoryRow mCategoryAEP;
        private readonly RepositoryItemComboBox mCmbBoxNEP;
        #endregion

        /// <summary>
        /// Only builds the layout; no presenter is bound and the NEP list stays empty until
        /// InitializePropertyGrid runs.
        /// </summary>
        public AEPPropertyView(NetworkSettingsController controller)
        {
            DoubleBuffered = true;
            mController = controller;

            mPropertyGridControl = new PropertyGridControl { Dock = DockStyle.Fill, Name = "mPropertyGridControl" };
            mCategoryAEP = new CategoryRow("Application Endpoint");
            var rowPort = new PGridEditorRow("Port");
            var rowProtocol = new PGridEditorRow("Protocol");
            var cmbBoxProtocol = new RepositoryItemComboBox();
            cmbBoxProtocol.Items.AddRange(new object[] { UDPProtocol, TCPProtocol });
            cmbBoxProtocol.SelectedIndexChanged += mCmbBox_SelectedIndexChanged;
            rowProtocol.Properties.RowEdit = cmbBoxProtocol;
            var rowNEP = new PGridEditorRow("NEP");
            mCmbBoxNEP = new RepositoryItemComboBox();
            mCmbBoxNEP.SelectedIndexChanged += mCmbBox_SelectedIndexChanged;
            rowNEP.Properties.RowEdit = mCmbBoxNEP;
            // The category row is added as a sibling placed before the three editor rows, not as
            // their parent, and this list order is the display order.
            mPropertyGridControl.Rows.AddRange(new BaseRow[] { mCategoryAEP, rowPort, rowProtocol, rowNEP });
            Controls.Add(mPropertyGridControl);

            mPropertyGridGeneralService = new XtraVerticalGridGeneralService(mPropertyGridControl);
            mPropertyGridGeneralService.InitAppearance();
        }

        internal void InitializePropertyGrid(AEPPresenter aepPresenter, string displayName)
        {
            // The grid is unbound while the NEP list is filled, and the presenter is bound only
            // once the combo box holds the controller's NEP presenters.
            mPropertyGridControl.SelectedObject = null;
            mCmbBoxNEP.Items.AddRange(mController.GetAllNEPPresenters());
            // The display name is appended to the current caption with a space, e.g. "Application
            // Endpoint" and "AEP1" give "Application Endpoint AEP1".
            mCategoryAEP.Properties.Caption = mCategoryAEP.Properties.Caption + " " + displayName;
            mPropertyGridControl.SelectedObject = aepPresenter;
        }

        /// <summary>
        /// Wired to both the protocol and the NEP combo boxes, so a pick in either one ends editing
        /// of its row at once.
        /// </summary>
        private void mCmbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The editor closes as soon as an item is picked.
            mPropertyGridControl.CloseEditor();
        }
    }
}
