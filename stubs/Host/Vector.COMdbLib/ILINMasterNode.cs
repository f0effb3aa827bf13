// Stand-in for the database library's LIN master node (namespace Vector.COMdbLib).
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    /// <summary>
    /// The master node of a LIN network.
    /// </summary>
    public interface ILINMasterNode
    {
        string Name { get; }

        /// <summary>
        /// The frames the master publishes.
        /// </summary>
        IEnumerable<ILINFrame> TxFrames { get; }
    }
}
