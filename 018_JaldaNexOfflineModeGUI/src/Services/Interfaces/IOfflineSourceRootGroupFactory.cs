/*
 * Builds the top-level root group from a sequence of sources and returns the root type rather than
 * a plain group.
 */
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IOfflineSourceRootGroupFactory
    {
        IOfflineSourceRootGroup CreateOfflineSourceRootGroup(IEnumerable<IOfflineSource> sources);
    }
}
