// Stand-in for the maker's A2L (ASAP2) reader library: the XCP on CAN transport layer of the A2L (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    public interface IXcpCanConfig
    {
        uint IdMaster { get; }
        uint IdSlave { get; }
        bool CanFD { get; }
        bool UseBitrateSwitch { get; }
        bool MaxDlcRequired { get; }

        IList<uint> CreateIMcFixedCanIdConstList();
    }
}
