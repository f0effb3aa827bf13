// Stand-in for the maker's A2L (ASAP2) reader library: a FlexRay buffer of the XCP on FlexRay transport layer (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IFlexRayBuffer
    {
        int SlotId { get; }
    }
}
