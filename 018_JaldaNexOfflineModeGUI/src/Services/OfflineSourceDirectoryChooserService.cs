/*
 * Lets the user pick a folder through a folder-browser dialog and returns the chosen path.
 */
using System;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using Vector.Common.Forms;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class OfflineSourceDirectoryChooserService : IOfflineSourceDirectoryChooserService
    {
        public String LetUserChooseDirectory()
        {
            if (mOpenDirectoryDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                // Any dialog result other than OK, such as Cancel, returns an empty string instead
                // of a path.
                return String.Empty;
            }

            return mOpenDirectoryDialog.SelectedPath;
        }

        /// <summary>
        /// The dialog is created once with the service and reused on every call.
        /// </summary>
        private readonly VectorFolderBrowserDialog mOpenDirectoryDialog = new VectorFolderBrowserDialog();
    }
}
