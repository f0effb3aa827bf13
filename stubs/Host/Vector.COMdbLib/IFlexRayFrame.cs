// Stand-in for the host database COM interop type Vector.COMdbLib.IFlexRayFrame: a FlexRay frame (slot timing, senders, the PDUs it carries).

namespace Vector.COMdbLib
{
    public interface IFlexRayFrame : IFrameOrPDU
    {
        FlexRayServiceType ServiceType { get; }

        IFlexRayNodeSet TxNodes { get; }

        System.Collections.Generic.IEnumerable<IMappedPDU> MappedPDUs { get; }

        System.Collections.Generic.IEnumerable<IAbsolutelyScheduledTiming> AbsolutelyScheduledTimings { get; }

        int SlotID { get; }

        int BaseCycle { get; }

        int CycleRepetition { get; }

        uint ChannelMask { get; }
    }
}
