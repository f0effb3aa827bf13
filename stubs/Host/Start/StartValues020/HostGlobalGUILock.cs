// Host stand-in for part 020: the global lock of the user interface the host holds while it loads or changes the
// configuration.
using System;
using JaldaNex;

namespace HostStart.StartValues020
{
    public class HostGlobalGUILock : IGlobalGUILock
    {
        public event EventHandler GlobalGUILockEnd;

        public bool Locked { get; private set; }

        public void Lock()
        {
            Locked = true;
        }

        /// <summary>
        /// Releases the lock and tells the windows.
        /// </summary>
        public void Unlock()
        {
            Locked = false;
            if (GlobalGUILockEnd != null)
            {
                GlobalGUILockEnd(this, EventArgs.Empty);
            }
        }
    }
}
