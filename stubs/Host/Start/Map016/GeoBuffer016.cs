// Host stand-in for part 016: the host's geo event buffer in memory: the positions it was fed, per station, by time
// (also the configured-event factory and the Car2x data manager the map window asks for: an ITS node per station device,
// renamed and recoloured as the host's station manager does).
using System;
using System.Collections.Generic;
using JaldaNex;
using JaldaNex.Wlan;

namespace HostStart.Map016
{
    /// <summary>
    /// An in-memory geo event buffer: the samples it was fed, per station, by time.
    /// </summary>
    [Serializable]
    public class GeoBuffer016 : IGeoEventBuffer, IConfiguredEventFactory, ICar2xDataManager
    {
        public readonly List<Tuple<IGeoNetworkingAddress, SampledGeoCoordinate>> Samples = new List<Tuple<IGeoNetworkingAddress, SampledGeoCoordinate>>();
        private readonly List<Host> mHosts = new List<Host>();
        /// <summary>The ITS nodes the host knows, one per station device.</summary>
        public readonly List<ICar2xNode> Nodes = new List<ICar2xNode>();
        private int mFlushed;

        public event EventHandler<GeoAddressArgs> NewGeoNetworkingAddressSeen;
        public event EventHandler<Car2xNodeEventArgs> OnCar2xDatamanagerNodeUpdate;

        public void Feed(GeoNetworkingAddress address, long time, double latitude, double longitude)
        {
            bool known = Samples.Exists(s => s.Item1.Equals(address));
            Samples.Add(Tuple.Create((IGeoNetworkingAddress)address, new SampledGeoCoordinate(time, new GeoCoordinate { Latitude = latitude, Longitude = longitude })));
            if (!known && NewGeoNetworkingAddressSeen != null)
            {
                NewGeoNetworkingAddressSeen(this, new GeoAddressArgs(address, GeoEventProtocolType.GeoBeacon, false));
            }
        }

        public IGeoEventHost AddConfiguredGeoCoordinate(IConfiguredGeoCoordinate configuredGeoCoordinate)
        {
            Host host = new Host { ConfiguredNode = configuredGeoCoordinate };
            mHosts.Add(host);
            return host;
        }

        public void RemoveConfiguredGeoCoordinate(IGeoEventHost host) { mHosts.Remove((Host)host); }

        public IDictionary<IGeoEventHost, List<SampledGeoCoordinate>> GetNewEventsAndFlush(out long currentTime)
        {
            var result = new Dictionary<IGeoEventHost, List<SampledGeoCoordinate>>();
            currentTime = 0;
            for (; mFlushed < Samples.Count; mFlushed++)
            {
                var sample = Samples[mFlushed];
                Host host = mHosts.Find(h => h.ConfiguredNode.Address.Equals(sample.Item1));
                if (host == null) continue;
                if (!result.ContainsKey(host)) result[host] = new List<SampledGeoCoordinate>();
                result[host].Add(sample.Item2);
                currentTime = sample.Item2.Time;
            }
            return result;
        }

        public ICollection<MapObject> GetNewMapObjectEvents() { return new List<MapObject>(); }
        public void FlushMapObjects() { }
        public IList<MapObject> GetSyncedMapObjects(HashSet<long> handles, long time) { return new List<MapObject>(); }
        public IList<Car2xApplicationEvent> GetSyncedAppEvents(HashSet<long> appEventIds, long time, IWlanApplication application) { return null; }

        public IGeoCoordinateIterator CreateSystemBufferCoordinateIterator(IGeoEventHost host, long time, bool forward, bool inclusive)
        {
            SampledGeoCoordinate last = null;
            foreach (var s in Samples)
                if (s.Item1.Equals(((Host)host).ConfiguredNode.Address) && s.Item2.Time <= time) last = s.Item2;
            return new Iterator { Sample = last };
        }

        public IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(IGeoNetworkingAddress address) { return new Configured { Address = address }; }
        public IAFDXConfiguredPacket CreateAFDXConfiguredPacket() { return null; }
        public IConfiguredEvent CreateIPConfiguredPacket(BusType busType) { return null; }
        public IConfiguredEvent CreateCANConfiguredFrame(string name, string sendNode, string databaseName, string networkName) { return null; }
        public IConfiguredEvent CreateCANConfiguredFrame(uint id, uint channel) { return null; }
        public IConfiguredEvent CreateCANConfiguredIDRange(uint id1, uint id2, uint channel) { return null; }
        public IConfiguredEvent CreateCANConfiguredECU(string name, uint channel, string databaseName, string networkName) { return null; }
        public IConfiguredEvent CreateConfiguredEventType(int eventType, uint eventMask) { return null; }
        public IConfiguredEvent CreateJ1587ConfiguredParameter(string fullName, uint channel) { return null; }
        public IConfiguredEvent CreateJ1587ConfiguredParameter(uint id, uint parameterType, uint channel) { return null; }
        public IConfiguredEvent CreateJ1587ConfiguredParameterRange(uint id1, uint id2, uint parameterType, uint channel) { return null; }
        public IConfiguredEvent CreateJ1708ConfiguredNode(string fullName, uint channel) { return null; }
        public IConfiguredEvent CreateJ1708ConfiguredNode(uint address, uint channel) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, string databaseName, string networkName) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, uint channel) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredSlotRange(int slotId1, int slotId2, int baseCycle, int cycleRepetition, int channelMask, uint channel) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredPDU(int pduId, string databaseName, string networkName) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredECU(string ecuName, string databaseName, string networkName) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredStartCycle() { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredStatus() { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredError() { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredFrameError() { return null; }

        public IConfiguredSysVar CreateConfiguredSysVar(SymbolSelectionItem item) { return null; }
        public IConfiguredEnvVar CreateConfiguredEnvVar(SymbolSelectionItem item) { return null; }
        public IConfiguredDBSignal CreateConfiguredDBSignal(SymbolSelectionItem item) { return null; }
        public IConfiguredCANFrame CreateConfiguredCANFrame(SymbolSelectionItem item) { return null; }
        public IConfiguredCANECU CreateConfiguredCANECU(SymbolSelectionItem item) { return null; }
        public IConfiguredCANIDRange CreateConfiguredCANIDRange(uint id1, uint id2, uint channel) { return null; }
        public IConfiguredEventType CreateConfiguredEventType(BusType busType, uint channel) { return null; }

        /// <summary>The host's ITS node of a station device (assigned to the database node "database::node" where one is given).</summary>
        public void AddNode(uint deviceId, string name, uint color, string assignedNode)
        {
            string[] assigned = assignedNode == null ? null : assignedNode.Split(new[] { "::" }, StringSplitOptions.None);
            Nodes.Add(new Node { DeviceId = deviceId, Name = name, Color = color, AssignedNode = assigned == null ? null : new AssignedNode { DatabaseName = assigned[0], Name = assigned[assigned.Length - 1] } });
        }

        public ICar2xNode GetItsNodeByDeviceId(uint deviceId) { return Nodes.Find(n => n.DeviceId == deviceId); }

        public void NodeRename(ICar2xNode node, string name)
        {
            ((Node)node).Name = name;
            RaiseNodeUpdate(node);
        }

        public void NodeSetColor(ICar2xNode node, uint color)
        {
            ((Node)node).Color = color;
            RaiseNodeUpdate(node);
        }

        private void RaiseNodeUpdate(ICar2xNode node)
        {
            if (OnCar2xDatamanagerNodeUpdate != null)
            {
                OnCar2xDatamanagerNodeUpdate(this, new Car2xNodeEventArgs(node));
            }
        }

        [Serializable]
        private class Node : ICar2xNode
        {
            public string Name { get; set; }
            public uint Color { get; set; }
            public uint DeviceId { get; set; }
            public bool IsItsNode { get { return true; } }
            public ICar2xAssignedNode AssignedNode { get; set; }
            public override string ToString() { return DeviceId + ": " + Name; }
        }

        [Serializable]
        private class AssignedNode : ICar2xAssignedNode
        {
            public string DatabaseName { get; set; }
            public string Name { get; set; }
        }

        [Serializable]
        private class Host : IGeoEventHost
        {
            public IConfiguredGeoCoordinate ConfiguredNode { get; set; }
            public void Dispose() { }
        }

        [Serializable]
        private class Configured : IConfiguredGeoCoordinate
        {
            public IGeoNetworkingAddress Address { get; set; }
        }

        private class Iterator : IGeoCoordinateIterator
        {
            public SampledGeoCoordinate Sample;
            private bool mRead;
            public bool Next() { bool has = !mRead && Sample != null; mRead = true; return has; }
            public SampledGeoCoordinate Current() { return Sample; }
            public void Dispose() { }
        }

        public IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            return null;
        }
    }
}
