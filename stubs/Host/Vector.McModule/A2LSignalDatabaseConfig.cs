// Stand-in for the maker's A2L (ASAP2) reader library: the signals of a device for the runtime, written as
// "name;cycle;prescaler" lines (namespace Vector.McModule).
using System.Text;

namespace Vector.McModule
{
    internal class A2LSignalDatabaseConfig : ISignalDatabaseConfig
    {
        private readonly StringBuilder mText = new StringBuilder();

        public void AddSignal(ISignal signal, uint eventChannelOrCycle = 0, uint prescaler = 1)
        {
            mText.Append(signal.Name).Append(';').Append(eventChannelOrCycle).Append(';').Append(prescaler).Append('\n');
        }

        public byte[] WriteDataToByteArray()
        {
            return Encoding.UTF8.GetBytes(mText.ToString());
        }
    }
}
