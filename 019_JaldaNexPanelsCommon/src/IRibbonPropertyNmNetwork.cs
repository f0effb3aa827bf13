/*
 * Exposes a settable network name, a read-only list of networks and a hint.
 */
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyNmNetwork
    {
        string Network { get; set; }
        List<string> NetworkList { get; }
        string NetworkHint { get; }

    }
}
