namespace Vector.SymbolAccess
{
    /// <summary>
    /// Function Bus field communication object symbol.
    /// </summary>
    public interface IFunctionBusFieldCommunicationObjectItem : IFunctionBusCommunicationObjectItem
    {
    }
}
