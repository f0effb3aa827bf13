/*
 * Immutable time value paired with a TimeMode, which can be copied with DeepClone.
 */
using JaldaNex;

namespace JaldaNex.OfflineMode.GUI.Models
{
    public class TimeObject : ITimeObject, IDeepCloneable<ITimeObject>
    {

        /// <summary>
        /// A time given without a mode is taken as seconds.
        /// </summary>
        public TimeObject(long time) : this(time, TimeMode.Seconds)
        {
        }

        public TimeObject(long time, TimeMode mode)
        {
            Time = time;
            Mode = mode;
        }

        public TimeMode Mode
        {
            get;
            private set;
        }

        public long Time
        {
            get;
            private set;
        }

        /// <summary>
        /// Both fields are values, so a new instance with the same two values is a full copy.
        /// </summary>
        public ITimeObject DeepClone()
        {
            return new TimeObject(Time, Mode);
        }
    }
}
