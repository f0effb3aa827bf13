// Stand-in for the environment-variable data-type filter of the host's database access (namespace JaldaNex.CDBAccess).

namespace JaldaNex.CDBAccess
{
    [System.Flags]
    public enum EnvVarDataTypes
    {
        None = 0,
        Int = 1,
        Float = 2,
        String = 4,
        Data = 8,
        Array_Float_Int_String = Int | Float | String | Data,
    }
}
