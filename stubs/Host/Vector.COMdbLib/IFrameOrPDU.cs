// Stand-in for the host database COM interop type Vector.COMdbLib.IFrameOrPDU.

namespace Vector.COMdbLib
{
    public interface IFrameOrPDU
    {
        string Name { get; }

        /// <summary>
        /// The nodes that send the frame or PDU.
        /// </summary>
        INodeSet TxNodes { get; }

        /// <summary>
        /// The signals mapped into the frame or PDU (IMappedSignal).
        /// </summary>
        IMappedSignalSet MappedSignals { get; }

        uint ID { get; }

        uint Bytecount { get; }

        IDBNetwork DBNetwork { get; }

        INodeSet RxNodes { get; }

        IAttributeAccess Attributes { get; }
    
        /// <summary>
        /// The PDU mappings of the frame or PDU: where a PDU sits in a frame (IMappedPDU).
        /// </summary>
        System.Collections.Generic.IList<IMappedPDU> MappedPDUs { get; }

        string Comment { get; }
    }
}
