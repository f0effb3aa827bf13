namespace Vector.SymbolAccess
{
    /// <summary>
    /// The role of a functional end point or port.
    /// </summary>
    public enum VFEPRole
    {
        None,
        Sender,
        Receiver,
        Provider,
        Consumer,
        ClientOrSubscriber,
        ServerOrPublisher,
        PublisherOrServer,
        SubscriberOrClient,
    }
}
