// Host stand-in for part 007: an AFDX network of the configuration's database, in memory (database model without
// PDUs): three packets on three virtual links, their signals grouped into functional data sets and statuses.
using System.Collections;
using System.Collections.Generic;
using Vector.COMdbLib;

namespace HostStart.AfdxIG007
{
    public class AfdxIGNetwork : IDBNetwork, IDatabaseObject, IFrameSet, IFrameOrPDUSet
    {
        private readonly List<AfdxIGPacket> mPackets = new List<AfdxIGPacket>();

        private readonly Dictionary<string, AfdxIGAttributeDefinition> mDefinitions = new Dictionary<string, AfdxIGAttributeDefinition>();

        public AfdxIGNetwork(string name)
        {
            Name = name;
            mDefinitions["AfdxSignalType"] = new AfdxIGAttributeDefinition(COMdbLibObjectType.COMdbLibObjectType_Signal,
                "Boolean", "Enumerate", "Float", "Integer", "Opaque", "Status", "String");
            mDefinitions["AfdxVLportType"] = new AfdxIGAttributeDefinition(COMdbLibObjectType.COMdbLibObjectType_Message,
                "Sampling", "Queuing", "SAP");
            Attributes = NewAttributes().Set("BusType", "AFDX");
        }

        /// <summary>
        /// The network the host loads for the AFDX interactive generator.
        /// </summary>
        public static AfdxIGNetwork Create(string name)
        {
            AfdxIGNetwork network = new AfdxIGNetwork(name);
            AfdxIGPacket engine = network.AddPacket("EngineData", 1, 20, 100, "127.0.1.1", "224.224.0.100", 1001, 2001, 100);
            network.AddSignal(engine, "EngineSpeed", 32, 32, 0, 10000, "rpm", 0, "EngineFDS", 0, "Integer");
            network.AddSignal(engine, "EngineTemp", 64, 32, -40, 200, "degC", 0, "EngineFDS", 1, "Float");
            network.AddSignal(engine, "EngineOn", 96, 32, 0, 1, "", 0, "EngineFDS", 2, "Boolean");
            AfdxIGPacket cabin = network.AddPacket("CabinData", 2, 12, 200, "127.0.1.2", "224.224.0.200", 1002, 2002, 0);
            network.AddSignal(cabin, "DoorOpen", 32, 32, 0, 1, "", 0, "CabinFDS", 0, "Boolean");
            network.AddSignal(cabin, "CabinLabel", 64, 32, 0, 0, "", 0, "CabinFDS", 1, "String");
            // A packet whose source IP the database leaves out: only a default source IP makes it sendable.
            AfdxIGPacket status = network.AddPacket("StatusData", 3, 8, 300, "", "224.224.1.44", 1003, 2003, 0);
            network.AddSignal(status, "StatusWord", 32, 32, 0, 65535, "", 0, "StatusFDS", 0, "Integer");
            return network;
        }

        public AfdxIGAttributes NewAttributes()
        {
            return new AfdxIGAttributes(mDefinitions);
        }

        public AfdxIGPacket AddPacket(string name, uint id, uint bytecount, uint vlID, string srcIP, string destIP, uint srcUDP, uint destUDP, uint txRate)
        {
            AfdxIGAttributes attributes = NewAttributes()
                .Set("AfdxVLid", (double)vlID).Set("AfdxVLsrcIP", srcIP).Set("AfdxVLdestIP", destIP)
                .Set("AfdxVLsrcUDP", (double)srcUDP).Set("AfdxVLdestUDP", (double)destUDP)
                .Set("AfdxMsgTxRate", (double)txRate).Set("AfdxVLportType", "Sampling");
            AfdxIGPacket packet = new AfdxIGPacket(name, id, bytecount, attributes) { DBNetwork = this };
            mPackets.Add(packet);
            return packet;
        }

        public AfdxIGSignal AddSignal(AfdxIGPacket packet, string name, uint startbit, uint bitcount, double min, double max, string unit,
            uint fdsAddress, string fdsName, uint fsAddress, string signalType)
        {
            AfdxIGAttributes attributes = NewAttributes()
                .Set("AfdxFDSaddr", (double)fdsAddress).Set("AfdxFDSname", fdsName)
                .Set("AfdxFSaddr", (double)fsAddress).Set("AfdxSignalType", signalType);
            AfdxIGSignal signal = new AfdxIGSignal(name, startbit, bitcount, min, max, unit, attributes) { DBNetwork = this };
            signal.ValueType = signalType == "Float" ? RuntimeValueType.FloatValue : signalType == "String" ? RuntimeValueType.StringValue : RuntimeValueType.IntegerValue;
            packet.Signals.Add(signal);
            return signal;
        }

        public IList<AfdxIGPacket> Packets
        {
            get { return mPackets; }
        }

        public string Name { get; private set; }

        public IDatabaseObject Database
        {
            get { return this; }
        }

        public IFrameSet Frames
        {
            get { return this; }
        }

        public IFrameOrPDUSet FrameOrPDUs
        {
            get { return this; }
        }

        public IAttributeValueSet Attributes { get; private set; }

        public INodeSet Nodes { get; } = new ObjectSet();

        public bool SupportsPDUModel
        {
            get { return false; }
        }

        public IAttributeDefinitions AttributeDefinitions
        {
            get { return null; }
        }

        public int Count
        {
            get { return mPackets.Count; }
        }

        public IFrame GetFrameByName(string name)
        {
            return mPackets.Find(p => p.Name == name);
        }

        public IFrame GetFrameByID(uint id)
        {
            return mPackets.Find(p => p.ID == id);
        }

        /// <summary>
        /// The packets are frames only: no frame or PDU of this model answers by name.
        /// </summary>
        public IFrameOrPDU GetFrameOrPDUByName(string name)
        {
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return mPackets.GetEnumerator();
        }
    
        /// <summary>
        /// The packets are frames only: no frame or PDU of this model answers by identifier.
        /// </summary>
        public IFrameOrPDU GetFrameOrPDUByID(uint id)
        {
            return null;
        }
    }
}
