// Stand-in for the host's value iterator (namespace JaldaNex.StateMonitorServices).
using System;

namespace JaldaNex.StateMonitorServices
{
    /// <summary>
    /// Walks over recorded values.
    /// </summary>
    public interface IValueIterator : IDisposable
    {
        bool Next();

        SamplingValue Current();
    }
}
