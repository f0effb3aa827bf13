// Stand-in for the host's global lock of the user interface (namespace JaldaNex).
using System;

namespace JaldaNex
{
    /// <summary>
    /// The lock the host holds while it loads or changes the configuration.
    /// </summary>
    public interface IGlobalGUILock
    {
        /// <summary>
        /// Raised when the lock is released.
        /// </summary>
        event EventHandler GlobalGUILockEnd;

        /// <summary>
        /// True while the lock is held.
        /// </summary>
        bool Locked { get; }
    }
}
