namespace Vector.SymbolAccess
{
    /// <summary>
    /// Frame symbol.
    /// </summary>
    public interface IFrameItem : IFrameOrPDUItem
    {
    }
}
