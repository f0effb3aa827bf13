/*
 * Declares an enumerable sample collection that reports Overflowed, Count and Elements and can be
 * cleared or reset to a capacity.
 */
using System.Collections.Generic;

namespace JaldaNex.StateMonitor.Interfaces
{
    interface ISamplingCollection<T> : IEnumerable<T>
 	{
        bool Overflowed { get;}
        void Clear();
        int Count { get; }
        List<T> Elements { get; }
        void Reset(int capacity);
    }
}
