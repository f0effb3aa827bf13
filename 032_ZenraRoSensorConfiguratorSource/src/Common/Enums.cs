/*
 * Shared enumerations for the license level, the use case, and the I2C, PSI5, SPI and UART
 * settings, plus the file replay mode, the hardware interface type and the frequency unit. None of
 * them sets explicit values, so each member's value is its position counting from zero, and
 * reordering members changes their numeric values.
 */
namespace ZenraRo.SensorConfigurator.Source.Common
{
    public enum LicenseLevels
    {
        Restricted,
        Unrestricted
    }

    internal enum UseCases
    {
        EcuTesting,
        SensorTesting,
        Trace
    }

    public enum I2CAddressModes
    {
        Bits7,
        Bits10
    }

    /// <summary>
    /// These members are in the same order as XmlPsi5SignalTransmissionTypes, where StatusBits
    /// appears as statusRegion.
    /// </summary>
    public enum Psi5SignalTransmissionTypes
    {
        FrameControlBits,
        StatusBits,
        DataRegionB,
        DataRegionA,
        SerialMessage
    }

    public enum SpiPhases
    {
        FirstEdge,
        SecondEdge
    }

    public enum SpiPolarities
    {
        IdleLow,
        IdleHigh
    }

    public enum SpiChipSelectModes
    {
        LowActive,
        HighActive
    }

    public enum SpiOperationModes
    {
        Simple,
        Decoder
    }

    public enum SpiDecoderPhaseBehavior
    {
        PreviousAddressData,
        FixedPattern
    }

    public enum BitOrders
    {
        Lsb0,
        Msb0
    }

    public enum UartParities
    {
        None,
        Odd,
        Even,
        Mark,
        Space
    }

    public enum FileReplayModes
    {
        RepeatLastData,
        RepeatFile
    }

    public enum HardwareInterfaceTypes
    {
        Unknown,
        VT,
        VN
    }

    public enum HertzUnits
    {
        MHz,
        KHz,
        Hz
    }
}
