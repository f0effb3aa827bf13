// Stand-in for the maker's A2L (ASAP2) reader library: a GROUP read from the file (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    internal class A2LSignalGroup : ISignalGroup
    {
        public string Name { get; set; }
        public List<ISignal> Signals = new List<ISignal>();
        public List<ISignalGroup> Groups = new List<ISignalGroup>();

        public IList<ISignal> CreateSignalList()
        {
            return new List<ISignal>(Signals);
        }

        public IList<ISignalGroup> CreateSignalGroupList()
        {
            return new List<ISignalGroup>(Groups);
        }
    }
}
