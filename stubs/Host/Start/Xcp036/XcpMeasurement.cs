// Host stand-in for part 036: the measurement's state and its init, start, stop, exit and overload notices.
using System;
using JaldaNex;

namespace HostStart.Xcp036
{
    public class XcpMeasurement : IMeasurement
    {
        public bool Running { get; private set; }

        public event EventHandler Init;

        public event EventHandler Exit;

        public event EventHandler Start;

        public event EventHandler Stop;

        public event EventHandler<IMeasurement.OverloadEventArgs> OverloadChanged;

        /// <summary>
        /// Starts the measurement: Init, then Start.
        /// </summary>
        public void Begin()
        {
            Running = true;
            Init?.Invoke(this, EventArgs.Empty);
            Start?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops the measurement: Stop, then Exit.
        /// </summary>
        public void End()
        {
            Running = false;
            Stop?.Invoke(this, EventArgs.Empty);
            Exit?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseOverload(bool queueStateNormal)
        {
            OverloadChanged?.Invoke(this, new IMeasurement.OverloadEventArgs(queueStateNormal));
        }
    }
}
