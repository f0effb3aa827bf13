using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace JaldaNex.IP
{
    /// <summary>
    /// A MAC, IPv4 or IPv6 address with its mask length, or the wildcard address; the value of
    /// address filter conditions and of the network stack address lists.
    /// </summary>
    [Serializable]
    public class Address : IConditionValue
    {
        private AddressType mType = AddressType.Any;
        private byte[] mData = new byte[0];
        private int mMaskBitCount;

        /// <summary>
        /// Wildcard constructor (address any)
        /// </summary>
        public Address()
        {
        }

        /// <summary>
        /// IPv4 address with the number of mask bits
        /// </summary>
        public Address(byte b1, byte b2, byte b3, byte b4, int maskBitCount)
            : this(AddressType.IPv4, new byte[] { b1, b2, b3, b4 }, maskBitCount)
        {
        }

        /// <summary>
        /// 48-bit (MAC) address with the number of mask bits
        /// </summary>
        public Address(byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, int maskBitCount)
            : this(AddressType.MacId, new byte[] { b1, b2, b3, b4, b5, b6 }, maskBitCount)
        {
        }

        /// <summary>
        /// Address of the given type from its bytes, first byte first
        /// </summary>
        public Address(AddressType type, byte[] data, int maskBitCount)
        {
            mType = type;
            mData = (byte[])data.Clone();
            mMaskBitCount = maskBitCount;
        }

        /// <summary>
        /// Address type
        /// </summary>
        public AddressType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// The bytes of the address, first byte first
        /// </summary>
        public byte[] Data
        {
            get { return mData; }
        }

        /// <summary>
        /// Number of leading bits that form the network part (0: not given)
        /// </summary>
        public int MaskBitCount
        {
            get { return mMaskBitCount; }
            set { mMaskBitCount = value; }
        }

        /// <summary>
        /// The address comes from the database and is not to be edited.
        /// </summary>
        public bool ConfiguredByDatabase { get; set; }

        /// <summary>
        /// Byte of the address
        /// </summary>
        public byte this[int index]
        {
            get { return mData[index]; }
        }

        /// <summary>
        /// Copy of the bytes of the address
        /// </summary>
        public byte[] ToArray()
        {
            return (byte[])mData.Clone();
        }

        /// <summary>
        /// Same type and same bytes; the mask is not compared.
        /// </summary>
        public bool AddressEquals(Address other)
        {
            if (other == null || other.mType != mType || other.mData.Length != mData.Length)
                return false;
            for (int i = 0; i < mData.Length; i++)
            {
                if (mData[i] != other.mData[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Both IP addresses of one type lie in one subnet, taken with the shorter of the two masks.
        /// </summary>
        public bool SubnetCollides(Address other)
        {
            if (other == null || other.mType != mType || (mType != AddressType.IPv4 && mType != AddressType.IPv6))
                return false;
            int bits = Math.Min(mMaskBitCount, other.mMaskBitCount);
            if (bits <= 0)
                return false;
            for (int i = 0; i < bits; i++)
            {
                int mask = 0x80 >> (i % 8);
                if ((mData[i / 8] & mask) != (other.mData[i / 8] & mask))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Multicast (or broadcast) address: MAC group bit, IPv4 224.0.0.0/4, IPv6 ff00::/8
        /// </summary>
        public bool IsMulticast()
        {
            switch (mType)
            {
                case AddressType.MacId: return (mData[0] & 0x01) != 0;
                case AddressType.IPv4: return mData[0] >= 224 && mData[0] <= 239;
                case AddressType.IPv6: return mData[0] == 0xFF;
                default: return false;
            }
        }

        /// <summary>
        /// Link-local address: IPv4 169.254.0.0/16, IPv6 fe80::/10
        /// </summary>
        public bool IsLinkLocal()
        {
            switch (mType)
            {
                case AddressType.IPv4: return mData[0] == 169 && mData[1] == 254;
                case AddressType.IPv6: return mData[0] == 0xFE && (mData[1] & 0xC0) == 0x80;
                default: return false;
            }
        }

        #region Implementation of IConditionValue interface

        /// <summary>
        /// Both Any and Empty are the wildcard.
        /// </summary>
        public bool IsWildcard
        {
            get { return mType == AddressType.Any || mType == AddressType.Empty; }
        }

        /// <summary>
        /// Condition data: the bytes of the address, first byte first (none for the wildcard)
        /// </summary>
        public byte[] ConditionData
        {
            get { return IsWildcard ? new byte[0] : ToArray(); }
        }

        /// <summary>
        /// Condition data format
        /// </summary>
        public TokenFormat ConditionDataFormat
        {
            get
            {
                switch (mType)
                {
                    case AddressType.MacId: return TokenFormat.MacId;
                    case AddressType.IPv4: return TokenFormat.AddressIPv4;
                    case AddressType.IPv6: return TokenFormat.AddressIPv6;
                    default: return TokenFormat.NoFormat;
                }
            }
        }

        /// <summary>
        /// Parse a MAC ("02:00:4C:4F:4F:50" or with '-'), IPv4 ("192.168.1.2") or IPv6 ("fe80::1")
        /// address, each optionally followed by "/maskbits"; "*" gives the wildcard.
        /// </summary>
        /// <param name="text">Text to parse</param>
        /// <param name="isHexMode">Not used: addresses have one notation each</param>
        /// <param name="options">Bit 0 set: empty text gives null instead of a FormatException</param>
        /// <returns>The parsed address</returns>
        public static Address Parse(string text, bool isHexMode, uint options)
        {
            string s = (text == null) ? string.Empty : text.Trim();
            if (s.Length == 0)
            {
                if ((options & 1u) != 0)
                    return null;
                throw new FormatException("Address expected");
            }
            if (s == "*")
                return new Address();

            int maskBitCount = 0;
            int slash = s.IndexOf('/');
            if (slash >= 0)
            {
                if (!Int32.TryParse(s.Substring(slash + 1), NumberStyles.None, CultureInfo.InvariantCulture, out maskBitCount))
                    throw new FormatException("Invalid mask length");
                s = s.Substring(0, slash).Trim();
            }

            Address address = null;
            string[] macParts = s.Split(':', '-');
            if (macParts.Length == 6 && Array.TrueForAll(macParts, p => p.Length == 2))
            {
                byte[] mac = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    if (!Byte.TryParse(macParts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out mac[i]))
                        throw new FormatException("Invalid MAC address");
                }
                address = new Address(AddressType.MacId, mac, maskBitCount);
            }
            else if (s.IndexOf(':') >= 0)
            {
                IPAddress ip;
                if (!IPAddress.TryParse(s, out ip) || ip.AddressFamily != AddressFamily.InterNetworkV6)
                    throw new FormatException("Invalid IPv6 address");
                address = new Address(AddressType.IPv6, ip.GetAddressBytes(), maskBitCount);
            }
            else
            {
                string[] parts = s.Split('.');
                if (parts.Length != 4)
                    throw new FormatException("Invalid IPv4 address");
                byte[] ip4 = new byte[4];
                for (int i = 0; i < 4; i++)
                {
                    if (!Byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out ip4[i]))
                        throw new FormatException("Invalid IPv4 address");
                }
                address = new Address(AddressType.IPv4, ip4, maskBitCount);
            }

            int maxBits = address.mData.Length * 8;
            if (maskBitCount > maxBits)
                throw new FormatException("Invalid mask length");
            return address;
        }

        /// <summary>
        /// Clone instance
        /// </summary>
        public virtual object Clone()
        {
            Address clone = (Address)MemberwiseClone();
            clone.mData = (byte[])mData.Clone();
            return clone;
        }

        /// <summary>
        /// Runtime token value parser
        /// </summary>
        public IConditionValue ParseValue(string text, bool isHexMode)
        {
            return Parse(text, isHexMode, 3u);
        }

        /// <summary>
        /// Get display text
        /// </summary>
        public string GetDisplayText(bool isHexMode)
        {
            return ToString();
        }

        #endregion

        /// <summary>
        /// The address without its mask: "*", "02:00:4C:4F:4F:50", "192.168.1.2" or "fe80::1"
        /// </summary>
        public override string ToString()
        {
            switch (mType)
            {
                case AddressType.MacId:
                    return BitConverter.ToString(mData).Replace('-', ':');
                case AddressType.IPv4:
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", mData[0], mData[1], mData[2], mData[3]);
                case AddressType.IPv6:
                    return new IPAddress(mData).ToString();
                default:
                    return "*";
            }
        }
    }
}
