namespace JaldaNex.IP
{
    ///NoFormat = 0 , Recommended for query
    /// Header = 1,
    /// Payload = 2,
    /// Data = 3,
    /// Integer = 4,
    /// Bitfield = 5,
    /// ASCII = 6
    public enum TokenFormat
    {
        /// <summary>
        /// The numeric values are fixed by position; Integer is 4, and inserting members before the
        /// address formats would shift them.
        /// </summary>
        NoFormat = 0,
        Header,
        Payload,
        Data,
        Integer,
        Bitfield,
        ASCII,
        MacId,
        AddressIPv4,
        AddressIPv6
    }
}
