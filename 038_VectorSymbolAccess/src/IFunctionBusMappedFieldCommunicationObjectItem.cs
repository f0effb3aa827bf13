namespace Vector.SymbolAccess
{
    /// <summary>
    /// Mapped Function Bus field communication object symbol.
    /// </summary>
    public interface IFunctionBusMappedFieldCommunicationObjectItem : IFunctionBusMappedCommunicationObjectItem
    {
    }
}
