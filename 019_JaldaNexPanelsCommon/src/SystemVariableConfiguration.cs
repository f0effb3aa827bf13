namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A system variable of a namespace; Index selects an element where the variable is an array.
    /// </summary>
    public class SystemVariableConfiguration : SymbolConfiguration
    {
        public SystemVariableConfiguration(string variableName, string namespaceName, SymbolDataTypes symbolDataType, int index, string methodType)
            : base(SymbolTypes.SystemVariable, variableName, symbolDataType, methodType)
        {
            NamespaceName = namespaceName ?? "";
            Index = index;
        }

        public string NamespaceName { get; private set; }

        public override string QualifiedName
        {
            get { return Join(NamespaceName, SymbolName) + (Index >= 0 ? "[" + Index + "]" : ""); }
        }

        public override string SymbolQualifier2Name { get { return "Namespace"; } }
        public override string SymbolQualifier2 { get { return NamespaceName; } }
    }
}
