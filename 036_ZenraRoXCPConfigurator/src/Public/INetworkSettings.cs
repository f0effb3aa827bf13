/*
 * Groups a device's transport settings, with one sub-interface each for CAN, IP, FlexRay and LIN,
 * plus a BusType telling which one is active. Each bus interface exposes addressing values, such
 * as channel and request and response identifiers, as settable properties. Lists and derived
 * values such as byte order and header size are get-only.
 */
using System;
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Public
{
    public interface INetworkSettings
    {
        INetworkSettingsCan Can { get; }
        INetworkSettingsIp Ip { get; }
        INetworkSettingsFlexRay FlexRay { get; }
        INetworkSettingsLIN Lin { get; }
        BusType Active { get; }
    }

    public interface INetworkSettingsCan
    {
        ushort Channel { get; set; }

        uint RequestId { get; set; }

        uint ResponseId { get; set; }

        bool UseMaxDLC { get; set; }

        IList<uint> FixedCanIdList { get; }

        bool UseCanFD { get; set; }

        bool UseBitrateSwitch { get; set; }

        bool IsByteOrderMotorola { get; }

        IList<byte> CCPMasterID { get; }
    }

    public interface INetworkSettingsFlexRay
    {
        ushort Channel { get; set; }
        uint Nax { get; set; }
        bool DtoBuffer { get; set; }
        uint MinBufferCount { get; set; }
        uint AdditionalBufferCount { get; set; }

        int InitialCmdBuffer { get; set; }
        int InitialResBuffer { get; set; }
        List<int> PoolBuffer { get; }

        int HeaderSize { get; }
    }

    public interface INetworkSettingsIp
    {
        string Host { get; set; }

        UInt16 Port { get; set; }

        IPType IpType { get; set; }
    }

    /// <summary>
    /// Tcp and Udp are aliases holding the same values as TCP and UDP, so either spelling selects
    /// the same member.
    /// </summary>
    public enum IPType { TCP, UDP, Tcp = TCP, Udp = UDP }

    public interface INetworkSettingsLIN
    {
        byte Channel { get; set; }
        byte RequestId { get; set; }
        byte ResponseId { get; set; }
        byte Nad { get; set; }
    }
}
