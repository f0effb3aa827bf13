// Stand-in for the maker's A2L (ASAP2) reader library: the XCP on FlexRay transport layer of the A2L (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IXcpFlexRayConfig
    {
        uint Nax { get; }
        IFlexRayBuffer InitialCmdBuffer { get; }
        IFlexRayBuffer InitialResBuffer { get; }
        int HeaderSize { get; }
        uint PoolBufferSize { get; }

        IFlexRayBuffer GetPoolBuffer(uint index);
    }
}
