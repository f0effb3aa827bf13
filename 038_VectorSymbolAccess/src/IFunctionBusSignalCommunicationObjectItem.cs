namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus signal communication object symbol.
    /// </summary>
    public interface IFunctionBusSignalCommunicationObjectItem : IFunctionBusCommunicationObjectItem
    {
    }
}
