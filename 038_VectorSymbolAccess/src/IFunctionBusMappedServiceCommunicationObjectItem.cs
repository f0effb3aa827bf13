namespace Vector.SymbolAccess
{
    /// <summary>
    /// Mapped Function Bus service communication object symbol.
    /// </summary>
    public interface IFunctionBusMappedServiceCommunicationObjectItem : IFunctionBusMappedCommunicationObjectItem
    {
    }
}
