using Vector.MOST;

namespace JaldaNex.MOST.SystemViewer
{
    /// <summary>
    /// What the system viewer asks of the host application: its function catalogue, a folder for
    /// the ring info, and the host's windows for a node.
    /// </summary>
    public interface ISystemViewerHost
    {
        /// <summary>
        /// The function catalogue that names the FBlocks, or null.
        /// </summary>
        IFCatManager FCatDatabase { get; }

        /// <summary>
        /// The folder of the configuration, where the ring info file is kept.
        /// </summary>
        string RingInfoFolder { get; }

        /// <summary>
        /// Opens the FBlock monitor for the node with the given address.
        /// </summary>
        void OpenFBlockMonitor(uint channel, uint nodeAddress);

        /// <summary>
        /// Opens the stress window for the node at the given ring position.
        /// </summary>
        void OpenStressWindow(uint channel, uint nodePosition);

        /// <summary>
        /// Opens the register editor for the node at the given ring position.
        /// </summary>
        void OpenNodeRegisterEditor(uint channel, uint nodePosition);

        /// <summary>
        /// Shows the help of the system viewer.
        /// </summary>
        void ShowHelp();
    }
}
