// Stand-in for the host's measurement state (namespace JaldaNex).
using System;

namespace JaldaNex
{
    public interface IMeasurement
    {
        bool Running { get; }

        event EventHandler Init;

        event EventHandler Exit;

        event EventHandler Start;

        event EventHandler Stop;

        event EventHandler<OverloadEventArgs> OverloadChanged;

        /// <summary>
        /// Tells whether the measurement's event queue is back to normal or overloaded.
        /// </summary>
        public class OverloadEventArgs : EventArgs
        {
            public OverloadEventArgs(bool queueStateNormal)
            {
                QueueStateNormal = queueStateNormal;
            }

            public bool QueueStateNormal { get; private set; }
        }
    }
}
