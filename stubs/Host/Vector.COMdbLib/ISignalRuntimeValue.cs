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
        SigvalueResult SetRawValueInt64(byte[] dataField, long rawValue);

        /// <summary>
        /// Reads the raw value and its physical value from the data field.
        /// </summary>
        void GetRawPhysValuesInt64(byte[] dataField, ref long rawValue, ref double physValue);

        /// <summary>
        /// The raw value of the given physical value.
        /// </summary>
        long PhysToRaw(double physValue);
    

        uint RequiredDataFieldSize { get; }

        SigvalueResult GetRawValueByteArray(byte[] dataField, byte[] rawValue);

        SigvalueResult GetRawValueDouble(byte[] dataField, ref double rawValue);

        SigvalueResult GetPhysValue(byte[] dataField, ref double physValue);

        SigvalueResult SetRawValueDouble(byte[] dataField, double rawValue);

        SigvalueResult GetRawValueInt64(byte[] dataField, out long rawValue);

        SigvalueResult SetPhysValue(byte[] dataField, double physValue);

        SigvalueResult GetRawValueUInt32(byte[] dataField, ref uint rawValue);

        SigvalueResult SetTextualValue(byte[] dataField, string text);

        SigvalueResult SetRawValueByteArray(byte[] dataField, byte[] rawValue);

        SigvalueResult GetRequiredStringSize(out uint size);

        SigvalueResult GetStringValue(byte[] dataField, out string text);
    }
}
