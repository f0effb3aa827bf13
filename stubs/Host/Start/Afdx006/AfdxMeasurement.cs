// Host stand-in for part 006: the measurement state and its start and end notices.
using System;
using JaldaNex;

namespace HostStart.Afdx006
{
    /// <summary>
    /// Start and Stop set Running, then raise Init or Exit; other events drop handlers.
    /// </summary>
    public class AfdxMeasurement : IMeasurement
    {
        public bool Running { get; private set; }

        public event EventHandler Init;

        public event EventHandler Exit;

        public void Start()
        {
            Running = true;
            if (Init != null)
            {
                Init(this, EventArgs.Empty);
            }
        }

        public void Stop()
        {
            Running = false;
            if (Exit != null)
            {
                Exit(this, EventArgs.Empty);
            }
        }

        event EventHandler IMeasurement.Start { add { } remove { } }

        event EventHandler IMeasurement.Stop { add { } remove { } }

        public event EventHandler<IMeasurement.OverloadEventArgs> OverloadChanged { add { } remove { } }
    }
}
