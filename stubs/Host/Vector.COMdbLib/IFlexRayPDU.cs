// Stand-in for the host database COM interop type Vector.COMdbLib.IFlexRayPDU: a FlexRay PDU (senders, channels, the frames that carry it).

namespace Vector.COMdbLib
{
    public interface IFlexRayPDU : IFrameOrPDU
    {
        FlexRayChannel ChannelMask { get; }

        IFlexRayNodeSet TxNodes { get; }

        System.Collections.Generic.IEnumerable<IMappedPDU> MappedPDUs { get; }

        FlexRayServiceType ServiceType { get; }
    }
}
