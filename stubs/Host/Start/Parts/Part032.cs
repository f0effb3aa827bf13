// Host stand-in for part 032: the sensor configuration dialog, opened through the part's component with the host's
// application object and its in-memory sensor service.
using System;
using HostStart.Sensor032;
using ZenraRo.SensorConfigurator.Source.Backend;

namespace HostStart.Parts
{
    public class Part032 : HostPart
    {
        public override string Number
        {
            get { return "032"; }
        }

        public override string Title
        {
            get { return "Sensor configuration"; }
        }

        public override int Start(string[] args)
        {
            SensorApplication032 app = new SensorApplication032();
            SensorService032 service = new SensorService032();
            SensorConfigComponent component = new SensorConfigComponent(app);
            component.ShowWindow(IntPtr.Zero, service);
            return 0;
        }
    }
}
