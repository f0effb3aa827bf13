// Stand-in for the host database COM interop type Vector.COMdbLib.IFlexRayNode: a FlexRay ECU of a cluster.

namespace Vector.COMdbLib
{
    public interface IFlexRayNode
    {
        string Name { get; }
    }
}
