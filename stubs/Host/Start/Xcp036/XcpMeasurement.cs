// Host stand-in for part 036: the measurement's state and its init, start, stop, exit and overload notices.
using System;
using JaldaNex;

namespace HostStart.Xcp036
{
    [Serializable]
    public class XcpMeasurement : IMeasurement
    {
        public bool Running { get; private set; }

        [field: NonSerialized]
        public event EventHandler Init;

        [field: NonSerialized]
        public event EventHandler Exit;

        [field: NonSerialized]
        public event EventHandler Start;

        [field: NonSerialized]
        public event EventHandler Stop;

        [field: NonSerialized]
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
