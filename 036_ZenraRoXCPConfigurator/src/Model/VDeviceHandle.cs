namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// Handle of a device: a number unique among the configured devices.
    /// </summary>
    internal class VDeviceHandle : IDeviceHandle
    {
        private byte mValue;

        public VDeviceHandle(byte value)
        {
            mValue = value;
        }

        public byte Value
        {
            get { return mValue; }
        }
    }
}
