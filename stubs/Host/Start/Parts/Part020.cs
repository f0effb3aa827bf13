// Host stand-in for part 020: the start values window over a database file (CAN database in its text form) and the
// system variables of a definition file, both named on the command line; a saved configuration, when given with -c,
// is loaded instead of a new window. The host's measurement start has its start-value service write the window's
// active start values into the variables and signals.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HostStart.StartValues020;
using JaldaNex.StartValues;
using ZenraRo.SystemVariables;

namespace HostStart.Parts
{
    public class Part020 : HostPart
    {
        public override string Number
        {
            get { return "020"; }
        }

        public override string Title
        {
            get { return "Start values ([database.dbc] [-v variables.xml] [-s settings folder] [-c configuration])"; }
        }

        public override int Start(string[] args)
        {
            List<string> databases = new List<string>();
            string[] options = TakeOptions(args, databases, "-c", "-v", "-s");
            string configuration = options[0];
            string variables = options[1];
            string settings = options[2];
            string database = databases.Count > 0 ? databases[databases.Count - 1] : null;

            StartValuesApplication app = new StartValuesApplication(database, settings);
            if (variables != null)
                app.LoadSystemVariables(variables);
            StartValuesController controller = LoadOrCreate(configuration, () => new StartValuesController(app));
            app.StartValuesManager.Adapter = controller;

            Form window = CreateWindow("Start Values", 1000, 560, controller.Control);

            // the host's measurement and configuration commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate
            {
                app.StartValuesManager.MeasurementStart();
                app.IsMeasurementRunning = true;
                controller.InitMeasurement();
                controller.StartMeasurement();
                PrintValues(app);
            });
            hostBar.Items.Add("Stop measurement", null, delegate
            {
                controller.StopMeasurement();
                controller.EndMeasurement();
                app.IsMeasurementRunning = false;
            });
            AddSaveConfiguration(hostBar, window, controller, delegate { ((HostStart.Afdx006.AfdxConfiguration)app.Configuration).Commit(); });
            window.Controls.Add(hostBar);
            window.FormClosed += delegate { controller.Dispose(); };
            Application.Run(window);
            return 0;
        }

        /// <summary>
        /// Writes the values of the variables, signals and environment variables to the console (the host's write
        /// window).
        /// </summary>
        private static void PrintValues(StartValuesApplication app)
        {
            foreach (ISystemVariable variable in app.SystemVariables.Variables)
            {
                object value = variable.Value;
                Console.WriteLine("{0} = {1}", variable.FullName, value is Array ? string.Join(" ", (object[])ToObjects((Array)value)) : value);
            }
            foreach (var signal in app.SignalValues)
            {
                Console.WriteLine("{0} = {1}", signal.Key, signal.Value);
            }
            foreach (var envVar in app.EnvVarValues)
            {
                Console.WriteLine("{0} = {1}", envVar.Key, envVar.Value);
            }
        }

        private static object[] ToObjects(Array array)
        {
            object[] items = new object[array.Length];
            array.CopyTo(items, 0);
            return items;
        }
    }
}
