using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of a signal port; its children are the members of the signal's data type.
    /// </summary>
    internal class VFunctionBusSignalPortValueEntityItem : VFunctionBusPortValueEntityItem
    {
        public VFunctionBusSignalPortValueEntityItem(IPort port, string name, string path, VValueEntityType valueEntityType)
            : base(port, name, path, valueEntityType)
        {
        }
    }
}
