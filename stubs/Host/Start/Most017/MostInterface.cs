// Host stand-in (part 017): one MOST channel of the hardware with the ring behind it. It reports its
// settings, answers scans for the ring's devices and counts the control frames of those requests.
using System.Collections.Generic;
using JaldaNex.MOST;

namespace HostStart.Most017
{
    /// <summary>
    /// A MOST network interface whose ring is a list of devices; position 0 is the interface itself.
    /// </summary>
    public class MostInterface : INetworkInterface
    {
        /// <summary>
        /// Payload of a request or answer frame, in bytes.
        /// </summary>
        private const int cFramePayload = 4;

        private Dictionary<uint, DeviceStatistic> mDeviceTraffic = new Dictionary<uint, DeviceStatistic>();
        private BusStatistic mBusTraffic = new BusStatistic();

        public event TxLightEventHandler TxLightChanged;

        public MostInterface(List<RingNode> ring)
        {
            Ring = ring;
            TimingMode = TimingMode.eSyncMaster;
            Bypass = BypassMode.eBypassOFF;
            NetOn = true;
        }

        public List<RingNode> Ring { get; private set; }
        public TimingMode TimingMode { get; set; }
        public BypassMode Bypass { get; set; }
        public bool CtrlSpy { get; set; }
        public bool NetOn { get; set; }

        /// <summary>
        /// The ring of the stand-in: the interface and four devices, one of them in bypass.
        /// </summary>
        public static List<RingNode> SampleRing()
        {
            return new List<RingNode>
            {
                new RingNode { ChipType = "INIC", NodeAddress = 0x100, GroupAddress = 0x300, MOSTVersion = "3.0", MacAddress = 0x0011223344A0, FBlockIds = new uint[] { 0x0100 } },
                new RingNode { ChipType = "INIC", NodeAddress = 0x101, GroupAddress = 0x300, MOSTVersion = "3.0", MacAddress = 0x0011223344A1, FBlockIds = new uint[] { 0x0100, 0x2201 } },
                new RingNode { ChipType = "NIC", NodeAddress = 0x102, GroupAddress = 0x300, MOSTVersion = "2.5", MacAddress = 0x0011223344A2, FBlockIds = new uint[] { 0x0100, 0x3101, 0x4001 } },
                new RingNode { ChipType = "INIC", NodeAddress = 0x103, GroupAddress = 0x300, MOSTVersion = "3.0", MacAddress = 0x0011223344A3, FBlockIds = new uint[] { 0x0100 }, InBypass = true },
                new RingNode { ChipType = "INIC", NodeAddress = 0x104, GroupAddress = 0x301, MOSTVersion = "3.0", MacAddress = 0x0011223344A4, FBlockIds = new uint[] { 0x0100, 0x0201, 0x0301 } },
            };
        }

        public bool GetTimingMode(ref TimingMode timingMode)
        {
            timingMode = TimingMode;
            return true;
        }

        public bool GetAllBypass(ref BypassMode bypassMode)
        {
            bypassMode = Bypass;
            return true;
        }

        public bool GetSpyCtrl(out bool ctrlSpy)
        {
            ctrlSpy = CtrlSpy;
            return true;
        }

        public bool GetNodeAdr(out uint nodeAddress)
        {
            nodeAddress = Ring.Count > 0 ? Ring[0].NodeAddress : 0xFFFFu;
            return Ring.Count > 0;
        }

        public bool GetGroupAdr(out uint groupAddress)
        {
            groupAddress = Ring.Count > 0 ? Ring[0].GroupAddress : 0xFFFFu;
            return Ring.Count > 0;
        }

        public bool GetMaxPosition(out uint maxPosition)
        {
            maxPosition = NetOn ? (uint)Ring.Count : 0u;
            return NetOn;
        }

        public bool RequestNodeInfo(uint position, NodeInfoRequest request, out object answer)
        {
            answer = null;
            Count(Ring[0].NodeAddress, true);
            RingNode node = position < Ring.Count ? Ring[(int)position] : null;
            if (node == null || node.InBypass)
            {
                mBusTraffic.CtrlErrorMessages++;
                mBusTraffic.CtrlRetries++;
                return false;
            }
            Count(node.NodeAddress, false);
            Count(node.NodeAddress, true);
            Count(Ring[0].NodeAddress, false);
            switch (request)
            {
                case NodeInfoRequest.ChipType: answer = node.ChipType; break;
                case NodeInfoRequest.NodeAddress: answer = node.NodeAddress; break;
                case NodeInfoRequest.GroupAddress: answer = node.GroupAddress; break;
                case NodeInfoRequest.MOSTVersion: answer = node.MOSTVersion; break;
                case NodeInfoRequest.MacAddress: answer = node.MacAddress; break;
                default: answer = node.FBlockIds; break;
            }
            return true;
        }

        /// <summary>
        /// Hands out the traffic counted since the last call and starts counting anew.
        /// </summary>
        public BusStatistic TakeStatistics(out List<DeviceStatistic> devices)
        {
            devices = new List<DeviceStatistic>(mDeviceTraffic.Values);
            BusStatistic bus = mBusTraffic;
            mBusTraffic = new BusStatistic();
            Dictionary<uint, DeviceStatistic> next = new Dictionary<uint, DeviceStatistic>();
            foreach (uint address in mDeviceTraffic.Keys)
            {
                next[address] = new DeviceStatistic { NodeAddress = address };
            }
            mDeviceTraffic = next;
            return bus;
        }

        private void Count(uint nodeAddress, bool transmit)
        {
            DeviceStatistic device;
            if (!mDeviceTraffic.TryGetValue(nodeAddress, out device))
            {
                device = new DeviceStatistic { NodeAddress = nodeAddress };
                mDeviceTraffic[nodeAddress] = device;
            }
            if (transmit)
            {
                device.CtrlTxFrames++;
                device.CtrlTxPayload += cFramePayload;
                mBusTraffic.CtrlFrames++;
                mBusTraffic.CtrlPayload += cFramePayload;
            }
            else
            {
                device.CtrlRxFrames++;
                device.CtrlRxPayload += cFramePayload;
            }
        }
    }
}
