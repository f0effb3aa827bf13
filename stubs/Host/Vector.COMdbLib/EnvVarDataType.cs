// Stand-in for the database library's data type of an environment variable (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public enum EnvVarDataType
    {
        Undef,
        Int,
        Float,
        String,
        Data,
        envDataTypeInteger = 100,
        envDataTypeFloat = 101,
        EnvVar_Type_Unknown = Undef,
    }
}
