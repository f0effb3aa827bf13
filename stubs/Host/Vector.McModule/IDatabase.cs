// Stand-in for the maker's A2L (ASAP2) reader library: an A2L database that was read (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    public interface IDatabase
    {
        IDeviceInfo CreateEmptyDeviceInfo();

        IList<IDeviceInfo> CreateDeviceInfoList();

        Result CreateDeviceConfig(ref IDeviceConfig deviceConfig, IDeviceInfo deviceInfo);

        IList<ISignalGroup> CreateSignalGroupList();

        ISignal GetSignal(uint uniqueId);

        IList<string> GetIncludeList();

        Result CreateSignalDatabaseConfig(ref ISignalDatabaseConfig signalDatabaseConfig);
    }
}
