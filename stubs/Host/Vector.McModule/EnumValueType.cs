// Stand-in for the maker's A2L (ASAP2) reader library: the data type of a signal's raw value (namespace Vector.McModule).
namespace Vector.McModule
{
    public enum EnumValueType
    {
        ValTypeUByte,
        ValTypeSByte,
        ValTypeUWord,
        ValTypeSWord,
        ValTypeULong,
        ValTypeSLong,
        ValTypeULongLong,
        ValTypeSLongLong,
        ValTypeFloat,
        ValTypeDouble,
    }
}
