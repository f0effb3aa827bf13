// Stand-in for the database library's LIN slave node collection (namespace Vector.COMdbLib).
using System.Collections;

namespace Vector.COMdbLib
{
    /// <summary>
    /// The slave nodes of a LIN network.
    /// </summary>
    public interface ILINSlaveNodeSet : IEnumerable
    {
        /// <summary>
        /// The slave with the given name, or null.
        /// </summary>
        ILINSlaveNode GetLINSlaveNodeByName(string name);
    }
}
