// Stand-in for the database library's LIN schedule tables of a network (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// The schedule tables of a LIN network, by index (0-based) or name.
    /// </summary>
    public interface ILINScheduleTableSet : System.Collections.Generic.IEnumerable<ILINScheduleTable>
    {
        int Count { get; }

        ILINScheduleTable this[uint index] { get; }

        ILINScheduleTable GetLINScheduleTableByName(string name);
    }
}
