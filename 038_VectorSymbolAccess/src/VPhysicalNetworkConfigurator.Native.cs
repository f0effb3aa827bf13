/*
 * Keeps the registered physical networks as VNativeItem entries in one list, matched by name.
 * Adding a name first removes any entry with that name, so re-adding replaces it. Every method
 * returns 0 on success or the E_FAIL code otherwise.
 */
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VPhysicalNetworkConfigurator: the registered physical networks are kept in memory.
    /// </summary>
    partial class VPhysicalNetworkConfigurator
    {
        private const int S_OK = 0;
        /// <summary>
        /// unchecked lets the hex literal, which is above int.MaxValue, become a negative int.
        /// </summary>
        private const int E_FAIL = unchecked((int)0x80004005);

        private readonly List<VNativeItem> mPhysicalNetworks = new List<VNativeItem>();

        /// <summary>
        /// The registered physical networks.
        /// </summary>
        internal IList<VNativeItem> PhysicalNetworks
        {
            get { return mPhysicalNetworks; }
        }

        public virtual int AddPhysicalNetwork(string name, BusType busType, short channelNumber)
        {
            if (string.IsNullOrEmpty(name))
            {
                return E_FAIL;
            }
            // Its E_FAIL result when no entry matched is ignored, so adding a new name still
            // succeeds.
            RemovePhysicalNetwork(name);
            VNativeItem item = new VNativeItem(VSymbolType.kPhysicalNetwork, name, name);
            // Converts between the two enums by numeric value, so BusType and VBusType must keep
            // matching numbers.
            item["BusType"] = (VBusType)(int)busType;
            item["ChannelNumber"] = channelNumber;
            mPhysicalNetworks.Add(item);
            return S_OK;
        }

        public virtual int RemovePhysicalNetwork(string name)
        {
            // Removes every entry whose stored Name equals name; returns S_OK if at least one went
            // and E_FAIL if none matched.
            return mPhysicalNetworks.RemoveAll(n => n.Get<string>("Name") == name) > 0 ? S_OK : E_FAIL;
        }

        public virtual int RemovePhysicalNetworks()
        {
            mPhysicalNetworks.Clear();
            return S_OK;
        }
    }
}
