namespace JaldaNex.IP
{

    /// <summary>
    /// Both Any and Empty stand for a wildcard address, so code that tests for a wildcard has to
    /// accept either member.
    /// </summary>
    public enum AddressType
    {

        /// <summary>
        /// Any/Wildcard address
        /// </summary>
        Any,

        /// <summary>
        /// 48-bit Ethernet MAC ID, a.k.a. the IEEE 802 MAC identifier
        /// </summary>
        MacId,

        /// <summary>
        /// 32 bit IPv4 address.
        /// Certain bit patterns are conventionally used to specify the network and host parts.
        /// Since bits are used for this purpose, the Internet uses a form of network address mask that allows splitting of the IP address by a bit boundary.
        /// The bit mask has the same magnitude as the address, but its bits are 1 for the network part and 0 for the host part of the IP address.
        /// The IPv4 Address of 255.255.255.255 is a null (empty) address which is often used before a device is assigned an IP address (used in DHCP).
        /// </summary>
        /// <seealso cref="https://en.wikipedia.org/wiki/IP_address#IPv4_addresses"/>
        /// 
        IPv4,

        /// <summary>
        /// 128-bit IPv6 address written as eight groups of four hexadecimal digits.
        /// A leading odd 0 is optional, IPv6 address 2001:0123:4567:89ab:cdef:0123:4567:89ab can be also written as: 2001:123:4567:89ab:cdef:123:4567:89ab
        /// Grouped bits that are all zeros can be omitted and the colon separators condensed (::) once, whereby implicit leading zeros must be inserted to ensure that each group of hex digits contains four: 2001:123::4567:89ab:cdef:123:4567:89ab
        /// The CAN Network send messages to the PS like this: ::1  interpreted as 0000:0000:0000:0000:0000:0000:0000:0001
        /// </summary>
        /// <seealso cref="https://en.wikipedia.org/wiki/IPv6#Address_representation"/>
        IPv6,

        /// <summary>
        /// Empty address - means wildcard/.any address
        /// </summary>
        Empty

    };

}
