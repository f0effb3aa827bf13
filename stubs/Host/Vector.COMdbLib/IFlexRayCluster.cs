// Stand-in for the database library's FlexRay cluster (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IFlexRayCluster
    {
        string Name { get; }
    }
}
