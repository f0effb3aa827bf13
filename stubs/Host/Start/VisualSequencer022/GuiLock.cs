// Host stand-in: the host's global lock of the user interface, held while the host does a modal job.
using System;
using JaldaNex;

namespace HostStart.VisualSequencer022
{
    public class GuiLock : IGlobalGUILock
    {
        public event EventHandler GlobalGUILockEnd;

        public bool Locked { get; private set; }

        public void Lock()
        {
            Locked = true;
        }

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
