namespace JaldaNex.Trace
{
    /// <summary>
    /// The window asks the host for the global trace settings.
    /// </summary>
    public delegate void UpdateGlobalTraceSettingsHandler(object sender, GlobalTraceSettingsArgs e);
}
