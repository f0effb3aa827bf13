// Stand-in for the host database COM interop type Vector.COMdbLib.INode.
namespace Vector.COMdbLib
{
    public interface INode
    {
        string Name { get; }

        IAttributeAccess Attributes { get; }

        IDBNetwork DBNetwork { get; }

        IMappedSignalSet RxSignals { get; }

        IFrameOrPDUSet RxFrameOrPDUs { get; }

        IFrameOrPDUSet TxFrameOrPDUs { get; }
    }
}
