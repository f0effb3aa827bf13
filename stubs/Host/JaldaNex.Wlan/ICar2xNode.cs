// Stand-in for the host's Car2x node (namespace JaldaNex.Wlan): an ITS station the data manager knows.
namespace JaldaNex.Wlan
{
    /// <summary>
    /// A Car2x node: name, colour (0x00RRGGBB), device id, the database node it is assigned to.
    /// </summary>
    public interface ICar2xNode
    {
        string Name { get; }

        uint Color { get; }

        uint DeviceId { get; }

        bool IsItsNode { get; }

        ICar2xAssignedNode AssignedNode { get; }
    }
}
