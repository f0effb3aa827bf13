// Stand-in for the A2L reader library's EnumSignalType enum (Vector.McModule); members the parts use.
namespace Vector.McModule
{
    public enum EnumSignalType
    {
        SINT8,
        UINT8,
        SINT16,
        UINT16,
        ST_STRING,
        ST_INFO,
        fix,
        stArrayX,
        stArrayY,
        SINT,
        UINT,
    }
}
