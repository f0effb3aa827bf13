// Host stand-in for part 009: a configured FlexRay event (frame, slot range, PDU, ECU or bus event); keeps what the
// filter block sets and what the database said of it, and is saved with the block.
using System;
using JaldaNex;

namespace HostStart.FlexRay009
{
    [Serializable]
    public class FlexRayConfiguredEvent009 : IConfiguredEvent
    {
        public FlexRayConfiguredEvent009(string kind)
        {
            Kind = kind;
            Name = kind;
            ChannelNumber = 1;
            ChannelMask = 1;
            DirFlag = 3;
        }

        /// <summary>What the event stands for: Frame, SlotRange, PDU, ECU, StartCycle, Status, Error, FrameError.</summary>
        public string Kind { get; private set; }

        public string Name { get; set; }

        public string LongName
        {
            get { return Name; }
        }

        public string DatabaseName { get; set; }

        public string NetworkName { get; set; }

        public bool HasDBConnection { get; set; }

        /// <summary>The database ID (PDU ID, frame timing identifier).</summary>
        public int ID { get; set; }

        public int ChannelNumber { get; set; }

        public int ChannelMask { get; set; }

        public int DirFlag { get; set; }

        public bool Disposed { get; private set; }

        public SymbolSelectionItem GetSymbolicData()
        {
            if (!HasDBConnection)
            {
                return null;
            }
            return new SymbolSelectionItem
            {
                BusType = BusType.FlexRay,
                ItemType = Kind == "PDU" ? SymbolItemType.PDU : Kind == "ECU" ? SymbolItemType.Node : SymbolItemType.Message,
                ID = ID,
                Name = Name,
                MessageName = Name,
                NodeName = Kind == "ECU" ? Name : null,
                DatabaseName = DatabaseName,
                NetworkName = NetworkName
            };
        }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}
