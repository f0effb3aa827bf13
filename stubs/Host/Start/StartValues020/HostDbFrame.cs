// Host stand-in for part 020: a frame of the database file with its sender and signals.
using System.Collections.Generic;
using JaldaNex.DataAccessLayer.NET;
using Vector.COMdbLib;

namespace HostStart.StartValues020
{
    public class HostDbFrame : IFrameOrPDU
    {
        private readonly ObjectSet mSignals = new ObjectSet();

        public HostDbFrame(string networkName, DatabaseFrame frame)
        {
            Frame = frame;
            Network = new HostCanBus(networkName);
            // The database's placeholder node names no sender.
            ObjectSet txNodes = new ObjectSet();
            if (!string.IsNullOrEmpty(frame.Transmitter) && frame.Transmitter != "Vector__XXX")
            {
                txNodes.Add(new DbcNode(frame.Transmitter, null) { DBNetwork = Network });
            }
            TxNodes = txNodes;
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

        public INodeSet TxNodes { get; private set; }

        public IMappedSignalSet MappedSignals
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

        public uint Bytecount
        {
            get { return Frame.ByteCount; }
        }

        public IDBNetwork DBNetwork
        {
            get { return Network; }
        }

        public INodeSet RxNodes { get; } = new ObjectSet();
    }
}
