namespace JaldaNex.StateMonitor.Controls.Configuration
{
    /// <summary>
    /// What the go-to dialog goes to: a time or a marker.
    /// </summary>
    internal enum ERadioSelection
    {
        rsTime = 0,
        rsMarker = 1
    }
}
