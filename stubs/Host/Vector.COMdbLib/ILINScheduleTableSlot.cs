// Stand-in for the database library's LIN schedule table slot (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// One slot of a schedule table: its kind, delay, frame and command data.
    /// </summary>
    public interface ILINScheduleTableSlot : ICOMdbLibObject
    {
        LINSlotType SlotType { get; }

        /// <summary>
        /// The delay in ms.
        /// </summary>
        double SlotDelay { get; }

        /// <summary>
        /// The frame the slot sends (null for command slots without a frame).
        /// </summary>
        ILINFrame LINFrame { get; }

        /// <summary>
        /// The data bytes of a command slot (empty for frame slots).
        /// </summary>
        byte[] GetDataBytes();
    }
}
