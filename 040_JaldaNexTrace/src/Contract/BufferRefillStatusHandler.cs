namespace JaldaNex.Trace
{
    /// <summary>
    /// The window asks the host for the refill status of the buffer.
    /// </summary>
    public delegate void BufferRefillStatusHandler(object sender, BufferRefillStatusEventArgs e);
}
