/*
 * Decides whether the user must choose among the offline sources being added. Each source is
 * classified by three interfaces: log file, video and image sequence. When every recognized type
 * is the log-file type, or every one is the video type, the list is returned unchanged. Otherwise
 * a modal selection dialog is shown, and the sources chosen there are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.Views;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class OfflineSourceSelectionService : IOfflineSourceSelectionService
    {
        public IEnumerable<IOfflineSource> LetUserSelectOfflineSources(IEnumerable<IOfflineSource> offlineSources)
        {
            var sourceTypes = new List<Type>();
            // The sources are materialized once, because they are enumerated in the loop and may
            // also be returned or handed to the dialog.
            var offlineSourcesList = offlineSources as IList<IOfflineSource> ?? offlineSources.ToList();
            foreach (var offlineSource in offlineSourcesList)
            {
                // Only these three interfaces are collected. A source implementing none of them
                // adds nothing and so does not affect the checks below.
                sourceTypes.AddRange(offlineSource.GetType().GetInterfaces().Where(
                    type =>
                        type == typeof(ILogFileOfflineSource) || type == typeof(IVideoOfflineSource) || type == typeof(IImageSequenceOfflineSource)));
            }

            // All are log files
            if (sourceTypes.All(type => type == typeof(ILogFileOfflineSource)))
            {
                return offlineSourcesList;
            }

            // All are video files
            if (sourceTypes.All(type => type == typeof(IVideoOfflineSource)))
            {
                return offlineSourcesList;
            }

            // Any other mix, such as log plus video or any image sequence, goes to the dialog.
            var sourceSelectionViewModel = new AddSelectionViewModel(offlineSourcesList);

            // The dialog result is not inspected, and the selection is read from the view model
            // before the using block disposes the view.
            using (var sourceSelectionView = new AddSelectionDialogView())
            {
                sourceSelectionView.DataContext = sourceSelectionViewModel;
                sourceSelectionView.ShowDialog();
                return sourceSelectionViewModel.GetSelectedSources();
            }
        }
    }
}
