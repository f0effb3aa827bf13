// Stand-in for the host's MOST runtime (namespace JaldaNex.MOST): the timing mode of a MOST interface; members are the ones the parts name.
namespace JaldaNex.MOST
{
    /// <summary>
    /// Timing mode of a MOST device.
    /// </summary>
    public enum TimingMode
    {
        eSyncMaster,
        ExtMcmTiming,
    }
}
