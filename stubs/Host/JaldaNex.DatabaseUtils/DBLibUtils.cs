// Stand-in for the host's database helper functions (namespace JaldaNex.DatabaseUtils).
using Vector.COMdbLib;

namespace JaldaNex.DatabaseUtils
{
    /// <summary>
    /// Helpers around the database library.
    /// </summary>
    public static class DBLibUtils
    {
        /// <summary>
        /// Writes the initial value of the mapped signal into the data field.
        /// </summary>
        public static void LinSetSignalInitialValue(byte[] dataField, IMappedSignal signal, LINBaseProtocolVersion protocolVersion)
        {
            if (dataField == null || signal == null)
            {
                return;
            }
            signal.SignalRuntimeValue.SetRawValueInt64(dataField, (long)signal.Signal.InitialValue);
        }
    }
}
