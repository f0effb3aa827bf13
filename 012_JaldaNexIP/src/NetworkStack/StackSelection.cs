namespace JaldaNex.IP.NetworkStack
{

    /// <summary>
    /// Defines the stack type that can be used for a VAdapterNodeOutput object.
    /// </summary>
    public enum StackSelection
    {

        /// <summary>
        /// Windows Network Stack.
        /// </summary>
        WindowsNetworkStack,

        /// <summary>
        /// Vector.CANwin Network Stack.
        /// </summary>
        CANwinNetworkStack,

        /// <summary>
        /// Vector.NodeNetworking Stack.
        /// </summary>
        NodeNetworkStack

    };

}
