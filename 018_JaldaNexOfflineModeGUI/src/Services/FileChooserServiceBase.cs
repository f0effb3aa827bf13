using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vector.Common.Forms;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Both dialogs are created once and reused for every request until Dispose.
    /// </summary>
    internal abstract class FileChooserServiceBase : IDisposable
    {
        protected bool mIsDisposed;
        protected readonly VectorOpenFileDialog mOpenFileDialog;
        protected readonly VectorSaveFileDialog mSaveFileDialog;

        public FileChooserServiceBase()
        {
            mOpenFileDialog = new VectorOpenFileDialog { CheckFileExists = true, CheckPathExists = true };
            mSaveFileDialog = new VectorSaveFileDialog { OverwritePrompt = true };
            mOpenFileDialog.Title = Texts.OpenFileDialogDefaultTitle;
            mSaveFileDialog.Title = Texts.SaveFileDialogDefaultTitle;
        }
        /// <summary>
        /// Abstraction for showing the file chooser dialog for multiple files.
        /// </summary>
        /// <returns>A collection of files the user chose or an empty collection if no file has been chosen.</returns>
        protected IEnumerable<string> LetUserChooseFiles(VectorFileDialog dialog)
        {
            // Cleared so a name from an earlier call is not preselected.
            dialog.FileName = string.Empty;
            DialogResult dialogResult = dialog.ShowDialog();

            if (dialogResult != DialogResult.OK)
            {
                return new string[] { };
            }

            return dialog.FileNames;
        }

        /// <summary>
        /// Abstraction for showing the file chooser dialog for a single file.
        /// </summary>
        /// <returns>The selected file or <c>null</c> if no file has been chosen by the user.</returns>
        protected string LetUserChooseFile(VectorFileDialog dialog)
        {
            var filenames = LetUserChooseFiles(dialog);
            // A cancelled dialog yields an empty collection, so FirstOrDefault returns null.
            return filenames == null ? null : filenames.FirstOrDefault();
        }

        #region IDisposable

        public void Dispose()
        {
            if (!mIsDisposed)
            {
                mOpenFileDialog.Dispose();
                mSaveFileDialog.Dispose();
                mIsDisposed = true;
            }
        }
        #endregion
    }
}
