namespace JaldaNex.IP.NetworkStack
{

    /// <summary>
    /// IP-V6 address configuration method of the device belonging to a virtual adapter.
    /// </summary>
    public enum VAdapterConfigMethodV6
    {

        /// <summary>
        /// Manually set IP-V6 address of the device belonging to a virtual adapter.
        /// </summary>
        kManual,

        /// <summary>
        /// IP-V6 address of the device belonging to a virtual adapter can be received via DHCP (dynamic host configuration protocol).
        /// </summary>
        kDHCP

    };

}
