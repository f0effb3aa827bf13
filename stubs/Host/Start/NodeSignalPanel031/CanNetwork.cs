// Host stand-in for part 031: a CAN network of the host's database library, read from a small text database
// (lines "NODE name", "FRAME name id dlc txNode rxNode...", "SIGNAL name startBit bitCount initial factor offset unit",
// "VALUE raw text" a value text of the signal before).
using System;
using System.Globalization;
using System.IO;
using Vector.COMdbLib;

namespace HostStart.NodeSignalPanel031
{
    public class CanNetwork : IDBNetwork, IDatabaseObject
    {
        private readonly ObjectSet mNodes = new ObjectSet();

        public INodeSet Nodes
        {
            get { return mNodes; }
        }

        public IDatabaseObject Database
        {
            get { return this; }
        }

        public bool SupportsPDUModel
        {
            get { return false; }
        }

        public static CanNetwork Read(string path)
        {
            CanNetwork network = new CanNetwork();
            CanFrame frame = null;
            LdfMappedSignal signal = null;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2 || parts[0].StartsWith("#"))
                {
                    continue;
                }
                switch (parts[0])
                {
                    case "NODE":
                        network.mNodes.Add(new CanNode(parts[1], network));
                        break;
                    case "FRAME":
                        frame = new CanFrame(parts[1], Convert.ToUInt32(parts[2], 16), int.Parse(parts[3]), network);
                        network.mFrames.Add(frame);
                        CanNode tx = (CanNode)network.mNodes.GetNodeByName(parts[4]);
                        ((ObjectSet)frame.TxNodes).Add(tx);
                        ((ObjectSet)tx.TxFrameOrPDUs).Add(frame);
                        for (int i = 5; i < parts.Length; i++)
                        {
                            CanNode rx = (CanNode)network.mNodes.GetNodeByName(parts[i]);
                            ((ObjectSet)frame.RxNodes).Add(rx);
                            ((ObjectSet)rx.RxFrameOrPDUs).Add(frame);
                        }
                        break;
                    case "SIGNAL":
                        signal = new LdfMappedSignal(parts[1], int.Parse(parts[3]), ulong.Parse(parts[4])).MapAt(int.Parse(parts[2]));
                        signal.Factor = double.Parse(parts[5], CultureInfo.InvariantCulture);
                        signal.Offset = double.Parse(parts[6], CultureInfo.InvariantCulture);
                        signal.Unit = parts.Length > 7 ? parts[7] : "";
                        signal.XMLSignalSpecialValues = new SignalStartValue(long.Parse(parts[4]));
                        signal.FrameOrPDU = frame;
                        signal.DBNetwork = network;
                        ((ObjectSet)frame.MappedSignals).Add(signal);
                        foreach (CanNode rx in frame.RxNodes)
                        {
                            ((ObjectSet)rx.RxSignals).Add(signal);
                        }
                        break;
                    case "VALUE":
                        ((ObjectSet)((ISignal)signal).TextualEncodingAccess).Add(new HostStart.AfdxIG007.AfdxIGEncoding(long.Parse(parts[1]), parts[2]));
                        break;
                }
            }
            return network;
        }

        private readonly ObjectSet mFrames = new ObjectSet();

        public string Name { get; set; } = "";

        public IFrameSet Frames
        {
            get { return null; }
        }

        public IFrameOrPDUSet FrameOrPDUs
        {
            get { return mFrames; }
        }

        public IAttributeValueSet Attributes
        {
            get { return null; }
        }

        public IAttributeDefinitions AttributeDefinitions
        {
            get { return null; }
        }
    }
}
