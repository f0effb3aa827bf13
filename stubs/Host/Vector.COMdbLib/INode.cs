// Stand-in for the database library's node (ECU) (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface INode
    {
        string Name { get; }

        IDBNetwork DBNetwork { get; }

        IMappedSignalSet RxSignals { get; }

        IFrameOrPDUSet RxFrameOrPDUs { get; }

        IFrameOrPDUSet TxFrameOrPDUs { get; }
    }
}
