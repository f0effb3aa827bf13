using System;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// An IPv6 address of a network stack, such as a default gateway.
    /// </summary>
    [Serializable]
    public class IPv6Address : Address
    {
        public IPv6Address(byte[] data, int maskBitCount)
            : base(AddressType.IPv6, data, maskBitCount)
        {
        }

        /// <summary>
        /// Parse an IPv6 address ("fe80::1", optionally "/prefixlength").
        /// </summary>
        /// <param name="options">Bit 0 set: empty text gives null (no address)</param>
        /// <exception cref="FormatException">The text is no IPv6 address.</exception>
        public static IPv6Address ParseIPv6(string text, bool isHexMode, uint options = 0u)
        {
            Address address = Address.Parse(text, isHexMode, options);
            if (address == null)
                return null;
            if (address.Type != AddressType.IPv6)
                throw new FormatException("IPv6 address expected");
            return new IPv6Address(address.Data, address.MaskBitCount);
        }
    }
}
