using System;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// The MAC address of a network stack channel.
    /// </summary>
    [Serializable]
    public class MacAddress : Address
    {
        public MacAddress(byte b1, byte b2, byte b3, byte b4, byte b5, byte b6)
            : base(b1, b2, b3, b4, b5, b6, 48)
        {
        }

        /// <summary>
        /// Parse a MAC address ("02:00:4C:4F:4F:50" or "02-00-4C-4F-4F-50").
        /// </summary>
        /// <exception cref="FormatException">The text is no MAC address.</exception>
        public static MacAddress ParseMac(string text, bool isHexMode)
        {
            Address address = Address.Parse(text, isHexMode, 0u);
            if (address.Type != AddressType.MacId)
                throw new FormatException("MAC address expected");
            byte[] d = address.Data;
            return new MacAddress(d[0], d[1], d[2], d[3], d[4], d[5]);
        }
    }
}
