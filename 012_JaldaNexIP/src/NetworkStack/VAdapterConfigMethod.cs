namespace JaldaNex.IP.NetworkStack
{

    /// <summary>
    /// IP address configuration method of the device belonging to a virtual adapter.
    /// </summary>
    public enum VAdapterConfigMethod
    {

        /// <summary>
        /// Manually set IP address of the device belonging to a virtual adapter.
        /// </summary>
        kManual,

        /// <summary>
        /// The IP address of the device belonging to a virtual adapter can be received via DHCP (dynamic host configuration protocol).
        /// </summary>
        kDHCP,

        /// <summary>
        /// Predefined IP address in the range of 169.254.101.0 - 169.254.101.255. If already used by another device, the address range will be set to 169.254.101.0 - 169.254.101.255 and so on.
        /// </summary>
        kDHCPPreassigned,

        /// <summary>
        ///  RFC 3927 - IP address range: 169.254.1.0 - 169.254.254.255.
        /// </summary>
        kRFC3927

    };

}
