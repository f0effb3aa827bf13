/*
 * Describes a Function Bus value by port path, namespace and an optional member, which is stored
 * as the symbol name. The public constructor fixes the symbol type to a port. The protected one
 * lets derived types pass another symbol type with the same fields.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A member of a Function Bus port (or other Function Bus value) in a namespace.
    /// </summary>
    public class FunctionBusPortConfiguration : SymbolConfiguration
    {
        public FunctionBusPortConfiguration(string portPath, string namespaceName, string member, FBSymbolVeType fbType, SymbolDataTypes symbolDataType, string methodType)
            : this(SymbolTypes.FunctionBusPort, portPath, namespaceName, member, fbType, symbolDataType, methodType)
        {
        }

        protected FunctionBusPortConfiguration(SymbolTypes symbolType, string portPath, string namespaceName, string member, FBSymbolVeType fbType, SymbolDataTypes symbolDataType, string methodType)
            : base(symbolType, member, symbolDataType, methodType)
        {
            PortPath = portPath ?? "";
            NamespaceName = namespaceName ?? "";
            FbType = fbType;
        }

        public string PortPath { get; private set; }
        public string NamespaceName { get; private set; }
        public FBSymbolVeType FbType { get; private set; }

        public string Member
        {
            get { return SymbolName; }
        }

        public override string QualifiedName
        {
            // Namespace and port are joined, and the member is appended after a dot only when it
            // is not empty.
            get { return Join(NamespaceName, PortPath) + (Member != "" ? "." + Member : ""); }
        }

        public override string SymbolQualifier1Name { get { return "Port"; } }
        public override string SymbolQualifier1 { get { return PortPath; } }
        public override string SymbolQualifier2Name { get { return "Namespace"; } }
        public override string SymbolQualifier2 { get { return NamespaceName; } }
        /// <summary>
        /// Without a member the caption is empty, like the value.
        /// </summary>
        public override string SymbolQualifier3Name { get { return Member != "" ? "Member" : ""; } }
        public override string SymbolQualifier3 { get { return Member; } }
    }
}
