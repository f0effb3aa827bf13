namespace JaldaNex.Trace
{
    /// <summary>
    /// A toolbar, menu or context command was clicked.
    /// </summary>
    public delegate void ControlCommandClickedHandler(object sender, ControlCommandEventArgs e);
}
