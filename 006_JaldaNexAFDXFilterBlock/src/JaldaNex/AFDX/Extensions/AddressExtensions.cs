/*
 * Extension helpers that compare addresses and convert between addresses, 32-bit IPv4 values and
 * AFDX virtual link identifiers. IPv4 values are packed with the first address byte as the most
 * significant, and a virtual link id sits in the last two bytes of a MAC address. ConvertAddress
 * maps between the MAC and IPv4 forms that ApplicationBinding.IP_MAC switches between.
 */
using System;
using System.Collections.Generic;

using CAN = JaldaNex;
using NAFDX = global::AFDXDataModel.NET;

namespace JaldaNex.AFDX.Extensions;
public static class AddressExtensions
{
    #region Methods
    // Compares two addresses.
    public static bool IsEqual(this JaldaNex.IP.Address lhs, JaldaNex.IP.Address rhs)
    {
        // Two wildcards are equal and a wildcard never equals a non-wildcard; otherwise
        // ConditionData must match in length and in every byte.
        if (lhs.IsWildcard & rhs.IsWildcard)
            return true;
        if (lhs.IsWildcard ^ rhs.IsWildcard)
            return false;
        var lhsArray = lhs.ConditionData;
        var rhsArray = rhs.ConditionData;
        if (lhsArray.Length == rhsArray.Length)
        {
            for (int i = 0, len = lhsArray.Length; i < len; ++i)
            {
                if (lhsArray[i] != rhsArray[i])
                    return false;
            }
            return true;
        }
        return false;
    }

    // Compares an address with another IPv4 address.
    public static bool IsEqual(this JaldaNex.IP.Address addr, byte ipv4_1, byte ipv4_2, byte ipv4_3, byte ipv4_4)
    {
        // Any address that is not IPv4 returns false.
        return addr.Type == JaldaNex.IP.AddressType.IPv4 && addr[0] == ipv4_1 && addr[1] == ipv4_2 && addr[2] == ipv4_3 && addr[3] == ipv4_4;
    }

    // Compares an address with a directly given IPv4 address.
    public static bool IsEqual(this JaldaNex.IP.Address addr, uint ipv4)
    {
        return addr.Type == JaldaNex.IP.AddressType.IPv4 && addr.ToIPAddress() == ipv4;
    }

    // Checks whether an address is contained in the passed set of addresses.
    public static bool IsContained(this JaldaNex.IP.Address addr, List<JaldaNex.IP.Address> addresses)
    {
        // Linear search using the address-to-address IsEqual; the list must not be null.
        foreach (var address in addresses)
        {
            if (address.IsEqual(addr))
                return true;
        }
        return false;
    }
    #endregion

    public static uint ToIPAddress(this JaldaNex.IP.Address addr)
    {
        uint ipv4 = default(uint);
        if (addr.Type == JaldaNex.IP.AddressType.IPv4)
        {
            ipv4 = (uint)(((addr[0] << 24) | (addr[1] << 16) | (addr[2] << 8) | addr[3]));
        }
        return ipv4;
    }

    public static JaldaNex.IP.Address FromIPAddress(this uint ipv4)
    {
        // The reverse of ToIPAddress: 0x0A010203 unpacks to 10.1.2.3.
        var byte1 = (byte)((ipv4 & 0xff000000) >> 24);
        var byte2 = (byte)((ipv4 & 0x00ff0000) >> 16);
        var byte3 = (byte)((ipv4 & 0x0000ff00) >> 8);
        var byte4 = (byte)(ipv4 & 0x000000ff);
        return new JaldaNex.IP.Address(byte1, byte2, byte3, byte4, 32);
    }

    public static NAFDX.CVirtualLinkID ToVirtualLink(this JaldaNex.IP.Address addr)
    {
        if (addr.Type != JaldaNex.IP.AddressType.MacId)
            return null;
        // Bytes 4 and 5 form the id with the high byte first, so an address ending 01:2C gives
        // 0x012C = 300. Any type other than MAC returns null.
        return new NAFDX.CVirtualLinkID((UInt16)((addr[4] << 8) | addr[5]));
    }

    public static JaldaNex.IP.Address FromVirtualLink(this NAFDX.CVirtualLinkID id)
    {
        if (id == null)
            return null;
        // The inverse of ToVirtualLink: id 300 becomes 03:00:00:00:01:2C.
        return new JaldaNex.IP.Address(0x03, 0x00, 0x00, 0x00, (byte)(((UInt16)id & 0xFF00) >> 8), (byte)((UInt16)id & 0x00FF), 48);
    }

    public static JaldaNex.IP.Address ConvertAddress(JaldaNex.IP.Address address)
    {
        if (address == null)
            return null;

        if (address.Type == JaldaNex.IP.AddressType.MacId)
        {
            return new JaldaNex.IP.Address(0x0a, address.ToArray()[3], address.ToArray()[4], 0x00, 32);
        }
        else if (address.Type == JaldaNex.IP.AddressType.IPv4)
        {
            return new JaldaNex.IP.Address(0x02, 0x00, 0x00, address.ToArray()[1], address.ToArray()[2], 0x20, 48);
        }
        return null;
    }
}
