// Stand-in for the host database COM interop type Vector.COMdbLib.IFlexRayNodeSet: the sending nodes of a FlexRay frame or PDU.

namespace Vector.COMdbLib
{
    public interface IFlexRayNodeSet : System.Collections.Generic.IEnumerable<IFlexRayNode>
    {
        int Count { get; }

        IFlexRayNode this[uint index] { get; }
    }
}
