using System;
using System.Globalization;

namespace JaldaNex.IP.NetworkStack
{
    /// <summary>
    /// An IPv4 or IPv6 address row of a channel's address list: the address with its mask as the
    /// grids and address dialogs edit it, and the configurations it belongs to.
    /// </summary>
    public class NetworkStackAddress
    {
        public NetworkStackAddress(NetworkStackConfiguration stackConfiguration, NetworkStackChannelConfiguration channelConfiguration)
        {
            StackConfiguration = stackConfiguration;
            ChannelConfiguration = channelConfiguration;
        }

        public NetworkStackAddress(Address address, NetworkStackConfiguration stackConfiguration, NetworkStackChannelConfiguration channelConfiguration)
            : this(stackConfiguration, channelConfiguration)
        {
            Address = address;
        }

        /// <summary>
        /// The address (null until text is set)
        /// </summary>
        public Address Address { get; set; }

        public NetworkStackConfiguration StackConfiguration { get; set; }

        public NetworkStackChannelConfiguration ChannelConfiguration { get; set; }

        /// <summary>
        /// The IPv4 address as text; setting it parses the text and keeps the mask.
        /// </summary>
        /// <exception cref="FormatException">The text is no IPv4 address.</exception>
        public string AddressText
        {
            get { return Address == null ? string.Empty : Address.ToString(); }
            set { Address = Replace(IPv4Address.ParseIPv4(value, false)); }
        }

        /// <summary>
        /// The IPv6 address as text; setting it parses the text and keeps the prefix length.
        /// </summary>
        /// <exception cref="FormatException">The text is no IPv6 address.</exception>
        public string Address6Text
        {
            get { return Address == null ? string.Empty : Address.ToString(); }
            set { Address = Replace(IPv6Address.ParseIPv6(value, false)); }
        }

        /// <summary>
        /// The IPv4 net mask as text ("255.255.255.0"); only contiguous masks are accepted.
        /// </summary>
        /// <exception cref="FormatException">The text is no net mask.</exception>
        public string AddressMask
        {
            get
            {
                int bits = Address == null ? 0 : Address.MaskBitCount;
                uint mask = bits <= 0 ? 0u : (bits >= 32 ? 0xFFFFFFFFu : ~(0xFFFFFFFFu >> bits));
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", mask >> 24, (mask >> 16) & 0xFF, (mask >> 8) & 0xFF, mask & 0xFF);
            }
            set
            {
                IPv4Address maskAddress = IPv4Address.ParseIPv4(value, false);
                byte[] d = maskAddress.Data;
                uint mask = ((uint)d[0] << 24) | ((uint)d[1] << 16) | ((uint)d[2] << 8) | d[3];
                int bits = 0;
                while (bits < 32 && (mask & (0x80000000u >> bits)) != 0)
                {
                    bits++;
                }
                if (bits < 32 && (mask << bits) != 0)
                    throw new FormatException("Net mask expected");
                if (Address == null)
                    Address = new IPv4Address(0, 0, 0, 0, 0);
                Address.MaskBitCount = bits;
            }
        }

        /// <summary>
        /// The IPv6 prefix length as text (0..128).
        /// </summary>
        /// <exception cref="FormatException">The text is no prefix length.</exception>
        public string Prefix
        {
            get { return Address == null ? "0" : Address.MaskBitCount.ToString(CultureInfo.InvariantCulture); }
            set
            {
                int bits = Int32.Parse(value, NumberStyles.None, CultureInfo.InvariantCulture);
                if (bits > 128)
                    throw new FormatException("Prefix length expected");
                if (Address == null)
                    Address = new IPv6Address(new byte[16], 0);
                Address.MaskBitCount = bits;
            }
        }

        private Address Replace(Address parsed)
        {
            // The mask is kept when only the address changes; a mask given with "/n" wins.
            if (Address != null)
            {
                if (parsed.MaskBitCount == 0)
                    parsed.MaskBitCount = Address.MaskBitCount;
                parsed.ConfiguredByDatabase = Address.ConfiguredByDatabase;
            }
            return parsed;
        }

        public override string ToString()
        {
            return AddressText;
        }
    }
}
