using System;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// An IPv4 address of a network stack, such as a default gateway.
    /// </summary>
    [Serializable]
    public class IPv4Address : Address
    {
        public IPv4Address(byte b1, byte b2, byte b3, byte b4, int maskBitCount)
            : base(b1, b2, b3, b4, maskBitCount)
        {
        }

        /// <summary>
        /// Parse an IPv4 address ("192.168.1.2", optionally "/maskbits").
        /// </summary>
        /// <param name="options">Bit 0 set: empty text gives null (no address)</param>
        /// <exception cref="FormatException">The text is no IPv4 address.</exception>
        public static IPv4Address ParseIPv4(string text, bool isHexMode, uint options = 0u)
        {
            Address address = Address.Parse(text, isHexMode, options);
            if (address == null)
                return null;
            if (address.Type != AddressType.IPv4)
                throw new FormatException("IPv4 address expected");
            byte[] d = address.Data;
            return new IPv4Address(d[0], d[1], d[2], d[3], address.MaskBitCount);
        }
    }
}
