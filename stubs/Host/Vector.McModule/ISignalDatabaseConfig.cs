// Stand-in for the maker's A2L (ASAP2) reader library: the signals of a device handed to the runtime (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface ISignalDatabaseConfig
    {
        void AddSignal(ISignal signal, uint eventChannelOrCycle = 0, uint prescaler = 1);

        byte[] WriteDataToByteArray();
    }
}
