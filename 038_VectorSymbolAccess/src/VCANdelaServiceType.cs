namespace Vector.SymbolAccess
{
    /// <summary>
    /// Which diagnostic services are shown.
    /// </summary>
    public enum VCANdelaServiceType
    {
        kDefault,
    }
}
