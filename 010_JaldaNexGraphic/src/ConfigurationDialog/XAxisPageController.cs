using DevComponents.DotNetBar;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Controller for x axis page. 
    /// </summary>
    public class XAxisPageController : IConfigurationPageController
    {
        private XAxisPage mView;
        private IXAxisDataHost mHost;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">Stores edited data and set changes to the graphic view.</param>
        internal XAxisPageController(IXAxisDataHost host)
        {
            mHost = host;
        }

        /// <summary>
        /// Dispose mView that initialized the dialog.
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
            get { return 2; }
        }

        /// <summary>
        /// Unique page id of help topic. Must be inside the application's help file.
        /// </summary>
        public uint HelpID
        {
            get { return 275; }
        }

        /// <summary>
        /// Called when the OK button of the dialog is pressed.
        /// </summary>
        /// <returns>false</returns>
        public bool SavePageData()
        {
            if ( mView != null)
            {               
                // Like the other pages, it stores data only if the view was created, and always
                // returns false.
                XAxisDataNet data = new XAxisDataNet();
                mView.GetData(ref data);              
                mHost.SetXAxisData(data);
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
                if (mView == null)
                {
                    XAxisDataNet data;
                    mHost.GetXAxisData(out data);

                    mView = new XAxisPage(this);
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
            // The mode is refreshed from the host each time the page is selected, because another
            // page may have changed it. Requires the view to exist already.
            mView.SetXAxisMode(mHost.GetXAxisMode());     
        }
     
        /// <summary>
        /// Called by the container, when selected page is shown to the user.
        /// </summary>
        public void OnViewOpened()
        {            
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
            // Only errors block closing, and only when the dialog is not cancelled. Unlike the
            // diagram page, valid input is not pushed to the host here.
            if(mView.HasErrors() && closingReason != DialogResult.Cancel)
            {
                MessageBox.Show(StringResources.InvalidInput, StringResources.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);             
                return false;
            }
            return true;
        }

        #endregion

    }
}
