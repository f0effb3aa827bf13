// Host stand-in for part 021: the state monitor window with the host's application object (state monitor hook and its
// buffer of recorded values, system variables, global markers, timers); the host runs the measurement phases.
using System.Windows.Forms;
using HostStart.Lin;
using JaldaNex.StateMonitor;

namespace HostStart.Parts
{
    public class Part021 : HostPart
    {
        public override string Number
        {
            get { return "021"; }
        }

        public override string Title
        {
            get { return "State monitor"; }
        }

        public override int Start(string[] args)
        {
            HostApplication app = new HostApplication(args);
            ((HostConfiguration)app.Configuration).CanChannels = 1;
            StateMonitor monitor = new StateMonitor(app);
            ((HostConfiguration)app.Configuration).RaiseConfigurationOpened();

            Control control = monitor.Control;
            Form window = CreateWindow("State Monitor", 1000, 640, control);

            // the host's measurement commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { monitor.InitMeasurement(); monitor.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { monitor.StopMeasurement(); monitor.EndMeasurement(); });
            window.Controls.Add(hostBar);
            // the host takes its control back before it disposes the component (disposed once)
            window.FormClosing += delegate { window.Controls.Remove(control); };
            window.FormClosed += delegate { monitor.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
