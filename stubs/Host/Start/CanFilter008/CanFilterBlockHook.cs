// Host stand-in for part 008: the runtime hook of a CAN filter block; keeps what the block sets and the configured
// events it filters on (the AFDX block's hook does the same), with the CAN column schema.
using HostStart.Afdx006;
using JaldaNex;

namespace HostStart.CanFilter008
{
    public class CanFilterBlockHook : AfdxFilterBlockHook, ICANFilterBlockHook
    {
        public uint SchemaType
        {
            get { return 0; }
        }
    }
}
