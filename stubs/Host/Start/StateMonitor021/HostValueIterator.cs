// Host stand-in: walks over recorded values of the state monitor buffer.
using System.Collections.Generic;
using JaldaNex.StateMonitorServices;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// An iterator over a list of recorded values.
    /// </summary>
    public class HostValueIterator : IValueIterator
    {
        private readonly IList<SamplingValue> mValues;
        private int mIndex = -1;

        public HostValueIterator(IList<SamplingValue> values)
        {
            mValues = values;
        }

        public bool Next()
        {
            mIndex++;
            return mIndex < mValues.Count;
        }

        public SamplingValue Current()
        {
            return mIndex >= 0 && mIndex < mValues.Count ? mValues[mIndex] : null;
        }

        public void Dispose()
        {
        }
    }
}
