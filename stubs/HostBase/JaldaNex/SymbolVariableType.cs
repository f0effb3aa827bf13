// Stand-in for the host's variable data types of a symbol selection record (namespace JaldaNex).
namespace JaldaNex
{
    public enum SymbolVariableType
    {
        Undefined = 0,
        Integer = 1,
        Float = 2,
        String = 3
    }
}
