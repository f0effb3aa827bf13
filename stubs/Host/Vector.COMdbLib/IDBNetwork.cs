// Stand-in for the host database COM interop type Vector.COMdbLib.IDBNetwork.

namespace Vector.COMdbLib
{
    public interface IDBNetwork
    {
        string Name { get; }

        IDatabaseObject Database { get; }

        IFrameSet Frames { get; }

        IFrameOrPDUSet FrameOrPDUs { get; }

        IAttributeValueSet Attributes { get; }

        INodeSet Nodes { get; }
    }
}
