// Stand-in for the MAC address of the host's .NET wrapper of its IP stack (namespace NIPB.NET): six bytes.
using System;

namespace NIPB.NET
{
    /// <summary>
    /// A 48-bit Ethernet MAC address.
    /// </summary>
    [Serializable]
    public class MACAddress
    {
        private readonly byte[] mData;

        public MACAddress(byte[] data)
        {
            mData = (byte[])data.Clone();
        }

        public MACAddress(MACAddress other)
            : this(other.mData)
        {
        }

        /// <summary>
        /// The six bytes of the address, first byte first.
        /// </summary>
        public byte[] Data
        {
            get { return mData; }
        }

        public override string ToString()
        {
            return BitConverter.ToString(mData).Replace('-', ':');
        }
    }
}
