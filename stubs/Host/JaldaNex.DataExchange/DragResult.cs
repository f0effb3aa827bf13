// Stand-in for the host's data exchange (namespace JaldaNex.DataExchange): how a drag operation ended.
namespace JaldaNex.DataExchange
{
    public enum DragResult
    {
        None = 0,
        Copy = 1,
        Move = 2
    }
}
