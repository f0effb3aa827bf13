// Stand-in for the host's symbol selection library (namespace Vector.SymbolSelection): the system variable accesses a
// symbol view shows.
using System;

namespace Vector.SymbolSelection
{
    [Flags]
    public enum SysVarAccessTypes
    {
        None = 0,
        Read = 1,
        Write = 2
    }
}
