// Stand-in for the host's data type of a service model (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// data type of a service model
    /// </summary>
    public interface IDataType
    {
        string Name { get; }
    }
}
