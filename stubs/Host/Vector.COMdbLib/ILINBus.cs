// Stand-in for the database library's LIN network (COM interop namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// A LIN network of a database.
    /// </summary>
    public interface ILINBus
    {
        string Name { get; }

        ILINFrameSet LINFrames { get; }

        ILINSlaveNodeSet LINSlaveNodes { get; }
    }
}
