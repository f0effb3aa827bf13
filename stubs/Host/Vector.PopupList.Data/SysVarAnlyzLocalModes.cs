// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the system variable analysis modes a symbol list offers.
namespace Vector.PopupList.Data
{
    [System.Flags]
    public enum SysVarAnlyzLocalModes
    {
        Local_Analysis_AllowedSimulationNotRunning = 0,
        eSTATISTIC_NONE = 0,
        eSTATISTIC_R = 1,
        eSTATISTIC_W = 2,
        eSTATISTIC_RW = 4,
        Raw = 8,
        StringsBitCoded = 16,
    }
}
