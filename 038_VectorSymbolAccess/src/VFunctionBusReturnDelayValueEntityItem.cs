using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of the return delay of a server port.
    /// </summary>
    internal class VFunctionBusReturnDelayValueEntityItem : VFunctionBusSemanticDataTypeValueEntityItem
    {
        public VFunctionBusReturnDelayValueEntityItem(ISemanticDataType semanticDataType, IPort port, string name, string path, VValueEntityType valueEntityType)
            : base(semanticDataType, port, name, path, valueEntityType)
        {
        }
    }
}
