// Stand-in for the database library's LIN schedule table (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// A schedule table of a LIN network.
    /// </summary>
    public interface ILINScheduleTable : ICOMdbLibObject
    {
        string Name { get; }

        ILINScheduleTableSlotSet Slots { get; }
    }
}
