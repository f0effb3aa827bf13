// Stand-in for the host database COM interop type Vector.COMdbLib.IFlexRayCluster: a FlexRay network of a database.

namespace Vector.COMdbLib
{
    public interface IFlexRayCluster : IDBNetwork
    {
        IFlexRayFrameSet FlexRayFrames { get; }

        IFlexRayPDUSet FlexRayPDUs { get; }
    }
}
