/*
 * Keeps one shared VBusList that mirrors the host's buses. Initialize stores the callback
 * provider, forwards the list's add and remove events, and loads the buses;
 * NotifyConfigurationOpened reloads them. Loading empties the list, builds one VBus for each bus
 * that has an application channel, and then raises BusListLoaded. Lookups search that list by bus
 * type and channel. Dispose disposes the list and clears the shared instance.
 */
using System;
using System.Linq;
using JaldaNex;
using BusType = ZenraRo.XCPConfigurator.Public.BusType;

namespace ZenraRo.XCPConfigurator.Application
{
    /// <summary>
    /// The buses of the host's configuration (CAN, FlexRay, LIN channels) that devices can be assigned to.
    /// </summary>
    internal class VBusListProvider : IDisposable
    {
        public delegate void BusListLoadedHandler();

        public delegate void BusAddedHandler(VBus bus);

        public delegate void BusRemovedHandler(VBus bus);

        public event BusListLoadedHandler BusListLoaded;

        public event BusAddedHandler BusAdded;

        public event BusRemovedHandler BusRemoved;

        /// <summary>
        /// Created on the first access of Instance and set back to null by Dispose.
        /// </summary>
        private static VBusListProvider sInstance;
        private IXcpCallbackProvider mCallbackProvider;
        private JaldaNex.IApplication mApplication;
        private VBusList mBusList = new VBusList();

        public static VBusListProvider Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new VBusListProvider();
                }
                return sInstance;
            }
        }

        public VBusList BusList
        {
            get { return mBusList; }
        }

        public void Initialize(IXcpCallbackProvider callbackProvider, JaldaNex.IApplication application)
        {
            mCallbackProvider = callbackProvider;
            mApplication = application;
            // Each call to Initialize adds another pair of forwarders, so after two calls every
            // list event is raised twice.
            mBusList.BusAdded += bus => { if (BusAdded != null) BusAdded(bus); };
            mBusList.BusRemoved += bus => { if (BusRemoved != null) BusRemoved(bus); };
            LoadBusList();
        }

        /// <summary>
        /// Reads the buses again when the host opened another configuration.
        /// </summary>
        public void NotifyConfigurationOpened()
        {
            LoadBusList();
        }

        private void LoadBusList()
        {
            // Buses are removed one at a time from the last index, so the index stays valid at
            // each step.
            while (mBusList.Count > 0)
            {
                mBusList.RemoveAt(mBusList.Count - 1);
            }
            // Before Initialize there is no provider. The list is then only emptied, and
            // BusListLoaded is still raised.
            if (mCallbackProvider != null)
            {
                foreach (string busName in mCallbackProvider.GetAllBuses())
                {
                    ApplicationChannel appChannel = mCallbackProvider.GetBusAppChannel(busName);
                    // Buses without an application channel are left out of the list.
                    if (appChannel == null)
                    {
                        continue;
                    }
                    VTransportLayer layer = new VTransportLayer(GetBusType(appChannel.BusType));
                    layer.Channel = (ushort)appChannel.ChannelNumber;
                    // IsCANFDChannel is asked for every bus, whatever its type.
                    layer.IsCANFDChannel = mCallbackProvider.IsCANFDChannel((int)appChannel.ChannelNumber);
                    mBusList.Add(new VBus(layer, busName));
                }
            }
            if (BusListLoaded != null)
            {
                BusListLoaded();
            }
        }

        /// <summary>
        /// The configurator's bus type of a host bus type.
        /// </summary>
        public static BusType GetBusType(JaldaNex.BusType busType)
        {
            // Ethernet maps to IP, and any host type not listed maps to Unknown.
            switch (busType)
            {
                case JaldaNex.BusType.CAN: return BusType.CAN;
                case JaldaNex.BusType.FlexRay: return BusType.FlexRay;
                case JaldaNex.BusType.LIN: return BusType.LIN;
                case JaldaNex.BusType.Ethernet: return BusType.IP;
                default: return BusType.Unknown;
            }
        }

        public VBus GetBus(BusType busType, ushort channel)
        {
            // Returns the first match in list order, or null if no bus has both that type and that
            // channel.
            return mBusList.FirstOrDefault(bus => bus.TransportLayer.BusType == busType && bus.TransportLayer.Channel == channel);
        }

        public VBus GetFirstBus(BusType busType)
        {
            return mBusList.FirstOrDefault(bus => bus.TransportLayer.BusType == busType);
        }

        /// <summary>
        /// A device can use a bus type the configuration has a channel of; Ethernet needs no channel.
        /// </summary>
        public bool IsBusTypeAllowed(BusType busType)
        {
            // IP is always allowed, even when no bus is in the list.
            return busType == BusType.IP || GetFirstBus(busType) != null;
        }

        public void Dispose()
        {
            mBusList.Dispose();
            // The next Instance call then builds a new provider, which needs Initialize again.
            sInstance = null;
        }
    }
}
