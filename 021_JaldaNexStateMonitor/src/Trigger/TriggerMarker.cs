using System;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor.Trigger
{
    /// <summary>
    /// This class handles the position and status of the trigger marker.
    /// </summary>
    internal class TriggerMarker
    {
        /// <summary>
        /// Init means no trigger has set a position yet, and Active means SetPosition has stored a
        /// time and value.
        /// </summary>
        internal enum MarkerState
        {
            Init,
            Active
        }

        /// <summary>
        /// Occurs when the marker state changed.
        /// </summary>
        internal event EventHandler MarkerStateChanged;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TriggerMarker"/> is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool Enabled { get { return mEnabled; } set { mEnabled = value; } }

        bool mEnabled;

        /// <summary>
        /// Gets the time.
        /// </summary>
        /// <value>The time.</value>
        public long Time { get { return mTime; } }

        long mTime;

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public Value Value { get { return mValue; } }

        Value mValue;

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public MarkerState State { get { return mState; } }

        MarkerState mState;

        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>The owner.</value>
        public IMonitoredSignal Owner { get { return mOwner; } }

        IMonitoredSignal mOwner;

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerMarker"/> class.
        /// </summary>
        internal TriggerMarker()
        {
            // not visible at the start
            mEnabled = false;
            mState = MarkerState.Init;
        }

        /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="value">The value.</param>
        /// <param name="owner">The owner.</param>
        internal void SetPosition(long time, Signals.Value value, IMonitoredSignal owner)
        {
            // All fields are stored before the event is raised, so handlers always read a complete
            // and consistent marker.
            this.mTime = time;
            this.mValue = value;
            this.mEnabled = true;
            this.mOwner = owner;
            mState = MarkerState.Active;

            // Handlers are optional, so the event is raised only when at least one is attached.
            if (MarkerStateChanged != null)
            {
                MarkerStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        internal void Reset()
        {
            // The stored value is kept on reset, so read Value only while State is Active.
            mTime = 0;
            mEnabled = false;
            mOwner = null;
            mState = MarkerState.Init;

            // Reset raises the event even if the marker was already in Init, so listeners may get
            // repeated notifications.
            if (MarkerStateChanged != null)
            {
                MarkerStateChanged(this, EventArgs.Empty);
            }
        }
    }
}
