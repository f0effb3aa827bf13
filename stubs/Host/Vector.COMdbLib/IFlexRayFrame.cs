// Stand-in for the database library's FlexRay frame (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IFlexRayFrame : IFrameOrPDU
    {
        FlexRayServiceType ServiceType { get; }

        int SlotID { get; }

        int BaseCycle { get; }

        int CycleRepetition { get; }

        uint ChannelMask { get; }
    }
}
