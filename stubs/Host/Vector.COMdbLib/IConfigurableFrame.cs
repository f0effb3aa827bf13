// Stand-in for the database library's configurable frame of a slave node (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// A frame a slave node's configuration can assign.
    /// </summary>
    public interface IConfigurableFrame
    {
        ILINFrame LINFrame { get; }

        /// <summary>
        /// The frame's place in the node's list.
        /// </summary>
        uint PositionIndex { get; }

        /// <summary>
        /// The message id (LIN 2.0); left unchanged when the frame has none.
        /// </summary>
        void GetMessageID(ref uint messageId);
    }
}
