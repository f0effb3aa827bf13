// Host stand-in for part 014: the LIN interactive scheduler on the LIN database named on the command line (LDF file); a
// saved configuration, when given with -c, is loaded instead of a new scheduler. The host assigns the block to the
// simulation network of the database, hands it its native configuration and command interface, and runs measurements.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Lin;
using JaldaNex.LIN.InteractiveScheduler.Controller;

namespace HostStart.Parts
{
    public class Part014 : HostPart
    {
        public override string Number
        {
            get { return "014"; }
        }

        public override string Title
        {
            get { return "LIN interactive scheduler ([database.ldf] [-c configuration])"; }
        }

        public override int Start(string[] args)
        {
            List<string> databases = new List<string>();
            string configuration = TakeOption(args, "-c", databases);

            HostApplication app = new HostApplication(databases.ToArray());
            app.IsCANoePex = true;
            CANwinGateway gateway = LoadOrCreate(configuration, () => new CANwinGateway(app));
            HostSchedulerConfiguration native = new HostSchedulerConfiguration();
            HostCommandInterface commands = new HostCommandInterface();
            gateway.SetInteractiveSchedulerNativeConfiguration(native);
            ZenraRo.Simulation.IBus bus = app.SimulationSetup.GetAllBuses().Count > 0 ? app.SimulationSetup.GetAllBuses()[0] : null;
            native.AssignSimulationNetwork(bus != null ? bus.Name : null, databases.Count > 0 ? Path.GetFullPath(databases[0]) : null);
            gateway.SetCommandInterface(commands);

            Form window = CreateWindow("LIN Interactive Scheduler", 1000, 700, gateway.Control);

            // the host's measurement, configuration and help commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate
            {
                gateway.InitMeasurement();
                foreach (JaldaNex.Miscellaneous.InteractiveGenerator.ICommand command in gateway.GetInitialConfigurationCommands())
                    commands.ExecuteCommand(command);
                gateway.StartMeasurement();
            });
            hostBar.Items.Add("Stop measurement", null, delegate { gateway.StopMeasurement(); gateway.EndMeasurement(); });
            AddSaveConfiguration(hostBar, window, gateway, null);
            window.Controls.Add(hostBar);
            window.KeyPreview = true;
            window.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.F1)
                    HelpKey(window, gateway);
            };
            window.FormClosed += delegate { gateway.Dispose(); };
            Application.Run(window);
            return 0;
        }

        /// <summary>
        /// F1: the block's help; where the block does not take it, the host hands it, as a Windows Forms form does, to the
        /// focused control and on up its parents until one marks it handled.
        /// </summary>
        public static void HelpKey(Form window, CANwinGateway gateway)
        {
            if (gateway.HelpRequested())
                return;
            Control control = window;
            while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
                control = ((ContainerControl)control).ActiveControl;
            HelpEventArgs help = new HelpEventArgs(Control.MousePosition);
            MethodInfo onHelpRequested = typeof(Control).GetMethod("OnHelpRequested", BindingFlags.Instance | BindingFlags.NonPublic);
            for (; control != null && !help.Handled; control = control.Parent)
                onHelpRequested.Invoke(control, new object[] { help });
        }
    }
}
