namespace JaldaNex.Trace
{
    /// <summary>
    /// The part of the event list a point lies on.
    /// </summary>
    public enum HitTestPart
    {
        eUnknownPart,
        eHeader,
        eMarkerColumn,
        eOutput
    }
}
