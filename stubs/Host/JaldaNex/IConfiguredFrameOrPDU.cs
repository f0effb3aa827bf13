// Stand-in for the host's configured frame or PDU (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured frame or PDU
    /// </summary>
    public interface IConfiguredFrameOrPDU : IConfiguredEvent
    {
        Vector.COMdbLib.IFrameOrPDU GetFrameOrPDU();

        /// <summary>
        /// The network the frame's database belongs to.
        /// </summary>
        string NetworkName { get; }
    }
}
