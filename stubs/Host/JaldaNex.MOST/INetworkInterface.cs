// Stand-in for the host's MOST runtime (namespace JaldaNex.MOST): one MOST channel of the hardware.
namespace JaldaNex.MOST
{
    /// <summary>
    /// A MOST network interface (one channel): its state, and requests to the nodes of its ring.
    /// The Get methods return false where the interface cannot answer.
    /// </summary>
    public interface INetworkInterface
    {
        event TxLightEventHandler TxLightChanged;

        bool GetTimingMode(ref TimingMode timingMode);

        bool GetAllBypass(ref BypassMode bypassMode);

        bool GetSpyCtrl(out bool ctrlSpy);

        bool GetNodeAdr(out uint nodeAddress);

        bool GetGroupAdr(out uint groupAddress);

        /// <summary>
        /// Number of nodes in the ring; false while the ring is not up (not NetOn).
        /// </summary>
        bool GetMaxPosition(out uint maxPosition);

        /// <summary>
        /// Asks the node at the ring position for one item (see NodeInfoRequest for the answer's
        /// type); false when the node does not answer.
        /// </summary>
        bool RequestNodeInfo(uint position, NodeInfoRequest request, out object answer);
    }
}
