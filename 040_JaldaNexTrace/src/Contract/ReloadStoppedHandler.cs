namespace JaldaNex.Trace
{
    /// <summary>
    /// A reload of the view buffer is stopped.
    /// </summary>
    public delegate void ReloadStoppedHandler(object sender, BufferEventArgs e);
}
