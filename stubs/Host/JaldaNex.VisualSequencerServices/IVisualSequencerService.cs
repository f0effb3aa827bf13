// Stand-in for the host's visual sequencer service (namespace JaldaNex.VisualSequencerServices).
namespace JaldaNex.VisualSequencerServices
{
    /// <summary>
    /// Creates the host's runtime object for a visual sequence.
    /// </summary>
    public interface IVisualSequencerService
    {
        /// <summary>
        /// Creates the runtime object of the sequence with the given handle (0xffffffff: a new handle).
        /// </summary>
        ISequenceStub CreateSequenceStub(uint handle);
    }
}
