// Stand-in for the database library's FlexRay network of a database (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IFlexRayCluster : IDBNetwork
    {

    }
}
