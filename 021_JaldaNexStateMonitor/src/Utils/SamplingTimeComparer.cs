using System;
using System.Collections.Generic;
using JaldaNex.StateMonitorServices;

namespace JaldaNex.StateMonitor.Utils
{
    /// <summary>
    /// Comparer class for SamplingValue
    /// </summary>
    class SamplingTimeComparer : IComparer<SamplingValue>
    {
        /// <summary>
        /// Compares samplings by their time
        /// </summary>
        /// <param name="x">sampling one</param>
        /// <param name="y">sampling two</param>
        /// <returns>1 (if x is after y), 0 (x = y), -1 (x before y)</returns>
        public int Compare(SamplingValue x, SamplingValue y)
        {
            // Equal times return 0, so samplings with the same time have no defined order under an
            // unstable sort such as List.Sort. Arguments must be non-null.
            return x.Time.CompareTo(y.Time);
        }
    }
}
