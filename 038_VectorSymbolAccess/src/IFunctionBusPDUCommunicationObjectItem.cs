namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus PDU communication object symbol.
    /// </summary>
    public interface IFunctionBusPDUCommunicationObjectItem : IFunctionBusCommunicationObjectItem
    {
    }
}
