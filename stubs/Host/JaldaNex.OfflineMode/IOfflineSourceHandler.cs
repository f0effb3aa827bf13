// Stand-in for the host's handler of a kind of offline sources.
using System;
using System.Collections.Generic;

namespace JaldaNex.OfflineMode
{
    public interface IOfflineSourceHandler
    {
        IEnumerable<Type> OfflineSourceTypes { get; }
    }
}
