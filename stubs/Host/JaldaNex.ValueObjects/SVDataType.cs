// Stand-in for the data types of the host's variable elements (namespace JaldaNex.ValueObjects).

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
        UnicodeString,
        DATA,
        DATA_TYPES,
        ENUM,
        FLOAT,
        INTEGER,
        LONG_DATA,
        QUEUE,
        STRING,
        UNKNOWN,
    }
}
