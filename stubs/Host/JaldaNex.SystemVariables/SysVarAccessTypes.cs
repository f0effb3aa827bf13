// Stand-in for the variable access filter of the host's symbol access (namespace JaldaNex.SystemVariables).

namespace JaldaNex.SystemVariables
{
    public enum SysVarAccessTypes
    {
        ReadAndWrite,
    }
}
