// Host stand-in for part 018: the application object the offline mode window gets (help); it records the help
// topics shown. Serializable, so a saved configuration carries it.
using System;

namespace HostStart.Offline018
{
    [Serializable]
    public class OfflineApplication018 : HostApplicationBase
    {
    }
}
