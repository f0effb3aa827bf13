namespace JaldaNex.Trace
{
    /// <summary>
    /// The window asks the host for the time range of a buffer.
    /// </summary>
    public delegate void BufferRangeHandler(object sender, BufferRangeEventArgs e);
}
