namespace JaldaNex.Trace
{
    /// <summary>
    /// The window asks the host for the states of commands.
    /// </summary>
    public delegate void UpdateUICommandHandler(object sender, UpdateCommandUIArgs e);
}
