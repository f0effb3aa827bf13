namespace ZenraRo.BBGUI.SomeIP
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Vector.Common.DevExpress;

    internal partial class EthernetSegmentPropertyView : UserControl
    {
        #region Private Fields
        // Controller
        private NetworkSettingsController mController;

        // Services
        private readonly XtraVerticalGridGeneralService mPropertyGridGeneralService;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetSegmentPropertyView"/> class.
        /// </summary>
        /// <param name="controller">Controller of the Element.</param>
        public EthernetSegmentPropertyView(NetworkSettingsController controller)
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            
            mController = controller;

            // Needs the grid created by InitializeComponent, so this must stay after that call.
            mPropertyGridGeneralService = new XtraVerticalGridGeneralService(this.mPropertyGridControl);
            mPropertyGridGeneralService.InitAppearance();
        }

        /// <summary>
        /// Initializes the property presenter.
        /// </summary>
        /// <param name="ethernetSegmentPresenter">The presenter to show.</param>
        /// <param name="displayName">Object name to use.</param>
        internal void InitializePropertyGrid(EthernetSegmentPresenter ethernetSegmentPresenter, string displayName)
        {
            // Reset the selected object
            this.mPropertyGridControl.SelectedObject = null;

            // Set Selected Object
            this.mPropertyGridControl.SelectedObject = ethernetSegmentPresenter;

            // Category Title
            this.mCategoryEthernetSegment.Properties.Caption = this.mCategoryEthernetSegment.Properties.Caption + " " + displayName;

            // A VLAN identifier of zero means no VLAN is set, so the row is hidden; any other
            // value shows it.
            if (ethernetSegmentPresenter.VLANID == 0)
            {
                mRowVLANId.Visible = false;
            }
            else
            {
                mRowVLANId.Visible = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, never from the
            // finalizer, and only if the designer created the container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base class disposes the child controls, including the property grid.
            base.Dispose(disposing);
        }
    }
}
