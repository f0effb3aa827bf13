/*
 * Shows open and save dialogs for channel mapping files, using the dialog instances from the base
 * class. The constructor gives each dialog its title and the shared file filter once. Each choose
 * method passes its dialog to LetUserChooseFile. When the returned path is not blank, the method
 * stores that path's folder as the dialog's starting folder, so the next import or export opens in
 * the same place.
 */
using System.IO;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class ChannelMappingFileChooserService : FileChooserServiceBase, IChannelMappingFileChooserService
    {
        #region Constructors

        public ChannelMappingFileChooserService()
        {
            mOpenFileDialog.Title = Texts.ImportChannelMappingTitle;
            mOpenFileDialog.Multiselect = false;
            mOpenFileDialog.IsConfigurationScope = true;
            mOpenFileDialog.Filter = Texts.ChannelMappingChooserFileFormatsPattern;
            mOpenFileDialog.FilterIndex = 1;

            mSaveFileDialog.Title = Texts.ExportChannelMappingTitle;
            mSaveFileDialog.Filter = Texts.ChannelMappingChooserFileFormatsPattern;
            mSaveFileDialog.FilterIndex = 1;
            mSaveFileDialog.IsConfigurationScope = true;
        }

        #endregion

        #region Methods

        public string LetUserChooseChannelMappingFileToImport()
        {
            var filePath = LetUserChooseFile(mOpenFileDialog);

            if (!string.IsNullOrWhiteSpace(filePath))
            {
                // GetFullPath first makes a relative result absolute, so GetDirectoryName returns
                // a usable folder; for example "C:\maps\a.xml" gives "C:\maps". A blank result
                // leaves the previous starting folder unchanged.
                mOpenFileDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            }

            return filePath;
        }

        public string LetUserChooseChannelMappingFileToExport()
        {
            string filePath = LetUserChooseFile(mSaveFileDialog);

            if (!string.IsNullOrWhiteSpace(filePath))
            {
                // This does the same for the save dialog, so the import and export folders are
                // remembered separately.
                mSaveFileDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            }

            return filePath;
        }
        #endregion
    }
}
