/*
 * Defines a device's timestamp configuration, which covers mode, tick count, unit and a division
 * flag, plus read-only support flags, identifier and size.
 */
namespace ZenraRo.XCPConfigurator.Public
{
    public enum TimestampMode
    {
        Unused,
        On,
        Off,
        Fixed,
        Variable,
        Synthesized,
        Standard,
        Used,
        Sup
    }

    /// <summary>
    /// Units rise from 1ns to 1s, and only then do 1ps, 10ps and 100ps follow. The numeric order of
    /// this enum is therefore not the order of magnitude, so code must not compare members by
    /// value.
    /// </summary>
    public enum TimeStampUnit
    {
        kTimeStampUnit1ns,
        kTimeStampUnit10ns,
        kTimeStampUnit100ns,
        kTimeStampUnit1us,
        kTimeStampUnit10us,
        kTimeStampUnit100us,
        kTimeStampUnit1ms,
        kTimeStampUnit10ms,
        kTimeStampUnit100ms,
        kTimeStampUnit1s,
        kTimeStampUnit1ps,
        kTimeStampUnit10ps,
        kTimeStampUnit100ps,
    }

    public interface ITimestampSettings
    {
        TimestampMode TimeStampMode { get; set; }
        ushort TimeStampTicks { get; set; }
        bool TimeStampOperatorDiv { get; set; }
        TimeStampUnit TimeStampUnit { get; set; }

        bool TimeStampSupported { get; }
        bool PIDoffSupported { get; }
        int Identifier { get; }
        uint Size { get; }
    }
}
