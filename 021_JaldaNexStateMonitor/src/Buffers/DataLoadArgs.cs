/*
 * Holds a fixed time range and a direction flag for a data load. All three values are set at
 * construction and exposed through read-only properties.
 */
namespace JaldaNex.StateMonitor.Buffers
{
    internal class DataLoadArgs
    {
        private long mStartTime;
        private long mEndTime;
        private bool mForward;

        internal DataLoadArgs(long t1, long t2, bool forward)
        {
            mStartTime = t1;
            mEndTime = t2;
            mForward = forward;
        }

        /// <summary>
        /// Copies the three values from another instance, which must not be null.
        /// </summary>
        internal DataLoadArgs(DataLoadArgs other)
        {
            mStartTime = other.StartTime;
            mEndTime = other.EndTime;
            mForward = other.Forward;
        }

        public long StartTime
        {
            get { return mStartTime; }
        }

        public long EndTime
        {
            get { return mEndTime; }
        }

        public bool Forward
        {
            get { return mForward; }
        }
    }
}
