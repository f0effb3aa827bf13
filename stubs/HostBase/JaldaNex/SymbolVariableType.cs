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
        Data,
        Double = Float,
        Char = 10,
        UCharArray = 11,
        PCharArray = 12,
        LongArray = 13,
        ByteArray = 14,
        Signal = 15,
    }
}
