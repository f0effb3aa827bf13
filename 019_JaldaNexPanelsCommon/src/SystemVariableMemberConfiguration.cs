/*
 * Identifies a member of a struct system variable as a symbol. The symbol name is the member path,
 * qualified by the variable and its namespace, with an optional element index.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A member of a struct system variable: the variable and the path of the member in it.
    /// </summary>
    public class SystemVariableMemberConfiguration : SymbolConfiguration
    {
        public SystemVariableMemberConfiguration(string memberPath, string variableName, string namespaceName, SymbolDataTypes symbolDataType, int index, string methodType)
            : base(SymbolTypes.SystemVariableMember, memberPath, symbolDataType, methodType)
        {
            VariableName = variableName ?? "";
            NamespaceName = namespaceName ?? "";
            Index = index;
        }

        public string MemberPath
        {
            get { return SymbolName; }
        }

        public string VariableName { get; private set; }

        public string NamespaceName { get; private set; }

        public override string QualifiedName
        {
            // The namespace and variable are joined, then '.' and the member path follow, and a
            // non-negative Index adds a bracketed element. For example, member Pos.X with Index 2
            // ends in '.Pos.X[2]', while Index -1 adds nothing.
            get { return Join(NamespaceName, VariableName) + "." + MemberPath + (Index >= 0 ? "[" + Index + "]" : ""); }
        }

        public override string SymbolQualifier2Name { get { return "Variable"; } }
        public override string SymbolQualifier2 { get { return VariableName; } }
        public override string SymbolQualifier3Name { get { return "Namespace"; } }
        public override string SymbolQualifier3 { get { return NamespaceName; } }
    }
}
