// Stand-in for the variable data-type filter of the host's symbol access (namespace JaldaNex.SystemVariables).

namespace JaldaNex.SystemVariables
{
    public enum SysVarDataTypes
    {
        None = 0,
        Integer = 1,
        Float = 2,
        String = 4,
        Data = 8,
        Enum = 16,
        LongData = 32,
        DataTypes = 64,
        All = 127,
    }
}
