// Host stand-in for part 031: the special values of a signal of the small CAN database, which hand the panel the
// signal's initial raw value as its default (start) value.
using Vector.COMdbLib;

namespace HostStart.NodeSignalPanel031
{
    public class SignalStartValue : ISignalSpecialValues
    {
        private readonly long mInitialValue;

        public SignalStartValue(long initialValue)
        {
            mInitialValue = initialValue;
        }

        public void GetDefaultValue(ref long value)
        {
            value = mInitialValue;
        }
    }
}
