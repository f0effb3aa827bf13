namespace JaldaNex.Trace
{
    /// <summary>
    /// The content of the Trace Explorer changes.
    /// </summary>
    public delegate void TraceExplorerContentChangingHandler(object sender, System.EventArgs e);
}
