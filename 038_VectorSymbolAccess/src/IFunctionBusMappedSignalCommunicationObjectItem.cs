namespace Vector.SymbolAccess
{
    /// <summary>
    /// Mapped Function Bus signal communication object symbol.
    /// </summary>
    public interface IFunctionBusMappedSignalCommunicationObjectItem : IFunctionBusMappedCommunicationObjectItem
    {
    }
}
