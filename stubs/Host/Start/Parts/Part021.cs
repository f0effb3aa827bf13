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
            string variables = null;
            string values = null;
            string configuration = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-s" && i + 1 < args.Length)
                    variables = args[++i];
                else if (args[i] == "-m" && i + 1 < args.Length)
                    values = args[++i];
                else if (args[i] == "-c" && i + 1 < args.Length)
                    configuration = args[++i];
                else
                    databases.Add(args[i]);
            }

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
