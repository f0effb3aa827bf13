// Stand-in for the host's MOST runtime (namespace JaldaNex.MOST): what a scan asks a node of the ring.
namespace JaldaNex.MOST
{
    /// <summary>
    /// A request that INetworkInterface.RequestNodeInfo sends to a node and the type of its answer.
    /// </summary>
    public enum NodeInfoRequest
    {
        /// <summary>Chip type, a string ("INIC", "NIC").</summary>
        ChipType,
        /// <summary>Node address, a uint.</summary>
        NodeAddress,
        /// <summary>Group address, a uint.</summary>
        GroupAddress,
        /// <summary>MOST version, a string.</summary>
        MOSTVersion,
        /// <summary>MAC address, a long (48 bits).</summary>
        MacAddress,
        /// <summary>FBlocks, a uint[] of FBlockID * 256 + InstanceID.</summary>
        FBlockIds,
    }
}
