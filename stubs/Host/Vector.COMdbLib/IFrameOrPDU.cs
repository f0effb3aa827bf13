// Stand-in for the host database COM interop type Vector.COMdbLib.IFrameOrPDU.

namespace Vector.COMdbLib
{
    public interface IFrameOrPDU
    {
        string Name { get; }

        /// <summary>
        /// The nodes sending the frame or PDU.
        /// </summary>
        System.Collections.Generic.IList<object> TxNodes { get; }
    }
}
