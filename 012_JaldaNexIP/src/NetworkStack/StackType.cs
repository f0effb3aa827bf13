namespace JaldaNex.IP.NetworkStack
{

    /// <summary>
    /// Network stack type.
    /// </summary>
    public enum StackType
    {

        /// <summary>
        /// Unlike StackSelection this enum has no Windows entry, and the members have different
        /// numeric values, so the two enums cannot be converted by casting.
        /// </summary>
        CANwinNetworkStack,

        NodeNetworkStack

    };

}
