// Host stand-in: an object whose values the state monitor buffer records.
using System.Linq;
using JaldaNex;
using JaldaNex.StateMonitorServices;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// The buffer's name for a configured object; answers from the values recorded for it.
    /// </summary>
    public class HostValueObject : IHostValueObject
    {
        private readonly HostStateMonitorBuffer mBuffer;

        public HostValueObject(HostStateMonitorBuffer buffer, IConfiguredEvent configuredObject)
        {
            mBuffer = buffer;
            ConfiguredObject = configuredObject;
        }

        public IConfiguredEvent ConfiguredObject { get; private set; }

        public bool HasMainBufferData()
        {
            return mBuffer.GetValues(this).Count > 0;
        }

        public long GetOldestMainBufferTimestamp()
        {
            return HasMainBufferData() ? mBuffer.GetValues(this).First().Time : 0L;
        }

        public long GetNewestMainBufferTimestamp()
        {
            return HasMainBufferData() ? mBuffer.GetValues(this).Last().Time : 0L;
        }

        public uint GetNumberOfMainBufferValues()
        {
            return (uint)mBuffer.GetValues(this).Count;
        }
    }
}
