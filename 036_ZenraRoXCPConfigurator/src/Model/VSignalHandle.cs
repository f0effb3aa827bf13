namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// Handle of a signal: its measurement group's handle in the upper bits, the signal's number in the lower 32.
    /// </summary>
    internal class VSignalHandle : ISignalHandle
    {
        private ulong mValue;

        public VSignalHandle(ushort measurementGroupHandle, uint signalNumber)
        {
            mValue = ((ulong)measurementGroupHandle << 32) | signalNumber;
        }

        public ulong Value
        {
            get { return mValue; }
        }
    }
}
