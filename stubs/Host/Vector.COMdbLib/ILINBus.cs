// Stand-in for the database library's LIN network (COM interop namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// A LIN network of a database.
    /// </summary>
    public interface ILINBus : ICOMdbLibObject
    {
        string Name { get; }

        ILINFrameSet LINFrames { get; }

        ILINSlaveNodeSet LINSlaveNodes { get; }

        ILINScheduleTableSet LINScheduleTables { get; }

        /// <summary>
        /// The master node, or null.
        /// </summary>
        ILINMasterNode LINMasterNode { get; }

        /// <summary>
        /// The database the network comes from.
        /// </summary>
        ILINDatabase Database { get; }
    }
}
