// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): a filter of symbol lists.
using System;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// The system variable analysis modes a symbol filter lets pass.
    /// </summary>
    [Flags]
    public enum SysVarAnlyzLocalModes
    {
        eSTATISTIC_NONE = 0,
        eSTATISTIC_R = 1,
        eSTATISTIC_W = 2,
        eSTATISTIC_RW = 4,
    }
}
