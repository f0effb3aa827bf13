// Stand-in for the maker's MOST database library (namespace Vector.MOST.DbLib.Classes): the state of an FBlock; members are the ones the parts name.
namespace Vector.MOST.DbLib.Classes
{
    /// <summary>
    /// State of an FBlock on a node.
    /// </summary>
    public enum FBlockState
    {
        Idle,
    }
}
