// Host stand-in for part 036: the host's runtime side of the XCP devices. It takes the runtime devices when the
// measurement starts (which marks their enabled signals as configured for the measurement), answers Connect and
// Disconnect by setting the runtime device's state, and prints each action the configurator raises (connect,
// disconnect, upload, ...).
using System;
using System.Linq;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Public;

namespace HostStart.Xcp036
{
    public class XcpRuntime
    {
        private readonly IXcpApplicationServices mServices;

        public XcpRuntime(XcpMeasurement measurement, IXcpApplicationServices services)
        {
            mServices = services;
            measurement.Init += delegate { services.RuntimeDeviceList.ForEach(device => Console.WriteLine("XCP device in the measurement: {0}", device.Name)); };
            services.XcpSlaveRtAction += Services_XcpSlaveRtAction;
        }

        private void Services_XcpSlaveRtAction(object sender, XcpSlaveRtActionEventArgs e)
        {
            IRuntimeDevice device = mServices.GetRuntimeDevice((int)e.EcuHandle);
            IRuntimeMeasurementGroup group = device.MeasurementGroupList.Find(g => g.Handle == e.GroupHandle);
            Console.WriteLine("XCP {0}: {1}{2}", e.Action, device.Name,
                string.Concat(e.SignalList.Select(s => " " + (group?.GetSignal(s.SignalUniqueId)?.Name ?? s.SignalUniqueId.ToString()))));
            if (e.Action == EcuRtAction.Connect)
            {
                device.SetState(EcuRtStatus.Connected);
            }
            else if (e.Action == EcuRtAction.Disconnect)
            {
                device.SetState(EcuRtStatus.Disconnected);
            }
        }
    }
}
