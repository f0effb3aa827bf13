// Stand-in for the database library's signal value access (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Reads and writes one signal's value in a frame's data field.
    /// </summary>
    public interface ISignalRuntimeValue
    {
        /// <summary>
        /// Writes the raw value into the data field.
        /// </summary>
        void SetRawValueInt64(byte[] dataField, long rawValue);

        /// <summary>
        /// Reads the raw value and its physical value from the data field.
        /// </summary>
        void GetRawPhysValuesInt64(byte[] dataField, ref long rawValue, ref double physValue);

        /// <summary>
        /// The raw value of the given physical value.
        /// </summary>
        long PhysToRaw(double physValue);
    }
}
