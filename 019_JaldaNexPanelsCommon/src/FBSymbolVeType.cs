namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The kind of a Function Bus symbol.
    /// </summary>
    public enum FBSymbolVeType
    {
        Signal
    }
}
