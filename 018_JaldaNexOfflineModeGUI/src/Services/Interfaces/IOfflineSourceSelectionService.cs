/*
 * Shows candidate sources to the user and returns the ones the user selects.
 */
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    interface IOfflineSourceSelectionService
    {
        IEnumerable<IOfflineSource> LetUserSelectOfflineSources(IEnumerable<IOfflineSource> offlineSources);
    }
}
