namespace JaldaNex.Trace
{
    /// <summary>
    /// A reload of the view buffer starts.
    /// </summary>
    public delegate void ReloadStartedHandler(object sender, BufferEventArgs e);
}
