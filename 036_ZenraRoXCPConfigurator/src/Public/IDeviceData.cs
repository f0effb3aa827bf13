/*
 * Describes the configuration of one CCP or XCP device as a set of properties covering protocol
 * type and version, connect and reconnect behaviour, timeouts, seed-and-key options and flags for
 * data types and identifiers. Detailed settings are grouped into sub-objects for timestamps,
 * network, optional commands and page switching.
 */
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Public
{
    public interface IDeviceData
    {
        XcpType XcpType { get; }
        XcpVersion XcpVersion { get; set; }
        ProtocolType ProtocolType { get; }
        string XcpTypeString { get; }

        bool AllowReconnect { get; set; }
        bool AutoDisconnect { get; set; }
        int NumberOfConnects { get; set; }
        bool AutoConnect { get; set; }
        uint AutoConnectDelay { get; set; }
        uint ConnectMode { get; set; }
        bool SKOnDemand { get; set; }
        uint SysVarGenMode { get; }
        ulong TimeoutT1 { get; set; }
        bool Active { get; set; }
        bool Observer { get; set; }
        ITimestampSettings TimeStampSettings { get; }
        bool ResetSysVarsToZero { get; set; }
        bool UpdateOnSysVarChanged { get; set; }
        INetworkSettings NetworkSettings { get; }
        List<IXcpExtSettings> ExtendedSettings { get; }

        string SeedAndKeyDll { get; set; }
        bool SeedAndKeyActive { get; set; }
        string SeedAndKeyDllCalibration { get; set; }
        bool SeedAndKeyCalibrationActive { get; set; }
        bool EPKActive { get; set; }

        /// <summary>
        /// The grouped settings objects here and at 24, 27 and 40 have no setter, so callers change
        /// them through their own members rather than replacing them.
        /// </summary>
        IOptionalCommandSettings OptionalCommandSettings { get; }

        int DaqTimeout { get; set; }

        IPageSwitching PageSwitching { get; }

        bool PartialIdentifiers { get; set; }
        bool ExtendedDatatypes { get; set; }
    }
}
