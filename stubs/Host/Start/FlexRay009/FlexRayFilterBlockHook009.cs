// Host stand-in for part 009: the runtime hook of a FlexRay filter block; keeps what the block sets and the configured
// events registered for filtering (the AFDX block's hook does the same), and whether the block may be switched
// during the measurement.
using HostStart.Afdx006;
using JaldaNex;

namespace HostStart.FlexRay009
{
    public class FlexRayFilterBlockHook009 : AfdxFilterBlockHook, IFlexRayFilterBlockHook
    {
        /// <summary>False while the host runs a measurement that does not allow switching.</summary>
        public new bool BlockStatusChangeableDuringMeasurement { get; set; } = true;
    }
}
