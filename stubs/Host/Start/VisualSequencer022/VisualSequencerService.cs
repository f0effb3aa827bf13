// Host stand-in: the visual sequencer service; hands out one SequenceStub per handle.
using System.Collections.Generic;
using JaldaNex.VisualSequencerServices;

namespace HostStart.VisualSequencer022
{
    /// <summary>
    /// Creates and keeps the sequence runtime objects.
    /// </summary>
    public class VisualSequencerService : IVisualSequencerService
    {
        private readonly Dictionary<uint, SequenceStub> mStubs = new Dictionary<uint, SequenceStub>();
        private uint mNextHandle = 1;

        public ISequenceStub CreateSequenceStub(uint handle)
        {
            if (handle == 0xffffffff)
            {
                handle = mNextHandle;
            }
            if (handle >= mNextHandle)
            {
                mNextHandle = handle + 1;
            }
            SequenceStub stub;
            if (!mStubs.TryGetValue(handle, out stub))
            {
                stub = new SequenceStub(handle);
                mStubs[handle] = stub;
            }
            return stub;
        }
    }
}
