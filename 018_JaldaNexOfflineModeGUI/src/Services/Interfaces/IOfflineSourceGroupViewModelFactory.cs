/*
 * Wraps a sequence of source view models in one group view model, the view-side match of
 * IOfflineSourceGroupFactory.
 */
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IOfflineSourceGroupViewModelFactory
    {
        IOfflineSourceGroupViewModel CreateOfflineSourceGroupViewModel(IEnumerable<IOfflineSourceViewModel> viewModels);
    }
}
