/*
 * Keeps buses in an observable collection and turns its single-item Add and Remove notifications
 * into typed BusAdded and BusRemoved events. Find looks up a bus by network name, converted bus
 * type and channel. Dispose disposes every contained bus and then empties the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using JaldaNex;

namespace ZenraRo.XCPConfigurator.Application
{
    internal class VBusList : ObservableCollection<VBus>, IDisposable
    {
        public delegate void BusAddedHandler(VBus bus);
        public event BusAddedHandler BusAdded;

        public delegate void BusRemovedHandler(VBus bus);
        public event BusRemovedHandler BusRemoved;

        public VBusList() : base()
        {
            this.CollectionChanged += new NotifyCollectionChangedEventHandler(Base_CollectionChanged);
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The handler is detached before Clear. Clear raises a Reset, which the handler does
            // not translate anyway, so disposed buses produce no BusRemoved.
            this.CollectionChanged -= new NotifyCollectionChangedEventHandler(Base_CollectionChanged);
            foreach (VBus item in this)
                item.Dispose();
            this.Clear();
        }

        /// <summary>
        /// Linear scan that returns the first bus matching all three keys, or null when none match.
        /// The application bus type goes through VBusListProvider.GetBusType before comparing, and
        /// the channel number is cast to ushort.
        /// </summary>
        public VBus Find(ApplicationChannel appChannel, string network)
        {
            for (int i = 0; i < this.Count; i++)
            {
                VBus bus = this[i];

                if ((bus.NetworkName == network) &&
                    (bus.TransportLayer.BusType == VBusListProvider.GetBusType(appChannel.BusType)) &&
                    (bus.TransportLayer.Channel == (ushort)appChannel.ChannelNumber))
                    return bus;
            }
            return null;
        }

        void Base_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first item is reported, which matches ObservableCollection adding or
            // removing one item per notification. Replace, Move and Reset are ignored.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (this.BusAdded != null)
                    this.BusAdded(e.NewItems[0] as VBus);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
                if (this.BusRemoved != null)
                    this.BusRemoved(e.OldItems[0] as VBus);
        }
    }
}
