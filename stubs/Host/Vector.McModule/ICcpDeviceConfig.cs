// Stand-in for the maker's A2L (ASAP2) reader library: the CCP device settings of the A2L (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    public interface ICcpDeviceConfig : IDeviceConfig
    {
        ulong T1 { get; }
        uint CanIdMaster { get; }
        uint CanIdSlave { get; }
        bool ByteOrderMotorola { get; }
        string SeedAndKeyPathCal { get; set; }
        string SeedAndKeyPathDaq { get; set; }

        IList<uint> CreateIMcFixedCanIdConstList();
    }
}
