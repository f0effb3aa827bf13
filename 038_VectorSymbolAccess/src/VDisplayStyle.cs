namespace Vector.SymbolAccess
{
    /// <summary>
    /// How Function Bus ports and end points are named.
    /// </summary>
    public enum VDisplayStyle
    {
        None,
        Participant,
        CommunicationObject,
    }
}
