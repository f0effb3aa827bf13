namespace JaldaNex.Trace
{
    /// <summary>
    /// A buffer navigation starts; the host may cancel it.
    /// </summary>
    public delegate void NavigationStartingHandler(object sender, System.ComponentModel.CancelEventArgs e);
}
