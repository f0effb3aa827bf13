// Host stand-in for part 020: a frame of the database file with its sender and signals.
using System.Collections.Generic;
using JaldaNex.DataAccessLayer.NET;
using Vector.COMdbLib;

namespace HostStart.StartValues020
{
    public class HostDbFrame : IFrameOrPDU
    {
        private readonly List<IMappedSignal> mSignals = new List<IMappedSignal>();

        public HostDbFrame(string networkName, DatabaseFrame frame)
        {
            Frame = frame;
            Network = new HostCanBus(networkName);
            // The database's placeholder node names no sender.
            TxNodes = string.IsNullOrEmpty(frame.Transmitter) || frame.Transmitter == "Vector__XXX" ? new List<string>() : new List<string> { frame.Transmitter };
            foreach (DatabaseSignal signal in frame.Signals)
            {
                mSignals.Add(new HostDbSignal(this, signal));
            }
        }

        public DatabaseFrame Frame { get; private set; }

        public HostCanBus Network { get; private set; }

        public string Name
        {
            get { return Frame.Name; }
        }

        public ICollection<string> TxNodes { get; private set; }

        public IEnumerable<IMappedSignal> MappedSignals
        {
            get { return mSignals; }
        }

        public uint ID
        {
            get { return Frame.ID; }
        }

        public IAttributeAccess Attributes
        {
            get { return null; }
        }

        INodeSet IFrameOrPDU.TxNodes
        {
            get
            {
                ObjectSet nodes = new ObjectSet();
                foreach (string name in TxNodes)
                {
                    nodes.Add(new DbcNode(name, null));
                }
                return nodes;
            }
        }

        IMappedSignalSet IFrameOrPDU.MappedSignals
        {
            get
            {
                ObjectSet signals = new ObjectSet();
                signals.AddRange(MappedSignals);
                return signals;
            }
        }

        public uint Bytecount { get; set; }

        public IDBNetwork DBNetwork { get; set; }

        public INodeSet RxNodes { get; } = new ObjectSet();
    
        System.Collections.Generic.IList<Vector.COMdbLib.IMappedPDU> Vector.COMdbLib.IFrameOrPDU.MappedPDUs
        {
            get { return new System.Collections.Generic.List<Vector.COMdbLib.IMappedPDU>(); }
        }

        public string Comment
        {
            get { return ""; }
        }
    }
}
