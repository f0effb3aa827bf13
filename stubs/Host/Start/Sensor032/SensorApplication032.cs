// Host stand-in for part 032: the application object the sensor configuration gets (help); it records the help
// topics shown.
namespace HostStart.Sensor032
{
    public class SensorApplication032 : HostApplicationBase, ZenraRo.IApplication
    {
        public ZenraRo.Simulation.ISetup SimulationSetup
        {
            get { return null; }
        }

        public bool IsCANoePro
        {
            get { return false; }
        }

        public bool IsCANoeRun
        {
            get { return false; }
        }

        public bool IsCANoePex
        {
            get { return false; }
        }
    }
}
