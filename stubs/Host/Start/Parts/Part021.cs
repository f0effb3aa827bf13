// Host stand-in for part 021: the state monitor window with the host's application object (state monitor hook and its
// buffer of recorded values, system variables, global markers, timers); the host runs the measurement phases, during
// which it records the values of a `time symbol value` file (-m) for the configured objects, and saves the window with
// the configuration (loaded again with -c).
using System.Collections.Generic;
using System.Windows.Forms;
using HostStart.Lin;
using HostStart.StateMonitor021;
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
            get { return "State monitor ([database.ldf ...] [-s systemvariables.xml] [-m values.txt] [-c configuration])"; }
        }

        public override int Start(string[] args)
        {
            List<string> databases = new List<string>();
            string[] options = TakeOptions(args, databases, "-s", "-m", "-c");
            string variables = options[0];
            string values = options[1];
            string configuration = options[2];

            HostApplication app = new HostApplication(databases.ToArray());
            ((HostConfiguration)app.Configuration).CanChannels = 1;
            if (variables != null)
                app.SystemVariables.Load(variables);
            StateMonitor monitor = LoadOrCreate(configuration, () => new StateMonitor(app));
            ((HostConfiguration)app.Configuration).RaiseConfigurationOpened();
            HostMeasurementValues measurement = new HostMeasurementValues(values, app.StateMonitorBuffer);

            Control control = monitor.Control;
            Form window = CreateWindow("State Monitor", 1000, 640, control);

            // the host's measurement and configuration commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { measurement.Start(); monitor.InitMeasurement(); monitor.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { measurement.Stop(); monitor.StopMeasurement(); monitor.EndMeasurement(); });
            AddSaveConfiguration(hostBar, window, monitor, null);
            window.Controls.Add(hostBar);
            // the host takes its control back before it disposes the component (disposed once)
            window.FormClosing += delegate { window.Controls.Remove(control); };
            window.FormClosed += delegate { measurement.Dispose(); monitor.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
