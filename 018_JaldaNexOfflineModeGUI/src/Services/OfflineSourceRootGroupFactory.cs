/*
 * Builds root groups and serves both the plain group interface and the root-group interface from
 * one object. Either interface's method returns an OfflineSourceRootGroup.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    public class OfflineSourceRootGroupFactory : IOfflineSourceGroupFactory, IOfflineSourceRootGroupFactory
    {
        /// <summary>
        /// Even through the plain group interface, this returns a root group. A null sequence
        /// throws ArgumentNullException.
        /// </summary>
        public IOfflineSourceGroup CreateOfflineSourceGroup(IEnumerable<IOfflineSource> sources)
        {

            if (sources == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => sources));
            }

            return new OfflineSourceRootGroup(sources);
        }

        public IOfflineSourceRootGroup CreateOfflineSourceRootGroup(IEnumerable<IOfflineSource> sources)
        {
            // The cast relies on CreateOfflineSourceGroup building an OfflineSourceRootGroup. A
            // null sequence fails there with ArgumentNullException before the cast runs.
            return (IOfflineSourceRootGroup)CreateOfflineSourceGroup(sources);
        }
    }
}
