namespace JaldaNex.Trace
{
    /// <summary>
    /// A buffer navigation ended with its target.
    /// </summary>
    public delegate void NavigationEndedHandler(object sender, NavigationEventArgs e);
}
