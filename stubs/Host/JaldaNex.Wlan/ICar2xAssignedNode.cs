// Stand-in for the host's database node a Car2x node is assigned to (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A database node.
    /// </summary>
    public interface ICar2xAssignedNode
    {
        string DatabaseName { get; }

        string Name { get; }
    }
}
