// Stand-in for the database library's LIN frame collection (namespace Vector.COMdbLib).
using System.Collections;

namespace Vector.COMdbLib
{
    /// <summary>
    /// The LIN frames of a network.
    /// </summary>
    public interface ILINFrameSet : IEnumerable
    {
        /// <summary>
        /// The frame with the given name, or null.
        /// </summary>
        ILINFrame GetLINFrameByName(string name);

        /// <summary>
        /// The frame with the given id, or null.
        /// </summary>
        ILINFrame GetLINFrameByID(uint id);
    }
}
