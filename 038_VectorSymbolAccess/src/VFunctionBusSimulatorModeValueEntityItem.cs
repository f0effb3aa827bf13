using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of the simulator mode of a server port.
    /// </summary>
    internal class VFunctionBusSimulatorModeValueEntityItem : VFunctionBusSemanticDataTypeValueEntityItem
    {
        public VFunctionBusSimulatorModeValueEntityItem(ISemanticDataType semanticDataType, IPort port, string name, string path, VValueEntityType valueEntityType)
            : base(semanticDataType, port, name, path, valueEntityType)
        {
        }
    }
}
