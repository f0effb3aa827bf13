using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenraRo.XCPConfigurator.Application
{
    /// <summary>
    /// The object that timers and file watchers marshal their events through onto the GUI thread.
    /// </summary>
    internal class VSyncObjectHolder : IDisposable
    {
        private static VSyncObjectHolder sInstance;
        private Control mControl;

        public static VSyncObjectHolder Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new VSyncObjectHolder();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// A control made on the thread that first asks for it (the GUI thread).
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                if (mControl == null)
                {
                    mControl = new Control();
                    mControl.CreateControl();
                }
                return mControl;
            }
        }

        public void Dispose()
        {
            if (mControl != null)
            {
                mControl.Dispose();
                mControl = null;
            }
            sInstance = null;
        }
    }
}
