// Stand-in for the host database COM interop type Vector.COMdbLib.IFrameOrPDU.

namespace Vector.COMdbLib
{
    public interface IFrameOrPDU
    {
        string Name { get; }

        /// <summary>
        /// The nodes that send the frame or PDU.
        /// </summary>
        System.Collections.Generic.ICollection<string> TxNodes { get; }

        /// <summary>
        /// The signals mapped into the frame or PDU (IMappedSignal).
        /// </summary>
        System.Collections.Generic.IEnumerable<IMappedSignal> MappedSignals { get; }
        uint ID { get; }

        IAttributeAccess Attributes { get; }
    

        string Comment { get; }

        IDBNetwork DBNetwork { get; }
    }
}
