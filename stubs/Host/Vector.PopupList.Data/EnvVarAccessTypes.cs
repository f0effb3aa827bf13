// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the environment variable accesses a symbol list offers.
namespace Vector.PopupList.Data
{
    [System.Flags]
    public enum EnvVarAccessTypes
    {
        ReadAndWrite = 0,
        Get = 1,
        Set = 2,
        EnvVarRead = Get,
        EnvVarWrite = Set,
    }
}
