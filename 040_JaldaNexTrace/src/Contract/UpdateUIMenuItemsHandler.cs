namespace JaldaNex.Trace
{
    /// <summary>
    /// The window asks the host for the items of a drop-down menu.
    /// </summary>
    public delegate void UpdateUIMenuItemsHandler(object sender, UpdateMenuItemsUIArgs e);
}
