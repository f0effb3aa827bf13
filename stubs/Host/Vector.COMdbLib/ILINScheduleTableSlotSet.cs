// Stand-in for the database library's slots of a LIN schedule table (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// The slots of a schedule table, by index (0-based).
    /// </summary>
    public interface ILINScheduleTableSlotSet
    {
        int Count { get; }

        ILINScheduleTableSlot this[uint index] { get; }
    }
}
