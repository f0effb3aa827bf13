// Stand-in for the environment-variable access filter of the host's database access (namespace JaldaNex.CDBAccess).

namespace JaldaNex.CDBAccess
{
    public enum EnvVarAccessTypes
    {
        ReadAndWrite,
    }
}
