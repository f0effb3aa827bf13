using System.Windows.Forms;
using Vector.Common.Forms;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Controller of the OptimizationPage.
    /// </summary>
    public class OptimizationPageController : IConfigurationPageController
    {
        private OptimizationPage mView;
        private IOptimizationDataHost mHost;

        internal OptimizationPageController(IOptimizationDataHost host)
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
            get { return 3; }
        }

        /// <summary>
        /// Unique page id of help topic. Must be inside the application's help file.
        /// </summary>
        public uint HelpID
        {
            get { return 278; }
        }

        /// <summary>
        /// Called if the ok button is pressed. Writes the refresh settings back to the host
        /// (the host keeps its own accuracy).
        /// </summary>
        /// <returns>false</returns>
        public bool SavePageData()
        {
            if (mView != null)
            {
                OptimizationDataNet data;
                mHost.GetOptimizationData(out data);
                mView.GetData(data);
                mHost.SetOptimizationData(data);
            }
            return false;
        }

        /// <summary>
        /// Called, if the dialog is canceled.
        /// </summary>
        public void CancelPageData()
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
                    OptimizationDataNet data;
                    mHost.GetOptimizationData(out data);

                    mView = new OptimizationPage();
                    mView.SetData(data);
                }

                return mView;
            }
        }

        public void OnViewOpening()
        {
        }

        public void OnViewOpened()
        {
        }

        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        public void OnViewClosed()
        {
        }
        #endregion
    }
}
