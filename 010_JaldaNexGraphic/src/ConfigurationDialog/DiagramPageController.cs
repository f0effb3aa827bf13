using DevComponents.DotNetBar;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Controller for diagram page.
    /// </summary>
    public class DiagramPageController : IConfigurationPageController
    {
        private DiagramPage mView;
        private IDiagramDataHost mHost;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">Stores edited data and set changes to the graphic view.</param>
        internal DiagramPageController(IDiagramDataHost host)
        {
            mHost = host;
        }
        
        /// <summary>
        /// Dispose mView.
        /// </summary>
        public void Dispose()
        {
            if (mView != null)
            {
                mView.Dispose();
                mView = null;
            }
        }

        #region IConfigurationPageController Members

        /// <summary>
        /// Unique page id of configuration dialog. PageID is equal to help context
        /// </summary>
        public uint PageID
        {
            get { return 5; }
        }

        /// <summary>
        /// Unique page id of help topic. Must be inside the application's help file.
        /// </summary>
        public uint HelpID
        {
            get { return 276; }
        }

        /// <summary>
        /// Called when the OK button of the dialog is pressed.
        /// </summary>
        /// <returns>false</returns>
        public bool SavePageData()
        {
            if (mView != null)
            {               
                DiagramDataNet data = new DiagramDataNet();
                mView.GetData(ref data);
                mHost.SetDiagramData(data);
            }
            return false;
        }

        /// <summary>
        /// Called if dialog is canceled.
        /// </summary>
        public virtual void CancelPageData()
        {
        }

        /// <summary>
        /// Control that should be show in the dialog if this page is selected.
        /// </summary>
        public Control ConfigurationPageView
        {
            get
            {
                // The view is built on first access only. Later accesses keep the user's edits
                // instead of reloading them from the host.
                if (mView == null)
                {
                    DiagramDataNet data;
                    mHost.GetDiagramData(out data);

                    mView = new DiagramPage(this);
                    mView.SetData(data);
                }

                return mView;             
            }
        }

        /// <summary>
        /// Called by the container, if the user selects this page.
        /// </summary>
        public void OnViewOpening()
        {
            // Unlike the other members, this dereferences mView without a null check, so
            // ConfigurationPageView must have been read first.
            mView.SetXAxisMode(mHost.GetXAxisMode());
            // Reads the current UI state back out, so only ShowMarkerBar is replaced with the
            // host's value and the other edits survive the round trip.
            DiagramDataNet data = new DiagramDataNet();
            mView.GetData(ref data);
            data.ShowMarkerBar = mHost.GetShowMarkerBar();
            mView.SetData(data); 
        }

        /// <summary>
        /// Called by the container, when selected page is shown to the user.
        /// </summary>
        public void OnViewOpened()
        {
        }

        /// <summary>
        /// Called by the container, when showed page is going to close. 
        /// </summary>
        /// <returns>true</returns>
        public bool OnViewClosing()
        {
            return true;
        }

        /// <summary>
        /// Called by the container, when showed page is closed. 
        /// </summary>
        public void OnViewClosed()
        {      
        }

        /// <summary>
        /// Called by the container, when showed page is going to close. Check if input is valid 
        /// </summary>
        /// <param name="closingReason">DialogResult of the configuration dialog.</param>
        /// <returns>true, if closingReason is Cancel or input is valid, otherwise false</returns>
        public bool OnViewClosing(DialogResult closingReason)
        {
            // On Cancel, invalid input is allowed so the dialog can close. On any other result,
            // invalid input keeps the page open.
            if(mView.HasErrors() && closingReason != DialogResult.Cancel)
            {
                MessageBox.Show(StringResources.InvalidInput, StringResources.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (!mView.HasErrors() && closingReason != DialogResult.Cancel)
            {
                // ShowMarkerBar goes to the host every time the page closes with valid input. The
                // rest of the diagram data waits for SavePageData.
                DiagramDataNet data = new DiagramDataNet();
                mView.GetData(ref data);
                mHost.SetShowMarkerBar(data.ShowMarkerBar);
                return true;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Open font settings dialog
        /// </summary>
        internal void ShowFontDialog()
        {
            mHost.ShowDiagramFontDialog();
        }

    }
}
