/*
 * Opens a multi-select file dialog, set up with the log file format filter, and returns the chosen
 * offline source files. The dialog lives in the base class, so its settings, including the
 * starting folder taken from the first chosen file, carry over to the next call.
 */
namespace JaldaNex.OfflineMode.GUI.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Resources;
    using Interfaces;

    /// <summary>
    /// Class used to allow user to choose one or more source files for input.
    /// </summary>
    internal class OfflineSourceChooserService : FileChooserServiceBase, IOfflineSourceFileChooserService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OfflineSourceChooserService(IFileFormatsFilterService logFileFormatsFilterService)
        {
            if (logFileFormatsFilterService == null)
            {
                throw new ArgumentNullException(Helpers.GeneralUtil.GetMemberName(() => logFileFormatsFilterService));
            }

            mOpenFileDialog.Title = Texts.LogFileChooserTitle;
            mOpenFileDialog.Multiselect = true;
            mOpenFileDialog.IsConfigurationScope = true;
            mOpenFileDialog.Filter = logFileFormatsFilterService.GetFileFormatsFilter();
            mOpenFileDialog.FilterIndex = logFileFormatsFilterService.GetFileFormatsFilterCount();
        }

        public IEnumerable<string> LetUserChooseOfflineSourceFiles()
        {
            var chosenFiles = LetUserChooseFiles(mOpenFileDialog);
            // Materializes the choice once, so that Any and First below do not enumerate the
            // chosen sequence twice. A result that is already a list is reused as is.
            var fileNames = chosenFiles as IList<string> ?? chosenFiles.ToList();
            if (fileNames.Any())
            {
                // Resolving the full path first yields a usable directory even for a relative
                // name. When nothing is chosen, the previous starting folder is kept.
                mOpenFileDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(fileNames.First()));
            }

            return fileNames;
        }
    }
}
