namespace JaldaNex.Trace
{
    /// <summary>
    /// The window asks the host to show a context menu.
    /// </summary>
    public delegate void UpdateContextMenuPosHandler(object sender, ContextMenuPosArgs e);
}
