/*
 * Holds the context of one pending file load so its outcome can be shown later. It keeps the
 * list-view controller and the control to update, the error text to use, and the chosen file path.
 */
using System.IO;
using System.Windows.Forms;

using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    public class FileLoadRequest
    {
        #region Fields

        private readonly string mErrormessage;
        private readonly string mFilename;
        private readonly MGUIListViewController mLvc;
        private readonly Control mRequestingControl;

        #endregion Fields

        #region Constructors

        public FileLoadRequest(MGUIListViewController lvc, Control control, string error, string filename)
        {
            mLvc = lvc;
            mRequestingControl = control;
            mErrormessage = error;
            mFilename = filename;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Marks the requesting control with the stored error message through the list-view
        /// controller.
        /// </summary>
        public void Fail()
        {
            mLvc.SetError(mRequestingControl, mErrormessage);
        }

        /// <summary>
        /// Shows only the file-name part on the requesting control; for data/ramp.txt the text
        /// becomes ramp.txt.
        /// </summary>
        public void Succeede()
        {
            mRequestingControl.Text = Path.GetFileName(mFilename);
        }

        #endregion Methods
    }
}
