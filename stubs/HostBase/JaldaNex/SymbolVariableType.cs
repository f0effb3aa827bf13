// Stand-in for the host's kinds of variables of a selection record (namespace JaldaNex).
namespace JaldaNex
{
    public enum SymbolVariableType
    {
        Undefined = 0,
        None = 0,
        Integer,
        Float,
        String,
        Data
    }
}
