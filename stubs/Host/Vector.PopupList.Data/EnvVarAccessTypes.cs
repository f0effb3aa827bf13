// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the environment variable accesses a
// popup list offers.
using System;

namespace Vector.PopupList.Data
{
    [Flags]
    public enum EnvVarAccessTypes
    {
        None = 0,
        Get = 1,
        Set = 2
    }
}
