// Stand-in for the host database COM interop type Vector.COMdbLib.IFlexRayFrameSet: the FlexRay frames of a cluster.

namespace Vector.COMdbLib
{
    public interface IFlexRayFrameSet : System.Collections.Generic.IEnumerable<IFlexRayFrame>
    {
        IFlexRayFrame GetFlexRayFrameByTiming(int slotID, int baseCycle, int cycleRepetition, FlexRayChannel channel);
    }
}
