namespace Vector.SymbolAccess
{
    /// <summary>
    /// Mapped Function Bus PDU communication object symbol.
    /// </summary>
    public interface IFunctionBusMappedPDUCommunicationObjectItem : IFunctionBusMappedCommunicationObjectItem
    {
    }
}
