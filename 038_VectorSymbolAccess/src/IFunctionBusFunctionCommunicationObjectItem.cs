namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus function communication object symbol.
    /// </summary>
    public interface IFunctionBusFunctionCommunicationObjectItem : IFunctionBusCommunicationObjectItem
    {
    }
}
