/*
 * Pairs a transport layer with a network name and active and valid flags, and raises events so
 * listeners can track changes to the bus. The transport layer's parameterless channel and CAN FD
 * events are passed on with this bus as the argument. Name, Active and Valid raise their own
 * events, but only through their setters. The constructor subscribes to the transport layer.
 * Dispose unsubscribes and drops the reference, after which TransportLayer returns null and
 * ToString shows only the name.
 */
using System;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Application
{
    internal class VBus : IDisposable
    {
        public delegate void NetworkNameChangedHandler(VBus bus);
        public event NetworkNameChangedHandler NetworkNameChanged;

        public delegate void ChannelChangedHandler(VBus bus);
        public event ChannelChangedHandler ChannelChanged;

        public delegate void CANFDSettingChangedHandler(VBus bus);
        public event CANFDSettingChangedHandler CANFDSettingChanged;

        public delegate void BusActivationChangedHandler(VBus bus);
        public event BusActivationChangedHandler BusActivationChanged;

        public delegate void BusValidChangedHandler(VBus bus);
        public event BusValidChangedHandler BusValidChanged;

        private VTransportLayer mTransportLayer;
        private string mNetworkName;
        private bool mActive;
        private bool mValid;
        public VBus(VTransportLayer tpLayer, string networkName)
        {
            // A null argument is replaced by a default transport layer, so mTransportLayer is
            // non-null from here until Dispose.
            this.mTransportLayer = tpLayer == null ? new VTransportLayer() : tpLayer;
            this.mTransportLayer.ChannelChanged += new VTransportLayer.ChannelChangedHandler(mTransportLayer_ChannelChanged);
            this.mTransportLayer.CANFDSettingChanged += new VTransportLayer.CANFDSettingChangedHandler(mTransportLayer_CANFDSettingChanged);
            this.mNetworkName = networkName;
            // Reads the argument, not the substituted layer. A null layer, or an IP or Unknown bus
            // type, starts inactive. Any other bus type starts active.
            this.mActive = (tpLayer == null) ? false : (((tpLayer.BusType == XCPConfigurator.Public.BusType.IP) || (tpLayer.BusType == XCPConfigurator.Public.BusType.Unknown)) ? false : true);
            // The conditional operator binds looser than ||, so this reads (channel is 0 || IP ||
            // Unknown) ? false : true. Example: channel 0 on any type gives false, and channel 2
            // on a non-IP, known type gives true.
            this.mValid = (tpLayer == null) ? false : ((tpLayer.Channel == 0) || ((tpLayer.BusType == XCPConfigurator.Public.BusType.IP) || (tpLayer.BusType == XCPConfigurator.Public.BusType.Unknown)) ? false : true);
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// The disposing flag is not consulted. A second call does nothing because the field is set
        /// to null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.mTransportLayer != null)
            {
                // Removing works with a new delegate because delegates compare equal when their
                // target and method match.
                this.mTransportLayer.ChannelChanged -= new VTransportLayer.ChannelChangedHandler(mTransportLayer_ChannelChanged);
                this.mTransportLayer.CANFDSettingChanged -= new VTransportLayer.CANFDSettingChangedHandler(mTransportLayer_CANFDSettingChanged);
                this.mTransportLayer = null;
            }
        }

        private void mTransportLayer_ChannelChanged()
        {
            if (this.ChannelChanged != null)
                this.ChannelChanged(this);
        }

        private void mTransportLayer_CANFDSettingChanged()
        {
            if (this.CANFDSettingChanged != null)
                this.CANFDSettingChanged(this);
        }

        public bool Valid
        {
            get { return this.mValid; }
            set
            {
                // Assigning the current value raises nothing, and the constructor sets its fields
                // without raising any event.
                if (this.mValid != value)
                {
                    this.mValid = value;
                    if (this.BusValidChanged != null)
                        this.BusValidChanged(this);
                }
            }
        }

        public VTransportLayer TransportLayer
        {
            get { return this.mTransportLayer; }
        }

        public string NetworkName
        {
            get { return this.mNetworkName; }
            set {
                if (this.mNetworkName != value)
                {
                    this.mNetworkName = value;
                    if (this.NetworkNameChanged != null)
                        this.NetworkNameChanged(this);
                }
            }
        }

        public bool Active
        {
            get { return this.mActive; }
            set {
                if (this.mActive != value)
                {
                    this.mActive = value;
                    if (this.BusActivationChanged != null)
                        this.BusActivationChanged(this);
                }
            }
        }

        /// <summary>
        /// Produces the bus type's enum name followed by the network name in parentheses.
        /// </summary>
        public override string ToString()
        {
            if (this.mTransportLayer != null)
                return this.mTransportLayer.BusType.ToString() + " (" + this.mNetworkName + ")";
            else
                return this.mNetworkName;
        }
    }
}
