namespace ZenraRo.XCPConfigurator.Model {
    using System;
    using System.Collections.Generic;
    using ZenraRo.XCPConfigurator.Application;
    using ZenraRo.XCPConfigurator.Properties;
    using ZenraRo.XCPConfigurator.Public;

    /// <summary>
    /// Contains the general settings for XCP configuration.
    /// </summary>
    internal class VNetworkSettings : IDisposable {
        #region Private attributes
        /// <summary>
        /// The settings for the CAN transport layer.
        /// </summary>
        private VNetworkSettingsCAN mCan;

        /// <summary>
        /// The settings for the IP transport layer.
        /// </summary>
        private VNetworkSettingsIP mIp;

        /// <summary>
        /// The settings for the FlexRay transport layer.
        /// </summary>
        private VNetworkSettingsFlexRay mFlexRay;

        /// <summary>
        /// The settings for the LIN transport layer.
        /// </summary>
        private VNetworkSettingsLIN mLin;

        /// <summary>
        /// The currently active transport layer.
        /// </summary>
        private BusType mActive;

        /// <summary>
        /// The currently selected bus.
        /// </summary>
        private VBus mBus;
        #endregion

        #region Public Events

        /// <summary>
        /// Delegate type for defining event handling for changes to the available buses
        /// </summary>
        /// <param name="bus"> the bus for which the add event was triggered </param>
        public delegate void BusAddedHandler(VBus bus);

        /// <summary>
        /// Delegate type for defining event handling for changes to the bus definition
        /// </summary>
        /// <param name="bus"> the bus for which the bus change event was triggered </param>
        public delegate void BusChangedHandler(VBus bus);

        /// <summary>
        /// Delegate type for defining event handling for available buses are loaded completely
        /// </summary>
        public delegate void BusListLoadedHandler();

        /// <summary>
        /// Delegate type for defining event handling for changes to the available buses
        /// </summary>
        /// <param name="bus"> the bus for which the delete event was triggered </param>
        public delegate void BusRemovedHandler(VBus bus);

        /// <summary>
        /// Delegate type for defining event handling buses for changes to the valid flag of the available buses
        /// </summary>
        /// <param name="bus"> the bus for which the valid guard state has changed </param>
        public delegate void BusValidChangedHandler(VBus bus);

        /// <summary>
        /// Delegate type for defining event handling for changes of the network name
        /// </summary>
        public delegate void NetworkNameChangedHandler();

        /// <summary>
        /// Delegate type for defining event handling for changes of the network settings
        /// </summary>
        public delegate void TransportLayerSettingsChangedHandler();

        /// <summary>
        /// Raised whenever the list of available CAN or LIN busses has been loaded
        /// </summary>
        public event BusListLoadedHandler BusListLoaded;

        /// <summary>
        /// Raised whenever the name of the current network changed
        /// </summary>
        public event NetworkNameChangedHandler NetworkNameChanged;

        /// <summary>
        /// Raised whenever the current bus definition changed
        /// </summary>
        public event BusChangedHandler BusChanged;

        /// <summary>
        /// Raised whenever the current bus becomes invalid or valid
        /// </summary>
        public event BusValidChangedHandler BusValidChanged;

        /// <summary>
        /// Raised whenever another bus has been added
        /// </summary>
        public event BusAddedHandler BusAdded;

        /// <summary>
        /// Raised whenever another bus has been removed
        /// </summary>
        public event BusRemovedHandler BusRemoved;

        /// <summary>
        /// Raised whenever a bus setting was changed
        /// </summary>
        public event TransportLayerSettingsChangedHandler TransportLayerSettingsChanged;
        #endregion

        #region Public Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public VNetworkSettings(BusType busType)
        {
            // mActive is set first because the IP initialization below depends on it.
            this.mActive = busType;
            this.mCan = new VNetworkSettingsCAN();
            this.mIp = new VNetworkSettingsIP();
            this.mFlexRay = new VNetworkSettingsFlexRay();
            this.mLin = new VNetworkSettingsLIN();
            // Placeholder bus so that mBus is never null and SetBus can always detach handlers
            // from it.
            this.mBus = new VBus(null, Resources.StrInvalidSelection);
            this.mCan.TransportLayerSettingsChanged += new VNetworkSettingsCAN.TransportLayerSettingsChangedHandler(this.Networksettings_TransportLayerSettingsChanged);
            this.mIp.TransportLayerSettingsChanged += new VNetworkSettingsIP.TransportLayerSettingsChangedHandler(this.Networksettings_TransportLayerSettingsChanged);
            this.mFlexRay.TransportLayerSettingsChanged += new VNetworkSettingsFlexRay.TransportLayerSettingsChangedHandler(this.Networksettings_TransportLayerSettingsChanged);
            this.mLin.TransportLayerSettingsChanged += new VNetworkSettingsLIN.TransportLayerSettingsChangedHandler(this.Networksettings_TransportLayerSettingsChanged);
            // Subscribing to the shared singleton keeps this instance reachable until Dispose
            // unsubscribes it.
            VBusListProvider.Instance.BusListLoaded += new VBusListProvider.BusListLoadedHandler(this.VBusListProvider_BusListLoaded);
            VBusListProvider.Instance.BusAdded += new VBusListProvider.BusAddedHandler(this.VBusListProvider_BusAdded);
            VBusListProvider.Instance.BusRemoved += new VBusListProvider.BusRemovedHandler(this.VBusListProvider_BusRemoved);
            // Only the active IP layer is initialized; the Active setter pairs each Initialize
            // with a Release.
            if (this.mActive == BusType.IP) {
                this.mIp.Initialize();
            }
        }
        #endregion

        #region Public Dispose
        /// <summary>
        /// Releases all resources used by this <see cref="VNetworkSettings"/>.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the VNetworkSettings and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"> true to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        protected virtual void Dispose(bool disposing) {
            // The IP layer is released only when it is active, matching the Initialize in the
            // constructor and the Active setter. This must happen before mIp is disposed and
            // cleared below.
            if (this.mIp != null) {
                if (this.mActive == BusType.IP) {
                    this.mIp.Release();
                }
            }

            if (this.mCan != null) {
                this.mCan.TransportLayerSettingsChanged -= new VNetworkSettingsCAN.TransportLayerSettingsChangedHandler(this.Networksettings_TransportLayerSettingsChanged);
                this.mCan = null;
            }

            if (this.mIp != null) {
                this.mIp.TransportLayerSettingsChanged -= new VNetworkSettingsIP.TransportLayerSettingsChangedHandler(this.Networksettings_TransportLayerSettingsChanged);
                this.mIp.Dispose();
                this.mIp = null;
            }

            if (this.mFlexRay != null) {
                this.mFlexRay.TransportLayerSettingsChanged -= new VNetworkSettingsFlexRay.TransportLayerSettingsChangedHandler(this.Networksettings_TransportLayerSettingsChanged);
                this.mFlexRay = null;
            }

            if (this.mLin != null) {
                this.mLin.TransportLayerSettingsChanged -= new VNetworkSettingsLIN.TransportLayerSettingsChangedHandler(this.Networksettings_TransportLayerSettingsChanged);
                this.mLin = null;
            }

            if (this.mBus != null) {
                this.mBus.ChannelChanged -= new VBus.ChannelChangedHandler(this.mBus_ChannelChanged);
                this.mBus.CANFDSettingChanged -= new VBus.CANFDSettingChangedHandler(this.mBus_CANFDSettingChanged);
                this.mBus.NetworkNameChanged -= new VBus.NetworkNameChangedHandler(this.mBus_NetworkNameChanged);
                this.mBus.BusActivationChanged -= new VBus.BusActivationChangedHandler(this.mBus_BusActivationChanged);
                this.mBus.BusValidChanged -= new VBus.BusValidChangedHandler(this.mBus_BusValidChanged);
                this.mBus = null;
            }
            // Without unsubscribing from the singleton, it would keep this instance alive and keep
            // calling InitializeBus on it.
            VBusListProvider.Instance.BusListLoaded -= new VBusListProvider.BusListLoadedHandler(this.VBusListProvider_BusListLoaded);
            VBusListProvider.Instance.BusAdded -= new VBusListProvider.BusAddedHandler(this.VBusListProvider_BusAdded);
            VBusListProvider.Instance.BusRemoved -= new VBusListProvider.BusRemovedHandler(this.VBusListProvider_BusRemoved);
        }
        #endregion

        #region Network Definition
        /// <summary>
        /// Gets the setting provider for CAN.
        /// </summary>
        public VNetworkSettingsCAN Can {
            get {
                return this.mCan;
            }
        }

        /// <summary>
        /// Gets the setting provider for IP.
        /// </summary>
        public VNetworkSettingsIP Ip {
            get {
                return this.mIp;
            }
        }

        /// <summary>
        /// Gets the setting provider for FlexRay.
        /// </summary>
        public VNetworkSettingsFlexRay FlexRay {
            get {
                return this.mFlexRay;
            }
        }

        /// <summary>
        /// Gets the setting provider for LIN.
        /// </summary>
        public VNetworkSettingsLIN Lin {
            get {
                return this.mLin;
            }
        }

        /// <summary>
        /// Gets or sets the currently active transport layer.
        /// </summary>
        public BusType Active {
            get {
                return this.mActive;
            }
            set {
                // Assigning the same value does nothing, so IP is not released and initialized
                // again.
                if (this.mActive != value) {
                    // The outgoing IP layer is released before the switch and the incoming one
                    // initialized after it, so at most one IP initialization is outstanding.
                    if (this.mActive == BusType.IP) {
                        this.mIp.Release();
                    }
                    this.mActive = value;
                    if (this.mActive == BusType.IP) {
                        this.mIp.Initialize();
                    }
                }
            }
        }

        /// <summary>
        /// Forwards a change of the transport layer settings.
        /// </summary>
        private void Networksettings_TransportLayerSettingsChanged() {
            if (this.TransportLayerSettingsChanged != null) {
                this.TransportLayerSettingsChanged();
            }
        }
        #endregion

        #region Public Accessors
        /// <summary>
        /// Gets or sets the xcp.application.VBus that is represented by this instance.
        /// </summary>
        public VBus Bus {
            get {
                return this.mBus;
            }
            set {
                // A bus of another transport layer than the active one is ignored, so this setter
                // never switches the active transport layer. A null value throws here.
                if (this.mActive != value.TransportLayer.BusType) {
                    return;
                }

                VBus newBus = value;
                // Only a change of channel, network name or validity replaces the current bus and
                // raises BusChanged; a value equal in those three is ignored even if it is a
                // different instance.
                if (this.mBus.TransportLayer == null || newBus.TransportLayer.Channel != this.mBus.TransportLayer.Channel || newBus.NetworkName != this.mBus.NetworkName || newBus.Valid != this.mBus.Valid) {
                    this.SetBus(value);
                    if (this.BusChanged != null) {
                        this.BusChanged(this.mBus);
                    }
                }

            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Tests whether the channel is valid or not
        /// </summary>
        /// <returns>the flag if the flag is valid</returns>
        public bool IsChannelValid() {
            // Reflects only the current bus; after a failed lookup in InitializeBus the old bus is
            // kept with Valid false.
            return this.mBus.Valid;
        }

        /// <summary>
        /// Initializes bus transport layer settings
        /// </summary>
        public void InitializeBus() {
            //invalid setting
            if (this.mActive == BusType.Unknown) {
                // An unknown transport layer gets a placeholder bus with no transport layer.
                this.SetBus(new VBus(null, Resources.StrInvalidSelection));
                return;
            }

            //IP transport Layer
            if (this.mActive == BusType.IP) {
                // IP needs no entry from the bus list; a fresh Ethernet bus is created each time.
                this.SetBus(new VBus(new VTransportLayer(BusType.IP), "Ethernet"));
                return;
            }

            //transport layer other than IP
            VBus newBus = null;
            // The bus is looked up by the channel stored in the per-layer settings, so a channel
            // restored before the bus list loads is selected once the list arrives.
            if (this.mActive == BusType.CAN) {
                newBus = VBusListProvider.Instance.GetBus(mActive, this.mCan.Channel);
            }
            else if (this.mActive == BusType.FlexRay) {
                newBus = VBusListProvider.Instance.GetBus(mActive, this.mFlexRay.Channel);
            }
            else if (this.mActive == BusType.LIN) {
                newBus = VBusListProvider.Instance.GetBus(this.mActive, this.mLin.Channel);
            }

            // test a valid bus is found or not
            if (newBus != null) {
                this.SetBus(newBus);
            }
            else { // no valid bus
                // When the saved channel is not in the bus list, the previous bus is kept but
                // marked invalid, so its channel and name stay shown instead of being replaced.
                if (this.mBus != null) {
                    // Setting Valid may raise the bus's BusValidChanged, which reaches
                    // mBus_BusValidChanged because this bus is still subscribed.
                    this.mBus.Valid = false; // keep the invalid bus
                }
                else { // no valid bus found
                    this.SetBus(new VBus(null, Resources.StrInvalidSelection));
                }

            }
        }

        #endregion

        #region Private Bus Settings
        /// <summary>
        /// Releases the current bus object and sets a new one
        /// </summary>
        /// <param name="newBus"> new bus which is set to be the current bus </param>
        private void SetBus(VBus newBus) {
            //release the old bus
            this.mBus.ChannelChanged -= new VBus.ChannelChangedHandler(this.mBus_ChannelChanged);
            this.mBus.CANFDSettingChanged -= new VBus.CANFDSettingChangedHandler(this.mBus_CANFDSettingChanged);
            this.mBus.NetworkNameChanged -= new VBus.NetworkNameChangedHandler(this.mBus_NetworkNameChanged);
            this.mBus.BusActivationChanged -= new ZenraRo.XCPConfigurator.Application.VBus.BusActivationChangedHandler(this.mBus_BusActivationChanged);
            this.mBus.BusValidChanged -= new VBus.BusValidChangedHandler(this.mBus_BusValidChanged);

            //assigns the new bus
            this.mBus = newBus;
            // Handlers are attached only to the current bus, so events from a bus that has been
            // replaced no longer reach this instance.
            this.mBus.ChannelChanged += new VBus.ChannelChangedHandler(this.mBus_ChannelChanged);
            this.mBus.CANFDSettingChanged += new VBus.CANFDSettingChangedHandler(this.mBus_CANFDSettingChanged);
            this.mBus.NetworkNameChanged += new VBus.NetworkNameChangedHandler(this.mBus_NetworkNameChanged);
            this.mBus.BusActivationChanged += new VBus.BusActivationChangedHandler(this.mBus_BusActivationChanged);
            this.mBus.BusValidChanged += new VBus.BusValidChangedHandler(this.mBus_BusValidChanged);
            // The active transport layer follows the new bus, so setting a bus whose transport
            // layer differs from mActive switches the active layer without the IP
            // Release/Initialize done by the Active setter.
            this.mActive = this.mBus.TransportLayer != null ? this.mBus.TransportLayer.BusType : BusType.Unknown;

            //updates the channel for the transport settings
            if (this.mActive == BusType.CAN) {
                this.mCan.Channel = this.mBus.TransportLayer.Channel;
            }
            else if (this.mActive == BusType.FlexRay) {
                this.mFlexRay.Channel = this.mBus.TransportLayer.Channel;
            }
            else if (this.mActive == BusType.LIN) {
                this.mLin.Channel = this.mBus.TransportLayer.Channel;
            }
            // Every bus replacement marks the configuration dirty, including the fallback to an
            // invalid selection.
            VCallbackProvider.Instance.SetDirty();
        }
        #endregion

        #region Bus List Provider Event Handling
        /// <summary>
        /// Implementation of the xcp.application.VBusListProvider.BusListLoadedHandler.
        /// </summary>
        private void VBusListProvider_BusListLoaded() {
            //Initialize Bus 
            this.InitializeBus();
            //propagate the event
            if (this.BusListLoaded != null) {
                this.BusListLoaded();
            }
        }

        /// <summary>
        /// Implementation of the xcp.application.VBusListProvider.BusAddedHandler.
        /// </summary>
        private void VBusListProvider_BusAdded(VBus bus) {
            // Buses of another transport layer than the active one are not forwarded.
            if (this.mActive != bus.TransportLayer.BusType) {
                return;
            }

            //propagate the event
            if (this.BusAdded != null) {
                this.BusAdded(bus);
            }
        }

        /// <summary>
        /// Implementation of the xcp.application.VBusListProvider.BusRemovedHandler.
        /// </summary>
        private void VBusListProvider_BusRemoved(VBus bus) {

            if (this.mActive != bus.TransportLayer.BusType) {
                return;
            }

            //propagate the event
            if (this.BusRemoved != null) {
                this.BusRemoved(bus);
            }
        }
        #endregion

        #region xcp.application.VBus Event Handling
        /// <summary>
        /// Implementation of the xcp.application.VBus.ChannelChangedHandler.
        /// </summary>
        private void mBus_ChannelChanged(VBus bus) {
            // Only a change on the same bus type and network name as the current bus is taken
            // over; changes on other buses are ignored.
            if (this.mBus.TransportLayer.BusType != bus.TransportLayer.BusType || this.mBus.NetworkName != bus.NetworkName) {
                return;
            }

            if (this.mActive == BusType.CAN) {
                // The reference is replaced without moving the event subscriptions, which stay on
                // the previous mBus object.
                this.mBus = bus; //just update the reference
                this.mCan.Channel = this.mBus.TransportLayer.Channel;
            }
            else if (this.mActive == BusType.FlexRay) {
                this.mBus = bus; //just update the reference
                this.mFlexRay.Channel = this.mBus.TransportLayer.Channel;
            }
            else if (this.mActive == BusType.LIN) {
                this.mBus = bus; //just update the reference
                this.mLin.Channel = this.mBus.TransportLayer.Channel;
            }
        }

        /// <summary>
        /// Implementation of the xcp.application.VBus.CANFDSettingChangedHandler.
        /// </summary>
        private void mBus_CANFDSettingChanged(VBus bus) {
            // Filtered like ChannelChanged: same bus type and network name as the current bus.
            if (this.mBus.TransportLayer.BusType != bus.TransportLayer.BusType || this.mBus.NetworkName != bus.NetworkName) {
                return;
            }

            if (this.mActive == BusType.CAN) {
                this.mBus = bus; //just update the CAN FD Supported status
                // When the channel does not support CAN FD, both CAN FD and bitrate switching are
                // turned off, each raising TransportLayerSettingsChanged if it was on. A CAN FD
                // channel leaves the user's flags unchanged.
                if(false == this.mBus.TransportLayer.IsCANFDChannel)
                {
                    this.mCan.UseCanFD = false;
                    this.mCan.UseBitrateSwitch = false;
                }
            }
        }

        /// <summary>
        /// Implementation of the xcp.application.VBus.NetworkNameChangedHandler.
        /// </summary>
        private void mBus_NetworkNameChanged(VBus bus) {
            // The network name is compared to match the bus, so this filters on bus type and
            // channel instead.
            if (this.mBus.TransportLayer.BusType != bus.TransportLayer.BusType || this.mBus.TransportLayer.Channel != bus.TransportLayer.Channel) {
                return;
            }

            // propagate the event
            if (this.NetworkNameChanged != null) {
                this.NetworkNameChanged();
            }
        }

        /// <summary>
        /// Implementation of the xcp.application.VBus.BusActivationChangedHandler.
        /// </summary>
        private void mBus_BusActivationChanged(VBus bus) {
        }

        /// <summary>
        /// Implementation of the xcp.application.VBus.BusValidChangedHandler.
        /// </summary>
        private void mBus_BusValidChanged(VBus bus) {
            // All three of bus type, channel and network name must match the current bus before
            // the event is forwarded.
            if (this.mBus.TransportLayer.BusType != bus.TransportLayer.BusType || this.mBus.TransportLayer.Channel != bus.TransportLayer.Channel ||
                this.mBus.NetworkName != bus.NetworkName) {
                return;
            }

            //propagate the event
            if (this.BusValidChanged != null) {
                this.BusValidChanged(bus);
            }
        }
        #endregion

    }

    /// <summary>
    /// Contains the CAN specific settings.
    /// </summary>
    internal class VNetworkSettingsCAN {
        #region Private attributes
        /// <summary>
        /// The channel of the CAN bus.
        /// </summary>
        private ushort mChannel;

        /// <summary>
        /// The transmission identifier of the XCP slave node.
        /// </summary>
        private uint mRequestId;

        /// <summary>
        /// The reception identifier of the XCP slave node.
        /// </summary>
        private uint mResponseId;

        /// <summary>
        /// The default transmission identifier of the XCP slave node.
        /// </summary>
        private uint mDefaultRequestId;

        /// <summary>
        /// The default reception identifier of the XCP slave node.
        /// </summary>
        private uint mDefaultResponseId;

        /// <summary>
        /// The attribute to use CAN FD.
        /// </summary>
        private bool mUseCanFD;

        /// <summary>
        /// The attribute to use BitRate Switching.
        /// </summary>
        private bool mUseBitrateSwitch;

        /// <summary>
        /// The attribute to use Byte Order for Motorola.
        /// </summary>
        private bool mIsByteOrderMotorola;

        /// <summary>
        /// all CCP detected CAN IDs.
        /// </summary>
        private IList<uint> mFixedCanIdList;

        /// <summary>
        /// CCP master ID.
        /// </summary>
        private VCcpMasterId mCcpMasterID;

        /// <summary>
        /// CAN FD Data
        /// </summary>
        private bool mUseMaxDlc;
        private bool mDefaultUseMaxDlc;

        /// <summary>
        /// Raised whenever a transport layer setting was changed
        /// </summary>
        public event TransportLayerSettingsChangedHandler TransportLayerSettingsChanged;
        #endregion

        #region Public methods

        /// <summary>
        /// Delegate type for defining event handling for transport layer setting changes
        /// </summary>
        public delegate void TransportLayerSettingsChangedHandler();


        /// <summary>
        /// default constructor.
        /// </summary>
        public VNetworkSettingsCAN() {
            // Setting zero over the initial zero raises no event, and no handler is attached yet
            // in any case.
            this.Channel = 0;
            this.RequestId = 0;
            this.ResponseId = 0;
            this.DefaultRequestId = 0;
            this.DefaultResponseId = 0;
            this.UseCanFD = false;
            this.UseBitrateSwitch = false;
            this.IsByteOrderMotorola = false;
            this.DefaultUseMaxDlc = false;
            this.UseMaxDlc = false;
            this.mFixedCanIdList = new List<uint>();
            this.mCcpMasterID = new VCcpMasterId();
        }

        /// <summary>
        /// Gets or sets the CAN channel.
        /// </summary>
        public ushort Channel {
            get {
                return this.mChannel;
            }
            set {
                // Assigning the same channel raises no event; SetBus relies on this to avoid
                // reporting unchanged channels.
                if (this.mChannel == value) {
                    return;
                }
                this.mChannel = value;
                if (this.TransportLayerSettingsChanged != null) {
                    this.TransportLayerSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the CAN RequestID.
        /// </summary>
        public uint RequestId {
            get {
                return this.mRequestId;
            }
            set {
                if (this.mRequestId == value) {
                    return;
                }
                this.mRequestId = value;
                if (this.TransportLayerSettingsChanged != null) {
                    this.TransportLayerSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the CAN Response ID.
        /// </summary>
        public uint ResponseId {
            get {
                return this.mResponseId;
            }
            set {
                if (this.mResponseId == value) {
                    return;
                }
                this.mResponseId = value;
                if (this.TransportLayerSettingsChanged != null) {
                    this.TransportLayerSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Gets the CCP master ID.
        /// </summary>
        public VCcpMasterId CcpMasterID {
            get {
                return this.mCcpMasterID;
            }
        }

        /// <summary>
        /// Gets or sets the IsByteOrderMotorola.
        /// </summary>
        public bool IsByteOrderMotorola {
            get {
                return this.mIsByteOrderMotorola;
            }
            set {
                // Unlike the identifiers, changing the byte order raises no
                // TransportLayerSettingsChanged.
                this.mIsByteOrderMotorola = value;
            }
        }

        /// <summary>
        /// Gets or sets FixedCanIdList
        /// </summary>
        public IList<uint> FixedCanIdList {
            get {
                return this.mFixedCanIdList;
            }
            set {
                // A null list is ignored, so FixedCanIdList never becomes null.
                if (value == null) {
                    return;
                }
                this.mFixedCanIdList = value;
            }
        }

        /// <summary>
        /// Gets or sets the default CAN RequestID.
        /// </summary>
        public uint DefaultRequestId {
            get {
                return this.mDefaultRequestId;
            }
            set {
                // Default values raise no TransportLayerSettingsChanged; only the active settings
                // do.
                this.mDefaultRequestId = value;
            }
        }

        /// <summary>
        /// Gets or sets the default CAN Response ID.
        /// </summary>
        public uint DefaultResponseId {
            get {
                return this.mDefaultResponseId;
            }
            set {
                this.mDefaultResponseId = value;
            }
        }

        /// <summary>
        /// Gets or sets the mUseCanFD flag
        /// </summary>
        public bool UseCanFD
        {
            get
            {
                return this.mUseCanFD;
            }
            set
            {
                if (this.mUseCanFD == value)
                {
                    return;
                }
                this.mUseCanFD = value;
                if (this.TransportLayerSettingsChanged != null)
                {
                    this.TransportLayerSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the mUseBitrateSwitch flag
        /// </summary>
        public bool UseBitrateSwitch
        {
            get
            {
                return this.mUseBitrateSwitch;
            }
            set
            {
                if (this.mUseBitrateSwitch == value)
                {
                    return;
                }
                this.mUseBitrateSwitch = value;
                if (this.TransportLayerSettingsChanged != null)
                {
                    this.TransportLayerSettingsChanged();
                }
            }
        }  
        
        /// <summary>
        /// Gets or sets the mUseMaxDlc flag
        /// </summary>
        public bool UseMaxDlc
        {
            get
            {
                return this.mUseMaxDlc;
            }
            set
            {
                if (this.mUseMaxDlc == value)
                {
                    return;
                }
                this.mUseMaxDlc = value;
                if (this.TransportLayerSettingsChanged != null)
                {
                    this.TransportLayerSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the default mUseMaxDlc flag
        /// </summary>
        public bool DefaultUseMaxDlc
        {
            get
            {
                return this.mDefaultUseMaxDlc;
            }
            set
            {
                this.mDefaultUseMaxDlc = value;
            }
        }

        /// <summary>
        /// make the description about transport layer
        /// </summary>
        /// <returns> the string describle the current transport layer </returns>
        public string GetTransportLayerDescription() {
            // Example: channel 2 gives "CAN 2".
            return (Public.BusType.CAN).ToString() + " " + this.Channel.ToString();
        }
        #endregion
    }
}
