// Stand-in for the database library's environment variable (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IEnvVar
    {
        string Name { get; }

        EnvVarDataType DataType { get; }
    

        double StartValue { get; }
    }
}
