namespace JaldaNex.Graphic
{
    /// <summary>
    /// The loading state of the import dialog.
    /// </summary>
    internal enum DialogState
    {
        LoadNotStarted,
        Loading,
        LoadStopped,
        LoadFinished
    }
}
