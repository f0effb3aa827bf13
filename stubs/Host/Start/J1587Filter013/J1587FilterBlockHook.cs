// Host stand-in for part 013: the runtime hook of a J1587 filter block; keeps what the block sets and the configured
// events it filters on (the AFDX block's hook does the same).
using HostStart.Afdx006;
using JaldaNex;

namespace HostStart.J1587Filter013
{
    public class J1587FilterBlockHook : AfdxFilterBlockHook, IJ1587FilterBlockHook
    {
    }
}
