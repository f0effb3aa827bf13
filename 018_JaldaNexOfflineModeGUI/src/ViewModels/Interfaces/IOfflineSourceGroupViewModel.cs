/*
 * A view-side group that holds source view models; Remove returns a bool.
 */
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IOfflineSourceGroupViewModel
    {
        IEnumerable<IOfflineSourceViewModel> Children { get; }

        void Add(IOfflineSourceViewModel viewModel);

        bool Remove(IOfflineSourceViewModel viewModel);
    }
}
