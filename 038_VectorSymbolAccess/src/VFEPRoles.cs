namespace Vector.SymbolAccess
{
    /// <summary>
    /// End point roles a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VFEPRoles
    {
        None = 0,
        Sender = 0x1,
        Receiver = 0x2,
        Provider = 0x4,
        Consumer = 0x8,
        Client = 0x10,
        Server = 0x20,
        Publisher = 0x40,
        Subscriber = 0x80,
    }
}
