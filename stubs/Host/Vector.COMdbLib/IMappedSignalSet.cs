// Stand-in for the database library's collection of signals mapped into a frame (namespace Vector.COMdbLib).
using System.Collections;

namespace Vector.COMdbLib
{
    /// <summary>
    /// The signals mapped into a frame.
    /// </summary>
    public interface IMappedSignalSet : IEnumerable
    {
        int Count { get; }

        /// <summary>
        /// The mapping of the signal with the given name, or null.
        /// </summary>
        IMappedSignal GetMappedSignalBySignalName(string name);
    }
}
