/*
 * Icons for tree nodes use 0 through 10 and command icons use 100 through 110. The explicit
 * numbers keep each value fixed even if members are reordered.
 */
namespace ZenraRo.SensorConfigurator.Source.Common
{
    internal enum TreeListIcons
    {
        Network = 0,
        Channel = 1,
        Ecu = 2,
        Sensor = 3,
        TimeSlot = 4,
        Signal = 5,
        SlowSignal = 6,
        Frame = 7,
        SignalGroup = 8,
        ArrowRight = 9,
        ArrowLeft = 10,
        Copy = 100,
        Paste = 101,
        Delete = 102,
        Import = 103,
        Export = 104,
        Add = 105,
        AddSignal = 106,
        AddTimeSlot = 107,
        AddSensor = 108,
        AddFrame = 109,
        Remove = 110,
    }
}
