// Stand-in for the database library's FlexRay objects (namespace Vector.COMdbLib): a frame with its slot timing, a
// PDU or a node of a FlexRay database file.
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    public class FlexRayDataItem : IFlexRayFrame, IFlexRayPDU, IFlexRayNode, IAbsolutelyScheduledTiming
    {
        public FlexRayDataItem(string name, uint id)
        {
            Name = name;
            ID = id;
        }

        public string Name { get; private set; }

        public uint ID { get; private set; }

        public int SlotID { get; set; }

        public int BaseCycle { get; set; }

        public int CycleRepetition { get; set; }

        public FlexRayChannel ChannelMask { get; set; }

        public FlexRayServiceType ServiceType { get; set; }

        public FlexRayItemSet Senders { get; } = new FlexRayItemSet();

        public List<IMappedPDU> Mappings { get; } = new List<IMappedPDU>();

        public IFlexRayNodeSet TxNodes
        {
            get { return Senders; }
        }

        public IEnumerable<IMappedPDU> MappedPDUs
        {
            get { return Mappings; }
        }

        public IEnumerable<IAbsolutelyScheduledTiming> AbsolutelyScheduledTimings
        {
            get { return new IAbsolutelyScheduledTiming[] { this }; }
        }

        /// <summary>
        /// Seen through IFrameOrPDU, this stub gives an empty node set and no signals, while the
        /// library reports the senders and signals of the object.
        /// </summary>
        INodeSet IFrameOrPDU.TxNodes
        {
            get { return new ObjectSet(); }
        }

        IMappedSignalSet IFrameOrPDU.MappedSignals
        {
            get { return new ObjectSet(); }
        }

        /// <summary>
        /// A PDU placed in a frame.
        /// </summary>
        public class Mapping : IMappedPDU
        {
            public Mapping(IFrameOrPDU pdu, IFrameOrPDU frame, uint startbit)
            {
                PDU = pdu;
                Frame = frame;
                Startbit = startbit;
            }

            public IFrameOrPDU PDU { get; private set; }

            public IFrameOrPDU Frame { get; private set; }

            public uint Startbit { get; private set; }
        }

        IAttributeAccess IFrameOrPDU.Attributes
        {
            get { return null; }
        }

        uint IFlexRayFrame.ChannelMask
        {
            get { return (uint)ChannelMask; }
        }

        public uint Bytecount { get; set; }

        public IDBNetwork DBNetwork { get; set; }

        public INodeSet RxNodes { get; } = new ObjectSet();
    
        IList<IMappedPDU> IFrameOrPDU.MappedPDUs
        {
            get { return new List<IMappedPDU>(MappedPDUs); }
        }

        string IFrameOrPDU.Comment => "";
    }
}
