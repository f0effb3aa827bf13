namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A Function Bus method; its key carries the panel file and control that call it.
    /// </summary>
    public class FunctionBusMethodConfiguration : FunctionBusPortConfiguration
    {
        public FunctionBusMethodConfiguration(string portPath, string namespaceName, FBSymbolVeType fbType, SymbolDataTypes symbolDataType, string methodType)
            : base(SymbolTypes.FunctionBusMethod, portPath, namespaceName, "", fbType, symbolDataType, methodType)
        {
        }

        /// <summary>
        /// Appends the caller's suffix (e.g. ::panel file::control name) to the key.
        /// </summary>
        public void UpdateKeyName(string suffix)
        {
            mKeyName = SymbolType + ":" + QualifiedName + suffix;
        }
    }
}
