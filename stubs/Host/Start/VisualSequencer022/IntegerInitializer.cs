// Host stand-in: the initializer the host hands a new component; for a visual sequence it carries the sequence handle.
using JaldaNex;

namespace HostStart.VisualSequencer022
{
    public class IntegerInitializer : IComponentInitializer
    {
        public IntegerInitializer(int value)
        {
            IntegerValue = value;
        }

        public IComponentInitializer.ComponentInitializerType Type
        {
            get { return IComponentInitializer.ComponentInitializerType.Integer; }
        }

        public int IntegerValue { get; private set; }
    }
}
