/*
 * Holds one device's connection, protocol, system-variable and seed-and-key settings. An abstract
 * base stores every setting, and most of them are paired with a matching Default value kept in a
 * separate field. Five sealed-in-practice subclasses each create network settings for one bus type
 * and report a fixed protocol identity and display string. A few setters raise parameterless
 * change events only when the value really changes, and two of them also call SetDirty on the
 * shared callback provider instance. A dictionary type keys devices by their handle value and
 * offers a case-insensitive name search.
 */
using System;
using System.Collections.Generic;
using ZenraRo.XCPConfigurator;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Interfaces;
using ZenraRo.XCPConfigurator.Properties;

namespace ZenraRo.XCPConfigurator.Model
{
    // ************************
    // *** VDeviceData class ***
    // ************************

    internal abstract class VDeviceData
    {
        /// <summary>
        /// Every event delegate takes no arguments, so a subscriber must read the property again to
        /// learn the new value.
        /// </summary>
        public delegate void ActivationChangedHandler();
        public delegate void HierachicalPartialIdsChangedHandler();
        public delegate void CompatibilityDatatypesChangedHandler();
        public delegate void UpdateOnSysVarChangedHandler();

        // public:
        public event ActivationChangedHandler ActivationChanged;
        public event HierachicalPartialIdsChangedHandler HierachicalPartialIdsChanged;
        public event CompatibilityDatatypesChangedHandler CompatibilityDatatypesChanged;
        public event UpdateOnSysVarChangedHandler UpdateSysVarChanged;

        /// <summary>
        /// Most settings come in pairs: the working value and a Default value, held in separate
        /// fields that nothing in this class copies between.
        /// </summary>
        public bool AllowReconnect { get { return mAllowReconnect; } set { mAllowReconnect = value; } }
        public bool DefaultAllowReconnect { get { return mDefaultAllowReconnect; } set { mDefaultAllowReconnect = value; } }

        public bool AutoDisconnect { get { return mAutoDisconnect; } set { mAutoDisconnect = value; } }
        public bool DefaultAutoDisconnect { get { return mDefaultAutoDisconnect; } set { mDefaultAutoDisconnect = value; } }

        /// <summary>
        /// Read-only from outside; the only assignment is in the constructor, so the same
        /// page-switching object lives as long as this device data.
        /// </summary>
        public VPageSwitchingData PageSwitchingData { get { return mPageSwitchingData; } }

        /// <summary>
        /// Of all the setters, only this one and CompatibilityDatatypes both call SetDirty and
        /// raise an event.
        /// </summary>
        public bool HierachicalPartialIds
        {
            get { return mHierachicalPartialIds; }
            set
            {
                // The equality guard means assigning the current value neither calls SetDirty nor
                // raises the event.
                if (mHierachicalPartialIds != value)
                {
                    // The field is written before SetDirty and the event, so handlers that read
                    // the property see the new value.
                    mHierachicalPartialIds = value;
                    VCallbackProvider.Instance.SetDirty();
                    if (HierachicalPartialIdsChanged != null)
                    {
                        HierachicalPartialIdsChanged();
                    }
                }
            }
        }
        public bool DefaultHierachicalPartialIds { get { return mDefaultHierachicalPartialIds; } set { mDefaultHierachicalPartialIds = value; } }

        /// <summary>
        /// Follows the same order as HierachicalPartialIds: compare, store, call SetDirty, then
        /// raise CompatibilityDatatypesChanged if anyone subscribed.
        /// </summary>
        public bool CompatibilityDatatypes
        { 
            get { return mCompatibilityDatatypes; } 
            set 
            {
                if (mCompatibilityDatatypes != value)
                {
                    mCompatibilityDatatypes = value;
                    VCallbackProvider.Instance.SetDirty();
                    if (CompatibilityDatatypesChanged != null)
                    {
                        CompatibilityDatatypesChanged();
                    }
                }
            } 
        }

        public bool DefaultCompatibilityDatatypes { get { return mDefaultCompatibilityDatatypes; } set { mDefaultCompatibilityDatatypes = value; } }

        /// <summary>
        /// The inequality check has no side effect, so this acts as a plain assignment: no event
        /// and no SetDirty, unlike the flags above.
        /// </summary>
        public int NumberOfConnects { get { return mNumberOfConnects; } set { if (mNumberOfConnects != value) { mNumberOfConnects = value; } } }
        public int DefaultNumberOfConnects { get { return mDefaultNumberOfConnects; } set { mDefaultNumberOfConnects = value; } }

        public int DaqTimeout { get { return mDaqTimeout; } set { if (mDaqTimeout != value) { mDaqTimeout = value; } } }
        public int DefaultDaqTimeout { get { return mDefaultDaqTimeout; } set { mDefaultDaqTimeout = value; } }

        public bool AutoConnect { get { return mAutoConnect; } set { mAutoConnect = value; } }
        public bool DefaultAutoConnect { get { return mDefaultAutoConnect; } set { mDefaultAutoConnect = value; } }

        public uint AutoConnectDelay { get { return mAutoConnectDelay; } set { mAutoConnectDelay = value; } }
        public uint DefaultAutoConnectDelay { get { return mDefaultAutoConnectDelay; } set { mDefaultAutoConnectDelay = value; } }
        
        public uint ConnectMode { get { return mConnectMode; } set { mConnectMode = value; } }
        public uint DefaultConnectMode { get { return mDefaultConnectMode; } set { mDefaultConnectMode = value; } }

        public bool SKOnDemand { get { return mSKOnDemand; } set { mSKOnDemand = value; } }
        public bool DefaultSKOnDemand { get { return mDefaultSKOnDemand; } set { mDefaultSKOnDemand = value; } }

        /// <summary>
        /// Unlike its neighbours, SysVarGenMode has no Default counterpart; the same holds for
        /// Observer, TimeStampSettings and the settings objects below.
        /// </summary>
        public uint SysVarGenMode { get { return mSysVarGenMode; } set { mSysVarGenMode = value; } }

        public ulong TimeoutT1 { get { return mTimeoutT1; } set { mTimeoutT1 = value; } }
        public ulong DefaultTimeoutT1 { get { return mDefaultTimeoutT1; } set { mDefaultTimeoutT1 = value; } }

        /// <summary>
        /// Activation raises ActivationChanged on a real change but, unlike HierachicalPartialIds,
        /// does not call SetDirty.
        /// </summary>
        public bool Active
        {
            get { return mActive; }
            set
            {
                if (mActive != value)
                {
                    mActive = value;
                    if (ActivationChanged != null)
                    {
                        ActivationChanged();
                    }
                }
            }
        }

        public bool Observer { get { return mObserver; } set { mObserver = value; } }
        public VTimestampSettings TimeStampSettings { get { return mTimeStampSettings; } set { mTimeStampSettings = value; } }

        public bool ResetSysVarsToZero
        {
            get { return mResetSysVarsToZero; }
            set { mResetSysVarsToZero = value; }
        }
        public bool DefaultResetSysVarsToZero
        {
            get { return mDefaultResetSysVarsToZero; }
            set { mDefaultResetSysVarsToZero = value; }
        }

        /// <summary>
        /// Raises the event named UpdateSysVarChanged, not a name matching the property, and only
        /// when the value really changes; it does not call SetDirty.
        /// </summary>
        public bool UpdateOnSysVarChanged
        {
            get { return mUpdateOnSysVarChanged; }
            set
            {
                if (mUpdateOnSysVarChanged != value)
                {
                    mUpdateOnSysVarChanged = value;
                    if (UpdateSysVarChanged != null)
                    {
                        UpdateSysVarChanged();
                    }
                }
            }
        }
        public bool DefaultUpdateOnSysVarChanged
        {
            get { return mDefaultUpdateOnSysVarChanged; }
            set { mDefaultUpdateOnSysVarChanged = value; }
        }

        /// <summary>
        /// Null in the base class after construction; each subclass constructor assigns it once the
        /// base constructor has run.
        /// </summary>
        public VNetworkSettings NetworkSettings { get { return mNetworkSettings; } set { mNetworkSettings = value; } }

        public VXcpExtSettingsList ExtendedSettings { get { return mExtendedSettings; } set { mExtendedSettings = value; } }

        /// <summary>
        /// The setters accept any string, including null; GetSeedAndKeyDllString reads Length on
        /// both paths and would throw a NullReferenceException if either were null.
        /// </summary>
        public string SeedAndKeyDll { get { return mSeedAndKeyDll; } set { mSeedAndKeyDll = value; } }
        public string DefaultSeedAndKeyDll { get { return mDefaultSeedAndKeyDll; } set { mDefaultSeedAndKeyDll = value; } }

        public bool SeedAndKeyActive { get { return mSeedAndKeyActive; } set { mSeedAndKeyActive = value; } }
        public bool DefaultSeedAndKeyActive { get { return mDefaultSeedAndKeyActive; } set { mDefaultSeedAndKeyActive = value; } }

        public string SeedAndKeyDllCalibration { get { return mSeedAndKeyDllCalibration; } set { mSeedAndKeyDllCalibration = value; } }
        public string DefaultSeedAndKeyDllCalibration { get { return mDefaultSeedAndKeyDllCalibration; } set { mDefaultSeedAndKeyDllCalibration = value; } }

        public bool SeedAndKeyCalibrationActive { get { return mSeedAndKeyCalibrationActive; } set { mSeedAndKeyCalibrationActive = value; } }
        public bool DefaultSeedAndKeyCalibrationActive { get { return mDefaultSeedAndKeyCalibrationActive; } set { mDefaultSeedAndKeyCalibrationActive = value; } }

        public bool EPKActive { get { return mEPKActive; } set { mEPKActive = value; } }
        public bool DefaultEPKActive { get { return mDefaultEPKActive; } set { mDefaultEPKActive = value; } }

        public XcpVersion XcpVersion { get { return mXcpVersion; } set { mXcpVersion = value; } }
        public XcpVersion DefaultXcpVersion { get { return mDefaultXcpVersion; } set { mDefaultXcpVersion = value; } }

        public VOptionalCommandSettings OptionalCommandSettings { get { return mOptionalCommandSettings; } set { mOptionalCommandSettings = value; } }

        public VDaqConfigurationSettings DaqConfigurationSettings { get { return mDaqConfigurationSettings; } set { mDaqConfigurationSettings = value; } }

        public bool CheckDaqConfiguration { get { return mCheckDaqConfiguration; } set { mCheckDaqConfiguration = value; } }

        public bool DefaultCheckDaqConfiguration { get { return mDefaultCheckDaqConfiguration; } set { mDefaultCheckDaqConfiguration = value; } }

        /// <summary>
        /// Fields not set here keep C# defaults: false, zero, null or the enum's zero value. That
        /// includes every Default field, so DefaultCheckDaqConfiguration starts false while
        /// CheckDaqConfiguration starts true.
        /// </summary>
        public VDeviceData()
        {
            TimeStampSettings = new VTimestampSettings();
            // Set explicitly to null so the base never builds a bus-specific object; subclass
            // constructors replace it.
            NetworkSettings = null;

            ExtendedSettings = new VXcpExtSettingsList();
            // Both seed-and-key paths start empty rather than null, which keeps the Length checks
            // in GetSeedAndKeyDllString valid from the start.
            SeedAndKeyDllCalibration = string.Empty;
            SeedAndKeyCalibrationActive = false;
            SeedAndKeyDll = string.Empty;
            SeedAndKeyActive = false;

            // Writing the field directly skips the Active setter, so no ActivationChanged event
            // fires during construction.
            mActive = true;
            mPageSwitchingData = new VPageSwitchingData();
            mOptionalCommandSettings = new VOptionalCommandSettings();
            mDaqConfigurationSettings = new VDaqConfigurationSettings();
            mCheckDaqConfiguration = true;
        }

        /// <summary>
        /// The base class does not implement IDisposable, so a using statement cannot call this;
        /// callers must invoke Dispose explicitly.
        /// </summary>
        public abstract void Dispose();

        public abstract XcpType XcpType { get; }

        public abstract ProtocolType ProtocolType { get; }

        public abstract string XcpTypeString { get; }

        /// <summary>
        /// The result is chosen in order. If the main path is empty, it returns the calibration
        /// path, which may itself be empty. If only the calibration path is empty, it returns the
        /// main path. If both are set, it joins them only when the main path ends in "skb".
        /// Examples: ("a.skb", "b.dll") gives "a.skb | b.dll", and ("a.dll", "b.dll") gives
        /// "a.dll".
        /// </summary>
        internal virtual string GetSeedAndKeyDllString()
        {
            string dll = string.Empty;
            if (SeedAndKeyDll.Length == 0)
            {
                dll = SeedAndKeyDllCalibration;
            }
            else if (SeedAndKeyDllCalibration.Length == 0)
            {
                dll = SeedAndKeyDll;
            }
            else if (SeedAndKeyDll.Length > 0 && SeedAndKeyDllCalibration.Length > 0)
            {
                // Lowercasing with the invariant culture makes the suffix test case-insensitive,
                // so "Key.SKB" matches too; any name ending in those three letters matches, with
                // or without a dot.
                string dllLower = SeedAndKeyDll.ToLower(System.Globalization.CultureInfo.InvariantCulture);
                if (dllLower.EndsWith("skb"))
                {
                    dll = SeedAndKeyDll + " | " + SeedAndKeyDllCalibration;
                }
                else
                {
                    dll = SeedAndKeyDll;
                }
            }
            return dll;
        }

        /// <summary>
        /// True if either flag is set, whether or not the matching path string is empty.
        /// </summary>
        internal bool IsSeedAndKeyDllActive()
        {
            return (SeedAndKeyCalibrationActive || SeedAndKeyActive);
        }

        // private:
        private bool mAllowReconnect;
        /// <summary>
        /// Backing fields for the properties above; each Default field is changed only through its
        /// own property.
        /// </summary>
        private bool mDefaultAllowReconnect;
        private bool mAutoDisconnect;
        private bool mDefaultAutoDisconnect;
        private int mNumberOfConnects;
        private int mDefaultNumberOfConnects;
        private bool mAutoConnect;
        private bool mDefaultAutoConnect;
        private uint mAutoConnectDelay;
        private uint mDefaultAutoConnectDelay;
        private uint mConnectMode;
        private uint mDefaultConnectMode;
        private bool mSKOnDemand;
        private bool mDefaultSKOnDemand;
        private uint mSysVarGenMode;
        private ulong mTimeoutT1;
        private ulong mDefaultTimeoutT1;
        private bool mActive;
        private bool mObserver;
        private VTimestampSettings mTimeStampSettings;
        private bool mResetSysVarsToZero;
        private bool mDefaultResetSysVarsToZero;
        private bool mUpdateOnSysVarChanged;
        private bool mDefaultUpdateOnSysVarChanged;
        private VNetworkSettings mNetworkSettings;
        private VXcpExtSettingsList mExtendedSettings;
        private string mSeedAndKeyDll;
        private string mDefaultSeedAndKeyDll;
        private bool mSeedAndKeyActive;
        private bool mDefaultSeedAndKeyActive;
        private string mSeedAndKeyDllCalibration;
        private string mDefaultSeedAndKeyDllCalibration;
        private bool mSeedAndKeyCalibrationActive;
        private bool mDefaultSeedAndKeyCalibrationActive;
        private bool mEPKActive;
        private bool mDefaultEPKActive;
        private XcpVersion mXcpVersion;
        private XcpVersion mDefaultXcpVersion;
        private VOptionalCommandSettings mOptionalCommandSettings;   
        private bool mHierachicalPartialIds;
        private bool mDefaultHierachicalPartialIds;
        private int mDaqTimeout;
        private int mDefaultDaqTimeout;
        private VPageSwitchingData mPageSwitchingData;
        private bool mCompatibilityDatatypes;
        private bool mDefaultCompatibilityDatatypes;
        private VDaqConfigurationSettings mDaqConfigurationSettings;
        private bool mCheckDaqConfiguration;
        private bool mDefaultCheckDaqConfiguration;

    } // class VDeviceData

    /// <summary>
    /// CAN variant whose network settings are built for BusType.CAN and which reports the XCP
    /// protocol.
    /// </summary>
    internal class VXcpOnCanDeviceData : VDeviceData
    {
        // public:
        public VXcpOnCanDeviceData()
        {
            NetworkSettings = new VNetworkSettings(BusType.CAN);
        }

        /// <summary>
        /// Disposes only the network settings; since NetworkSettings has a public setter, assigning
        /// it null first would make this throw.
        /// </summary>
        public override void Dispose()
        {
            NetworkSettings.Dispose();
        }

        public override XcpType XcpType { get { return XcpType.XcpOnCan; } }

        public override ProtocolType ProtocolType { get { return ProtocolType.XCP; } }

        /// <summary>
        /// The display name comes from the resources, so it follows the resource culture rather
        /// than a fixed string.
        /// </summary>
        public override string XcpTypeString { get { return Resources.StrXcpOnCan; } }

    } // class VXcpOnCanDeviceData

    /// <summary>
    /// Ethernet variant; the same pattern as CAN, with network settings built for BusType.IP.
    /// </summary>
    internal class VXcpOnEthernetDeviceData : VDeviceData
    {
        public VXcpOnEthernetDeviceData()
        {
            NetworkSettings = new VNetworkSettings(BusType.IP);
        }

        public override void Dispose()
        {
            NetworkSettings.Dispose();
        }

        public override XcpType XcpType { get { return XcpType.XcpOnEthernet; } }

        public override ProtocolType ProtocolType { get { return ProtocolType.XCP; } }

        public override string XcpTypeString { get { return Resources.StrXcpOnEthernet; } }

    } // class VXcpOnEthernetDeviceData

    /// <summary>
    /// FlexRay variant; network settings built for BusType.FlexRay, protocol XCP.
    /// </summary>
    internal class VXcpOnFlexRayDeviceData : VDeviceData
    {
        // public:
        public VXcpOnFlexRayDeviceData()
        {
            NetworkSettings = new VNetworkSettings(BusType.FlexRay);
        }

        public override void Dispose()
        {
            NetworkSettings.Dispose();
        }

        public override XcpType XcpType { get { return XcpType.XcpOnFlexRay; } }

        public override ProtocolType ProtocolType { get { return ProtocolType.XCP; } }

        public override string XcpTypeString { get { return Resources.StrXcpOnFlexRay; } }

    } // class VXcpOnFlexRayDeviceData

    /// <summary>
    /// The only subclass reporting ProtocolType.CCP; it shares BusType.CAN with the XCP-on-CAN
    /// variant.
    /// </summary>
    internal class VCcpOnCanDeviceData : VDeviceData
    {
        // public:
        public VCcpOnCanDeviceData()
        {
            NetworkSettings = new VNetworkSettings(BusType.CAN);
        }

        public override void Dispose()
        {
            NetworkSettings.Dispose();
        }

        public override XcpType XcpType { get { return XcpType.CcpOnCan; } }

        public override ProtocolType ProtocolType { get { return ProtocolType.CCP; } }

        public override string XcpTypeString { get { return Resources.StrCcpOnCan; } }

        /// <summary>
        /// Unlike the base rule, whenever both paths are non-empty it always joins them as "main |
        /// calibration", whatever the main file's extension; for example ("a.dll", "b.dll") gives
        /// "a.dll | b.dll".
        /// </summary>
        internal override string GetSeedAndKeyDllString()
        {
            string dll = string.Empty;
            if (SeedAndKeyDll.Length == 0)
            {
                dll = SeedAndKeyDllCalibration;
            }
            else if (SeedAndKeyDllCalibration.Length == 0)
            {
                dll = SeedAndKeyDll;
            }
            else if (SeedAndKeyDll.Length > 0 && SeedAndKeyDllCalibration.Length > 0)
            {
                dll = SeedAndKeyDll + " | " + SeedAndKeyDllCalibration;
            }
            return dll;
        }
    } // class VCcpOnCanDeviceData

    /// <summary>
    /// LIN variant; network settings built for BusType.LIN, protocol XCP.
    /// </summary>
    internal class VXcpOnLinDeviceData : VDeviceData
    {
        public VXcpOnLinDeviceData()
        {
            NetworkSettings = new VNetworkSettings(BusType.LIN);
        }

        public override void Dispose()
        {
            NetworkSettings.Dispose();
        }

        public override XcpType XcpType { get { return XcpType.XcpOnLin; } }

        public override ProtocolType ProtocolType { get { return ProtocolType.XCP; } }

        public override string XcpTypeString { get { return Resources.StrXcpOnLin; } }

    } // class VXcpOnLinDeviceData

    // ************************************
    // *** VDeviceDictionary dictionary ***
    // ************************************

    internal class VDeviceDictionary : Dictionary<uint, VDevice>
    {
        // public:
        public bool Contains(string name)
        {
            // A linear scan over all devices that compares names after ToLower on both sides,
            // which uses the current culture. An empty dictionary returns false, and a null name
            // throws once at least one device is present.
            foreach (VDevice device in Values)
            {
                if (device.Name.ToLower() == name.ToLower())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The key is the handle value cast to uint. A second device with the same handle makes
        /// Dictionary.Add throw ArgumentException. Duplicate names are not checked here; Contains
        /// is the separate name check.
        /// </summary>
        public void Add(VDevice device)
        {
            base.Add((uint)device.Handle.Value, device);
        }

        /// <summary>
        /// Removes by handle, not by reference, so whichever entry holds that handle is removed; it
        /// returns false when no entry has the handle.
        /// </summary>
        public bool Remove(VDevice device)
        {
            bool rc = base.Remove((uint)device.Handle.Value);
            return rc;
        }
    } // class VDeviceDictionary

    /// <summary>
    /// Adds no members to List&lt;VEnum&gt;; it only gives the list type its own name.
    /// </summary>
    internal class VEnumList : List<VEnum>
    {
    } // class VEnumList

} // namespace ZenraRo.XCPConfigurator.Model
