// Stand-in for the maker's A2L (ASAP2) reader library: the device settings of one IF_DATA for one protocol and
// transport (namespace Vector.McModule).
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Vector.McModule
{
    internal class A2LDeviceConfig : IXcpDeviceConfig, ICcpDeviceConfig, IXcpProtocolConfig
    {
        private readonly A2LDaqConfig mDaq;
        private readonly A2LTransportConfig mTransport;
        private readonly EnumProtocolType mProtocol;
        private readonly string mInstanceName;

        public A2LDeviceConfig(EnumProtocolType protocol, EnumXcpTransportType transport, A2LBlock ifData, string instanceName)
        {
            mProtocol = protocol;
            mInstanceName = instanceName;
            SeedAndKeyPathCal = string.Empty;
            SeedAndKeyPathDaq = string.Empty;
            T1 = 2000;
            A2LBlock layer = null;
            if (ifData != null && protocol == EnumProtocolType.XCP)
            {
                A2LBlock protocolLayer = ifData.Child("PROTOCOL_LAYER");
                if (protocolLayer != null)
                {
                    T1 = (ulong)A2LBlock.Number(protocolLayer.Text(1));
                }
                layer = ifData.Children.FirstOrDefault(c => c.Keyword == "XCP_ON_" + (transport == EnumXcpTransportType.FLX ? "FLX" : transport.ToString()) &&
                    (string.IsNullOrEmpty(instanceName) || c.After("TRANSPORT_LAYER_INSTANCE") == instanceName));
                A2LBlock daq = layer != null && layer.Child("DAQ") != null ? layer.Child("DAQ") : ifData.Child("DAQ");
                mDaq = new A2LDaqConfig(daq);
            }
            else if (ifData != null)
            {
                A2LBlock blob = ifData.Child("TP_BLOB");
                if (blob != null)
                {
                    CanIdMaster = (uint)A2LBlock.Number(blob.Text(2));
                    CanIdSlave = (uint)A2LBlock.Number(blob.Text(3));
                    ByteOrderMotorola = A2LBlock.Number(blob.Text(5)) == 1;
                }
                mDaq = new A2LDaqConfig(null);
                mDaq.ReadCcpEvents(ifData);
            }
            else
            {
                mDaq = new A2LDaqConfig(null);
            }
            mTransport = new A2LTransportConfig(transport, layer);
        }

        public IDaqConfig Daq
        {
            get { return mDaq; }
        }

        public IXcpProtocolConfig ProtocolConfig
        {
            get { return this; }
        }

        public object TransportConfig
        {
            get { return mTransport; }
        }

        public long DeviceHandle { get { return -1; } }

        public ulong T1 { get; private set; }
        public uint CanIdMaster { get; private set; }
        public uint CanIdSlave { get; private set; }
        public bool ByteOrderMotorola { get; private set; }
        public string SeedAndKeyPathCal { get; set; }
        public string SeedAndKeyPathDaq { get; set; }

        public IList<uint> CreateIMcFixedCanIdConstList()
        {
            return new List<uint>();
        }

        public IList<IDeviceParameter> GetDeviceParameters()
        {
            return new List<IDeviceParameter>();
        }

        /// <summary>
        /// The settings for the runtime as "key=value" lines.
        /// </summary>
        public byte[] WriteDataToByteArray()
        {
            StringBuilder text = new StringBuilder();
            text.Append("Protocol=").Append(mProtocol).Append('\n');
            text.Append("Transport=").Append(mTransport.Type).Append('\n');
            text.Append("Instance=").Append(mInstanceName).Append('\n');
            text.Append("T1=").Append(T1).Append('\n');
            return Encoding.UTF8.GetBytes(text.ToString());
        }
    }
}
