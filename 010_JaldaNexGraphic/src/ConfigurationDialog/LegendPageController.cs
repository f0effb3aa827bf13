using DevComponents.DotNetBar;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Controller of  the LegendPage.
    /// </summary>
    public class LegendPageController : IConfigurationPageController
    {
        private LegendPage mView;
        private ILegendDataHost mHost;

        internal LegendPageController(ILegendDataHost host)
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
        /// Unique page id of configuration dialog. PageID is equal to help context.
        /// </summary>
        public uint PageID
        {
            get { return 4; }
        }

        /// <summary>
        /// Unique page id of help topic. Must be inside the application's help file.
        /// </summary>
        public uint HelpID
        {
            get { return 277; }
        }

        /// <summary>
        /// Called if the ok button is pressed.
        /// </summary>
        /// <returns>false</returns>
        public bool SavePageData()
        {
            // If the page was never opened, the view does not exist and the host keeps its data
            // unchanged. Always returns false.
            if (mView != null)
            {                
                LegendDataNet data = new LegendDataNet();
                mView.GetData(ref data);
                mHost.SetLegendData(data);
            }
            return false;
        }

        /// <summary>
        /// Called, if the dialog is canceled.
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
                // The view is created once, with the host's data. Later accesses return the same
                // instance with its edits.
                if (mView == null)
                {
                    LegendDataNet data;
                    mHost.GetLegendData(out data);

                    mView = new LegendPage(this);
                    // SetData runs after the constructor, so InitializeComponent has already
                    // created the controls it writes to.
                    mView.SetData(data);   
                }

                return mView; 
            }
        }

        /// <summary>
        /// Implementation is not needed
        /// </summary>
        public void OnViewOpening()
        {
        }

        /// <summary>
        /// Implementation is not needed
        /// </summary>
        public void OnViewOpened()
        {
           
        }

        /// <summary>
        /// Implementation is not needed
        /// </summary>
        public bool OnViewClosing()
        {
            return true;
        }

        /// <summary>
        /// Implementation is not needed
        /// </summary>
        public void OnViewClosed()
        {

        }

        /// <summary>
        /// Implementation is not need
        /// </summary>
        /// <param name="closingReason">DialogResult of the configuration dialog.</param>
        /// <returns>true</returns>
        public bool OnViewClosing(DialogResult closingReason)
        {
            // The legend page has no validation, so closing is never blocked.
            return true;
        }

        /// <summary>
        /// Open font settings dialog
        /// </summary>
        internal void ShowFontDialog()
        {
            mHost.ShowLegendFontDialog();       
        }

        #endregion
    }
}
