using System;
using System.IO;
using System.Windows.Forms;

using JaldaNex.StartValues.Properties;
using Vector.Common.Forms;

namespace JaldaNex.StartValues.Helpers
{
    /// <summary>
    /// The remembered directories and filter index are static, so all instances share them for the
    /// lifetime of the process.
    /// </summary>
    internal class GUIHelper
    {
        /// <summary>
        /// Stores last directory that was used (temporary location)
        /// </summary>
        private static string mLastUsedImportDirectory = string.Empty;
        private static string mLastUsedExportDirectory = string.Empty;
        /// <summary>
        /// FileDialog.FilterIndex is one-based; 1 selects the first filter pair, the start-value
        /// files.
        /// </summary>
        private static int mDefaultFilterIndexFileOpen = 1;

        /// <summary>
        /// The parent window used for message boxes
        /// </summary>
        private readonly IWin32Window mParentWindow;

        // The StartValues controller used for recent properties
        private readonly StartValuesController mController;

        /// <summary>
        /// Initializes a new instance of the <see cref="GUIHelper"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="controller">The controller.</param>
        internal GUIHelper(IWin32Window owner, StartValuesController controller)
        {
            mParentWindow = owner;
            mController = controller;
        }

        /// <summary>
        /// Prepares the import.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>
        /// <c>False</c> if the import has to be canceled.<c>True</c> if the import is to be continued.
        /// </returns>
        internal bool PrepareImport(ref string filePath)
        {
            // For our dialogues drag-drop we have a file path, but in the other cases we not.
            DialogResult vResult = DialogResult.None;

            // A given path skips the dialog when the file exists; a missing file stops the import
            // after a message, without offering the dialog.
            if (!string.IsNullOrEmpty(filePath))
            {
                var vFileInfo = new FileInfo(filePath);
                if (vFileInfo.Exists)
                {
                    vResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(mParentWindow, String.Format(Resources.Import_FileDoesNotExist, filePath), Resources.ControlTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    vResult = DialogResult.Cancel;
                    return false;
                }
            }

            // In this case we have no filename and must use an OpenFileDialog.
            if (vResult == System.Windows.Forms.DialogResult.None)
            {
                using (var vFileOpenDialog = new VectorOpenFileDialog())
                {
                    vFileOpenDialog.CheckFileExists = true;
                    vFileOpenDialog.Multiselect = false;
                    vFileOpenDialog.DefaultExt = "svc";
                    vFileOpenDialog.FilterIndex = mDefaultFilterIndexFileOpen;

                    string vFilterStr = Resources.FileOpenFilter_StartValueFiles;
                    // Each resource must be a "description|pattern" pair; joined with "|", the
                    // start-value filter is index 1 and all files index 2.
                    vFilterStr += "|";

                    vFilterStr += Resources.FileOpenFilter_AllFiles;
                    vFileOpenDialog.Filter = vFilterStr;

                    // Initial directory: last import folder, then last export folder, then the
                    // folder of the configuration file.
                    if (!string.IsNullOrEmpty(mLastUsedImportDirectory))
                    {
                        vFileOpenDialog.InitialDirectory = mLastUsedImportDirectory;
                    }
                    else if (!String.IsNullOrEmpty(mLastUsedExportDirectory))
                    {
                        vFileOpenDialog.InitialDirectory = mLastUsedExportDirectory;
                    }
                    else
                    {
                        vFileOpenDialog.InitialDirectory = Path.GetDirectoryName(mController.Configuration.ConfigurationPath);
                    }

                    try
                    {
                        vResult = vFileOpenDialog.ShowDialog();

                        // A result other than OK or Cancel still returns true with filePath
                        // unchanged.
                        if (vResult == DialogResult.Cancel)
                        {
                            return false;
                        }

                        if (vResult == DialogResult.OK)
                        {
                            // Save useful properties for next time
                            mDefaultFilterIndexFileOpen = vFileOpenDialog.FilterIndex;
                            // The filter index and folder are remembered only after OK.
                            mLastUsedImportDirectory = Path.GetDirectoryName(vFileOpenDialog.FileName);
                            filePath = vFileOpenDialog.FileName; // set "out" parameter
                        }
                    }
                    finally
                    {
                        vFileOpenDialog.Dispose();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Prepares the export.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        internal bool PrepareExport(ref string filePath)
        {
            // Returns false when the dialog is not confirmed; filePath is then left unchanged.
            bool ret = false;

            using (var vSaveFileDialog = new VectorSaveFileDialog())
            {
                vSaveFileDialog.DefaultExt = "svc";
                // Only the start-value filter is offered for saving, unlike the import dialog.
                vSaveFileDialog.Filter = Resources.FileOpenFilter_StartValueFiles;

                // Here the export folder is preferred over the import folder.
                if (!string.IsNullOrEmpty(mLastUsedExportDirectory))
                {
                    vSaveFileDialog.InitialDirectory = mLastUsedExportDirectory;
                }
                else if (!string.IsNullOrEmpty(mLastUsedImportDirectory))
                {
                    vSaveFileDialog.InitialDirectory = mLastUsedImportDirectory;
                }
                else
                {
                    vSaveFileDialog.InitialDirectory = Path.GetDirectoryName(mController.Configuration.ConfigurationPath);
                }

                if (DialogResult.OK == vSaveFileDialog.ShowDialog())
                {
                    // Save useful properties for next time
                    mLastUsedExportDirectory = Path.GetDirectoryName(vSaveFileDialog.FileName);
                    filePath = vSaveFileDialog.FileName; // set "out" parameter
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Determines whether the given file has a valid file extension.
        /// </summary>
        /// <param name="filePath">The location of the file.</param>
        /// <returns>
        /// <c>True</c> if the file is valid; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsValidFileExtension(string filePath)
        {
            // Verify the file extension...
            string extension = Path.GetExtension(filePath);
            // Path.GetExtension includes the dot, and the comparison ignores case, so ".SVC" also
            // passes. A rejected file is reported before returning false.
            if (!extension.Equals(".svc", StringComparison.InvariantCultureIgnoreCase))
            {
                MessageBox.Show(mParentWindow, string.Format(Resources.Import_ErroneousFile, filePath), Resources.GeneralWarning_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
    }
}
