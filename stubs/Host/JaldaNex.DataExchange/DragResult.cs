// Stand-in for the result of the host's symbol drag (namespace JaldaNex.DataExchange).
namespace JaldaNex.DataExchange
{
    public enum DragResult
    {
        NONE,
        COPY,
        MOVE,
        None = NONE,
        Copy = COPY,
        Move = MOVE,
    }
}
