// Stand-in for the maker's A2L (ASAP2) reader library: the device settings of the A2L for one protocol and transport (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    public interface IDeviceConfig
    {
        IDaqConfig Daq { get; }

        /// <summary>
        /// The handle of the device in the reader, -1 without one.
        /// </summary>
        long DeviceHandle { get; }

        IList<IDeviceParameter> GetDeviceParameters();

        byte[] WriteDataToByteArray();
    }
}
