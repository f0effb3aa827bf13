/*
 * Shows one filter as an icon and a clickable name whose tooltip holds the filter's description.
 * Clicking the name sends an MSetupFilters command with this filter's id to the
 * TraceViewController. That controller is supplied by Initialize, so Initialize must run before
 * any click; otherwise the field is null. Other handlers attached through AddLinkClickedHandler
 * run alongside this one.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    public partial class MSFilterControl : UserControl
    {
        private int mFilterId;
        private TraceViewController mTraceViewController;

        public MSFilterControl()
        {
            InitializeComponent();
        }
        public MSFilterControl(int filterId, string filterName, string filterDescription, int imageID)
        {
            InitializeComponent();

            this.mFilterId = filterId;
            this.mFilterNameLinkLabel.Text = filterName;

            // An imageID of 0 shows the activated icon and 1 the deactivated one; any other value
            // leaves the picture box without an image.
            if (imageID == 0)
            {
                this.mFilterPicture.Image = ResourcesTrace.BlockActivated;
            }
            else if (imageID == 1)
            {
                this.mFilterPicture.Image = ResourcesTrace.BlockDeActivated;
            }

            this.mMSToolTip.SetToolTip(this.mFilterNameLinkLabel, filterDescription);
        }

        internal void Initialize(TraceViewController traceViewController)
        {
            mTraceViewController = traceViewController;
        }

        /// <summary>
        /// The given handler is added next to the internal one, so one click triggers both.
        /// </summary>
        internal void AddLinkClickedHandler(LinkLabelLinkClickedEventHandler targetHandler)
        {
            mFilterNameLinkLabel.LinkClicked += targetHandler;
        }

        private void mFilterNameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.MSetupFilters, mFilterId));
        }
    }
}
