namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus service communication object symbol.
    /// </summary>
    public interface IFunctionBusServiceCommunicationObjectItem : IFunctionBusCommunicationObjectItem
    {
    }
}
