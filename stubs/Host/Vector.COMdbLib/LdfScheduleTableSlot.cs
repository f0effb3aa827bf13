// Stand-in for the database library's LIN schedule table slot (namespace Vector.COMdbLib): a slot of a LIN description file.
namespace Vector.COMdbLib
{
    /// <summary>
    /// A slot: a frame with its delay, or a command with its data bytes.
    /// </summary>
    public class LdfScheduleTableSlot : ILINScheduleTableSlot
    {
        private readonly byte[] mData;

        public LdfScheduleTableSlot(LINSlotType slotType, double slotDelay, ILINFrame frame, byte[] data)
        {
            SlotType = slotType;
            SlotDelay = slotDelay;
            LINFrame = frame;
            mData = data;
        }

        public LINSlotType SlotType { get; private set; }

        public double SlotDelay { get; private set; }

        public ILINFrame LINFrame { get; private set; }

        public byte[] GetDataBytes()
        {
            return (byte[])mData.Clone();
        }
    }
}
