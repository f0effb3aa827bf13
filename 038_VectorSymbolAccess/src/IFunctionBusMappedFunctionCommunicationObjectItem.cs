namespace Vector.SymbolAccess
{
    /// <summary>
    /// Mapped Function Bus function communication object symbol.
    /// </summary>
    public interface IFunctionBusMappedFunctionCommunicationObjectItem : IFunctionBusMappedCommunicationObjectItem
    {
    }
}
