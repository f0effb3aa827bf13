/*
 * Creates the view model shown for a single offline source.
 */
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IOfflineSourceViewModelFactory
    {
        IOfflineSourceViewModel CreateOfflineSourceViewModel(IOfflineSource offlineSource);
    }
}
