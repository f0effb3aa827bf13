// Stand-in for the database library's FlexRay PDU (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IFlexRayPDU : IFrameOrPDU
    {
        FlexRayServiceType ServiceType { get; }
    }
}
