// Stand-in for the database library's configurable frame (namespace Vector.COMdbLib): an entry of a slave's
// configurable_frames list in a LIN description file.
namespace Vector.COMdbLib
{
    /// <summary>
    /// A frame in a slave's configurable_frames list.
    /// </summary>
    public class LdfConfigurableFrame : IConfigurableFrame
    {
        private readonly uint? mMessageId;

        public LdfConfigurableFrame(ILINFrame frame, uint positionIndex, uint? messageId)
        {
            LINFrame = frame;
            PositionIndex = positionIndex;
            mMessageId = messageId;
        }

        public ILINFrame LINFrame { get; private set; }

        public uint PositionIndex { get; private set; }

        public void GetMessageID(ref uint messageId)
        {
            if (mMessageId.HasValue)
            {
                messageId = mMessageId.Value;
            }
        }
    }
}
