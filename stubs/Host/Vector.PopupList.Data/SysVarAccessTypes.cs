// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the system variable accesses a popup
// list offers.
using System;

namespace Vector.PopupList.Data
{
    [Flags]
    public enum SysVarAccessTypes
    {
        None = 0,
        Get = 1,
        Set = 2
    }
}
