// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the system variable accesses a symbol list offers.
namespace Vector.PopupList.Data
{
    [System.Flags]
    public enum SysVarAccessTypes
    {
        ReadAndWrite = 0,
        Get = 1,
        Set = 2,
    }
}
