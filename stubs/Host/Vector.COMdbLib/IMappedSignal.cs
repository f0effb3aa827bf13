// Stand-in for the database library's signal mapping in a frame (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// A signal at its place in a frame.
    /// </summary>
    public interface IMappedSignal
    {
        ISignal Signal { get; }

        /// <summary>
        /// Bit position of the signal's least significant bit in the frame.
        /// </summary>
        int StartBit { get; }

        /// <summary>
        /// Reads and writes the signal's value in a data field.
        /// </summary>
        ISignalRuntimeValue SignalRuntimeValue { get; }
    
        uint Startbit { get; }

        IFrameOrPDU FrameOrPDU { get; }

        bool IsMotorola { get; }

        bool IsMultiplexor { get; }

        IMappedSignal Multiplexor { get; }

        IMultiplexorValueRangeSet MultiplexorValueRanges { get; }

        uint UniqueKey { get; }

        bool IsMultiplexed { get; }

        bool IsValidMultiplexorSignal(byte[] dataField, uint length);

        bool IsMultiplexedByValue(uint value);
    }
}
