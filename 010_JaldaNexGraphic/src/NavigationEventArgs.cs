using System;

namespace JaldaNex.Graphic
{
    /// <summary>
    /// Immutable request to highlight bus data at TimeNS across TimeSpanNS, both in nanoseconds.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        private NavigationTarget mTarget;
        private long mTimeNS;
        private long mTimeSpanNS;

        /// <summary>
        /// Creates an initializes and instance of a NavigationEventArgs object.
        /// </summary>
        /// <param name="target">The navigation target which has to be highlighted.</param>
        /// <param name="timeNS">The timestamp of the bus data which should be highlighted by navigation in nanoseconds.</param>
        /// <param name="timeSpanNS">The time span of bus data which should be highlighted by navigation in nanoseconds.</param>
        public NavigationEventArgs(NavigationTarget target, long timeNS, long timeSpanNS)
        {
            mTarget = target;
            mTimeNS = timeNS;
            mTimeSpanNS = timeSpanNS;
        }

        /// <summary>
        /// Gets the navigation target which should be highlighted.
        /// </summary>
        public NavigationTarget Target
        {
            get
            {
                return mTarget;
            }
        }

        /// <summary>
        /// Gets the timestamp of the bus data which should be highlighted by navigation in nanoseconds.
        /// </summary>
        public long TimeNS
        {
            get
            {
                return mTimeNS;
            }
        }

        /// <summary>
        /// Gets the time span of bus data which should be highlighted by navigation in nanoseconds.
        /// </summary>
        public long TimeSpanNS
        {
            get
            {
                return mTimeSpanNS;
            }
        }
    }

}
