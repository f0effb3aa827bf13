// Host stand-in for part 033: the signal generators window with the host's in-memory generator manager, on the LIN
// databases (LDF files) and the system variables file named on the command line; the host's measurement commands start
// and stop the measurement.
using System.Collections.Generic;
using System.Windows.Forms;
using HostStart.Lin;
using HostStart.SignalGenerators;
using ZenraRo.SignalGenerators;
using ZenraRo.SignalGenerators.Model;

namespace HostStart.Parts
{
    public class Part033 : HostPart
    {
        public override string Number
        {
            get { return "033"; }
        }

        public override string Title
        {
            get { return "Signal generators ([database.ldf ...] [-s systemvariables.xml])"; }
        }

        public override int Start(string[] args)
        {
            List<string> databases = new List<string>();
            string systemVariables = TakeOption(args, "-s", databases);

            HostApplication app = new HostApplication(databases.ToArray());
            if (systemVariables != null)
                app.SystemVariables.Load(systemVariables);
            ComponentWrapper component = new ComponentWrapper(app);
            HostSignalGeneratorManager manager = new HostSignalGeneratorManager(app.Database);
            manager.Component = component;
            component.SignalGeneratorManager = manager;
            component.IsNetworkNameNeeded = false;
            component.InitializeGeneratorData(new SignalGeneratorList());

            Form window = CreateWindow("Signal Generators", 1000, 600, component.Control);

            // the host's measurement commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { component.InitMeasurement(); component.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { component.StopMeasurement(); component.EndMeasurement(); });
            window.Controls.Add(hostBar);
            window.KeyPreview = true;
            window.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.F1)
                    component.HelpRequested();
            };
            window.FormClosed += delegate { component.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
