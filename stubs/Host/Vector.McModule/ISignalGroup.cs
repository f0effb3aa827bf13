// Stand-in for the maker's A2L (ASAP2) reader library: an A2L group of signals (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    public interface ISignalGroup
    {
        string Name { get; }

        IList<ISignal> CreateSignalList();

        IList<ISignalGroup> CreateSignalGroupList();
    }
}
