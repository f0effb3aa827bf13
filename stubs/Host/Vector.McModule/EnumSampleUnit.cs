// Stand-in for the A2L reader library's EnumSampleUnit enum (Vector.McModule); members the parts use.
namespace Vector.McModule
{
    public enum EnumSampleUnit
    {
        SU_PICOSECOND,
        SU_10PICOSECOND,
        SU_100PICOSECOND,
        SU_NANOSECOND,
        SU_10NANOSECOND,
        SU_100NANOSECOND,
        SU_MICROSECOND,
        SU_10MICROSECOND,
        SU_100MICROSECOND,
        SU_MILLISECOND,
        SU_10MILLISECOND,
        SU_100MILLISECOND,
        SU_SECOND,
        TICKS,
    }
}
