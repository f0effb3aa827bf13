/*
 * Builds an ordinary offline-source group from a sequence of sources after rejecting a null
 * sequence.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    public class OfflineSourceGroupFactory : IOfflineSourceGroupFactory
    {
        public IOfflineSourceGroup CreateOfflineSourceGroup(IEnumerable<IOfflineSource> sources)
        {

            // A null sequence throws an exception, while an empty sequence still yields an empty
            // group.
            if (sources == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => sources));
            }

            return new OfflineSourceGroup(sources);
        }
    }
}
