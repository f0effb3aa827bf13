namespace JaldaNex.Graphic
{
    /// <summary>
    /// Span in nanoseconds; nothing forces From to be at most To, and the default constructor gives
    /// the empty range 0 to 0.
    /// </summary>
    public class TimeRange
    {
        /// <summary>
        /// Nanosecond longs cover about 292 years on each side of zero, so the range never
        /// overflows for any bus timestamp.
        /// </summary>
        private long mFromTimestampNS;
        private long mToTimestampNS;

        /// <summary>
        /// Creates an initializes an instance of a TimeRange object.
        /// </summary>
        public TimeRange() : this(0, 0)
        {
        }

        /// <summary>
        /// Creates an initializes an instance of a TimeRange object.
        /// </summary>
        /// <param name="fromTimestampNS">The first timestamp of a time range in nanoseconds.</param>
        /// <param name="toTimestampNS">The last timestamp of a time range in nanoseconds.</param>
        public TimeRange(long fromTimestampNS, long toTimestampNS)
        {
            mFromTimestampNS = fromTimestampNS;
            mToTimestampNS = toTimestampNS;
        }

        /// <summary>
        /// Gets or sets the first timestamp of a time range in nanoseconds.
        /// </summary>
        public long FromTimestampNS
        {
            get
            {
                return mFromTimestampNS;
            }

            set
            {
                mFromTimestampNS = value;
            }
        }

        /// <summary>
        /// Gets or sets the last timestamp of a time range in nanoseconds.
        /// </summary>
        public long ToTimestampNS
        {
            get
            {
                return mToTimestampNS;
            }

            set
            {
                mToTimestampNS = value;
            }
        }
    }
}
