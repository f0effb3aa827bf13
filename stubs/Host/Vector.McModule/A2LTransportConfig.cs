// Stand-in for the maker's A2L (ASAP2) reader library: an XCP_ON_CAN/TCP_IP/UDP_IP/FLX/LIN block
// (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    internal class A2LTransportConfig : IXcpCanConfig, IXcpIpConfig, IXcpFlexRayConfig, IXcpLinConfig
    {
        /// <summary>
        /// A FlexRay buffer by its slot.
        /// </summary>
        private class Buffer : IFlexRayBuffer
        {
            public int SlotId { get; set; }
        }

        public A2LTransportConfig(EnumXcpTransportType type, A2LBlock layer)
        {
            Type = type;
            Host = "127.0.0.1";
            if (layer == null)
            {
                return;
            }
            IdMaster = (uint)A2LBlock.Number(layer.After("CAN_ID_MASTER"));
            IdSlave = (uint)A2LBlock.Number(layer.After("CAN_ID_SLAVE"));
            CanFD = layer.Child("CAN_FD") != null;
            MaxDlcRequired = layer.Tokens.Contains("MAX_DLC_REQUIRED");
            if (type == EnumXcpTransportType.TCP_IP || type == EnumXcpTransportType.UDP_IP)
            {
                Port = (uint)A2LBlock.Number(layer.Text(1));
                Host = layer.After("ADDRESS") ?? layer.After("HOST_NAME") ?? Host;
            }
            Nad = (byte)A2LBlock.Number(layer.After("NAD"));
            RequestID = (byte)A2LBlock.Number(layer.After("REQUEST_ID"));
            ResponseID = (byte)A2LBlock.Number(layer.After("RESPONSE_ID"));
            Nax = (uint)A2LBlock.Number(layer.After("NAX"));
        }

        public EnumXcpTransportType Type { get; private set; }
        public uint IdMaster { get; private set; }
        public uint IdSlave { get; private set; }
        public bool CanFD { get; private set; }
        public bool UseBitrateSwitch { get; private set; }
        public bool MaxDlcRequired { get; private set; }
        public string Host { get; private set; }
        public uint Port { get; private set; }
        public uint Nax { get; private set; }
        public IFlexRayBuffer InitialCmdBuffer { get { return new Buffer(); } }
        public IFlexRayBuffer InitialResBuffer { get { return new Buffer(); } }
        public int HeaderSize { get { return 0; } }
        public uint PoolBufferSize { get { return 0; } }
        public byte RequestID { get; private set; }
        public byte ResponseID { get; private set; }
        public byte Nad { get; private set; }

        public IList<uint> CreateIMcFixedCanIdConstList()
        {
            return new List<uint>();
        }

        public IFlexRayBuffer GetPoolBuffer(uint index)
        {
            return new Buffer();
        }
    }
}
