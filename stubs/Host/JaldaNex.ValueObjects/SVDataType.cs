// Stand-in for the data types of the host's variable elements (namespace JaldaNex.ValueObjects). The callers use the
// names of two versions; names of one type share a value.
namespace JaldaNex.ValueObjects
{
    public enum SVDataType
    {
        None,
        Integer,
        Float,
        String,
        Data,
        IntegerArray,
        DoubleArray,
        UnicodeString = String,
        DATA = Data,
        DATA_TYPES = 7,
        ENUM = 8,
        FLOAT = Float,
        INTEGER = Integer,
        LONG_DATA = 9,
        QUEUE = 10,
        STRING = String,
        UNKNOWN = 11,
    }
}
