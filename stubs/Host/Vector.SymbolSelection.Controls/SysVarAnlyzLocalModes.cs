// Stand-in for the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls): the system variable analysis modes a symbol filter allows.
using System;

namespace Vector.SymbolSelection.Controls
{
    [Flags]
    public enum SysVarAnlyzLocalModes
    {
        eSTATISTIC_NONE = 0,
        eSTATISTIC_R = 1,
        eSTATISTIC_W = 2,
        eSTATISTIC_RW = 4,
    }
}
