using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// Checks and sums on the addresses, masks, prefixes and ports of the network settings.
    /// </summary>
    internal static class SomeIPUtilities
    {
        /// <summary>
        /// Highest port number an AEP may use.
        /// </summary>
        internal const uint kMaxPortLimit = 65535;

        /// <summary>
        /// Checks an IPv4 address in dotted notation.
        /// </summary>
        /// <param name="value">Text to check.</param>
        /// <param name="ipAddress">The address in its plain notation (empty when invalid).</param>
        /// <returns>True if the text is an IPv4 address.</returns>
        internal static bool ValitadeIPv4(string value, out string ipAddress)
        {
            ipAddress = string.Empty;
            IPAddress address;
            if (value == null || value.Trim().Split('.').Length != 4 || !IPAddress.TryParse(value.Trim(), out address)
                || address.AddressFamily != AddressFamily.InterNetwork)
            {
                return false;
            }
            ipAddress = address.ToString();
            return true;
        }

        /// <summary>
        /// Checks an IPv6 address.
        /// </summary>
        /// <param name="value">Text to check.</param>
        /// <param name="ipAddress">The address in its plain notation (empty when invalid).</param>
        /// <returns>True if the text is an IPv6 address.</returns>
        internal static bool ValitadeIPv6(string value, out string ipAddress)
        {
            ipAddress = string.Empty;
            IPAddress address;
            if (value == null || !value.Contains(":") || !IPAddress.TryParse(value.Trim(), out address)
                || address.AddressFamily != AddressFamily.InterNetworkV6)
            {
                return false;
            }
            ipAddress = address.ToString();
            return true;
        }

        /// <summary>
        /// True if the address is a subnet mask: ones followed by zeros.
        /// </summary>
        internal static bool IsValidIPSubNetMask(string ipAddress)
        {
            IPAddress mask;
            if (ipAddress == null || !IPAddress.TryParse(ipAddress, out mask))
            {
                return false;
            }
            bool zeroSeen = false;
            foreach (byte b in mask.GetAddressBytes())
            {
                for (int bit = 7; bit >= 0; bit--)
                {
                    bool one = (b & (1 << bit)) != 0;
                    if (one && zeroSeen)
                    {
                        return false;
                    }
                    zeroSeen |= !one;
                }
            }
            return true;
        }

        /// <summary>
        /// True for IPv4 addresses 224.0.0.0 to 239.255.255.255 and IPv6 addresses FFxx::.
        /// </summary>
        internal static bool IsMulticastIPAddress(string ipAddress)
        {
            IPAddress address;
            if (string.IsNullOrEmpty(ipAddress) || !IPAddress.TryParse(ipAddress, out address))
            {
                return false;
            }
            byte first = address.GetAddressBytes()[0];
            return address.AddressFamily == AddressFamily.InterNetwork ? first >= 224 && first <= 239 : first == 0xFF;
        }

        /// <summary>
        /// Checks a MAC address: six hex bytes separated by ':' or '-'.
        /// </summary>
        internal static bool ValidateMAC(string value)
        {
            return value != null && Regex.IsMatch(value, "^[0-9A-Fa-f]{2}([:-])[0-9A-Fa-f]{2}(\\1[0-9A-Fa-f]{2}){4}$");
        }

        /// <summary>
        /// True if the prefix fits the address family of the address (IPv4: up to 32, IPv6: up
        /// to 128).
        /// </summary>
        internal static bool ValidatePrefix(uint prefix, string ipAddress)
        {
            IPAddress address;
            if (ipAddress == null || !IPAddress.TryParse(ipAddress, out address))
            {
                return false;
            }
            return prefix <= address.GetAddressBytes().Length * 8;
        }

        /// <summary>
        /// True if the port lies in the range of ports.
        /// </summary>
        internal static bool ValidatePortRanges(uint port)
        {
            return port <= kMaxPortLimit;
        }

        /// <summary>
        /// True if the text holds only digits (an empty text too).
        /// </summary>
        internal static bool ValidateIfNumber(string value)
        {
            return value != null && value.Trim().All(char.IsDigit);
        }

        /// <summary>
        /// The prefix length of a subnet mask (its leading one bits).
        /// </summary>
        internal static uint CalculateIPPrefix(string subnetMask)
        {
            IPAddress mask;
            if (subnetMask == null || !IPAddress.TryParse(subnetMask, out mask))
            {
                return 0;
            }
            uint prefix = 0;
            foreach (byte b in mask.GetAddressBytes())
            {
                for (int bit = 7; bit >= 0 && (b & (1 << bit)) != 0; bit--)
                {
                    prefix++;
                }
                if (b != 0xFF)
                {
                    break;
                }
            }
            return prefix;
        }

        /// <summary>
        /// The subnet mask of a prefix length, in the address family of the address.
        /// </summary>
        /// <returns>Null when the address is invalid or the prefix too long.</returns>
        internal static IPAddress CalculateSubnetMaskFromPrefix(uint prefix, string ipAddress)
        {
            IPAddress address;
            if (ipAddress == null || !IPAddress.TryParse(ipAddress, out address) || !ValidatePrefix(prefix, ipAddress))
            {
                return null;
            }
            byte[] bytes = new byte[address.GetAddressBytes().Length];
            for (int i = 0; i < bytes.Length * 8 && i < prefix; i++)
            {
                bytes[i / 8] |= (byte)(0x80 >> (i % 8));
            }
            return new IPAddress(bytes);
        }

        /// <summary>
        /// The subnet address of an address: the address with the host bits cleared.
        /// </summary>
        internal static string CalculateIPSubnetAddress(IPAddress subnetMask, string ipAddress)
        {
            IPAddress address;
            if (subnetMask == null || ipAddress == null || !IPAddress.TryParse(ipAddress, out address))
            {
                return string.Empty;
            }
            byte[] bytes = address.GetAddressBytes();
            byte[] mask = subnetMask.GetAddressBytes();
            if (bytes.Length != mask.Length)
            {
                return string.Empty;
            }
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] &= mask[i];
            }
            return new IPAddress(bytes).ToString();
        }

        /// <summary>
        /// The first IPv4 host address of the subnet that none of usedAddresses takes.
        /// </summary>
        /// <returns>Empty when the subnet is invalid or full.</returns>
        internal static string CalculateUniqueIPv4Address(uint prefix, string subnetAddress, IEnumerable<string> usedAddresses)
        {
            string address;
            return ValitadeIPv4(subnetAddress, out address) ? CalculateUniqueAddress(prefix, address, usedAddresses) : string.Empty;
        }

        /// <summary>
        /// The first IPv6 host address of the subnet that none of usedAddresses takes.
        /// </summary>
        /// <returns>Empty when the subnet is invalid or full.</returns>
        internal static string CalculateUniqueIPv6Address(uint prefix, string subnetAddress, IEnumerable<string> usedAddresses)
        {
            string address;
            return ValitadeIPv6(subnetAddress, out address) ? CalculateUniqueAddress(prefix, address, usedAddresses) : string.Empty;
        }

        private static string CalculateUniqueAddress(uint prefix, string subnetAddress, IEnumerable<string> usedAddresses)
        {
            IPAddress subnetMask = CalculateSubnetMaskFromPrefix(prefix, subnetAddress);
            if (subnetMask == null)
            {
                return string.Empty;
            }
            var used = new HashSet<string>();
            foreach (string usedAddress in usedAddresses ?? Enumerable.Empty<string>())
            {
                IPAddress parsed;
                if (usedAddress != null && IPAddress.TryParse(usedAddress, out parsed))
                {
                    used.Add(parsed.ToString());
                }
            }
            byte[] network = IPAddress.Parse(CalculateIPSubnetAddress(subnetMask, subnetAddress)).GetAddressBytes();
            int hostBits = network.Length * 8 - (int)prefix;
            // Host numbers 1 .. 2^hostBits - 2 (the all-zero and all-one host parts are left out).
            ulong hostCount = hostBits >= 63 ? ulong.MaxValue : (1UL << hostBits) - 1;
            for (ulong host = 1; host < hostCount && host <= 0xFFFF; host++)
            {
                byte[] candidate = (byte[])network.Clone();
                ulong rest = host;
                for (int i = candidate.Length - 1; i >= 0 && rest != 0; i--)
                {
                    candidate[i] |= (byte)(rest & 0xFF);
                    rest >>= 8;
                }
                string text = new IPAddress(candidate).ToString();
                if (!used.Contains(text))
                {
                    return text;
                }
            }
            return string.Empty;
        }
    }
}
