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
        kSampleUnit1ps = SU_PICOSECOND,
        kSampleUnit10ps = SU_10PICOSECOND,
        kSampleUnit100ps = SU_100PICOSECOND,
        kSampleUnit1ns = SU_NANOSECOND,
        kSampleUnit10ns = SU_10NANOSECOND,
        kSampleUnit100ns = SU_100NANOSECOND,
        kSampleUnit1us = SU_MICROSECOND,
        kSampleUnit10us = SU_10MICROSECOND,
        kSampleUnit100us = SU_100MICROSECOND,
        kSampleUnit1ms = SU_MILLISECOND,
        kSampleUnit10ms = SU_10MILLISECOND,
        kSampleUnit100ms = SU_100MILLISECOND,
        kSampleUnit1s = SU_SECOND,
        eSAMPLE_UNIT_MICROSECONDS = SU_MICROSECOND,
    }
}
