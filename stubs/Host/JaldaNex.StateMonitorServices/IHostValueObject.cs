// Stand-in for the host's monitored object (namespace JaldaNex.StateMonitorServices): an object whose values the host records.
namespace JaldaNex.StateMonitorServices
{
    /// <summary>
    /// An object whose value changes the host records in its main buffer.
    /// </summary>
    public interface IHostValueObject
    {
        bool HasMainBufferData();

        long GetOldestMainBufferTimestamp();

        long GetNewestMainBufferTimestamp();

        uint GetNumberOfMainBufferValues();
    }
}
