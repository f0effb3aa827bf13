// Host stand-in for part 022: the visual sequencer window of one sequence (handle 1), created with the host's
// application object (channel configuration, sequence service, options, the LIN databases named as arguments,
// system variables, GUI lock); the application answers the restricted edition (IsCANoePex), as the host's edition
// check reads it. The host runs the measurement phases; the sequence service keeps what the window hands it. The
// system variables come from a definition file (-s); the host saves the window with the configuration (loaded again
// with -c).
using System.Collections.Generic;
using System.Windows.Forms;
using HostStart.VisualSequencer022;
using JaldaNex.VisualSequencer;

namespace HostStart.Parts
{
    public class Part022 : HostPart
    {
        public override string Number
        {
            get { return "022"; }
        }

        public override string Title
        {
            get { return "Visual sequencer ([file.ldf ...] [-s systemvariables.xml] [-c configuration])"; }
        }

        public override int Start(string[] args)
        {
            List<string> databases = new List<string>();
            string[] options = TakeOptions(args, databases, "-s", "-c");
            string variables = options[0];
            string configuration = options[1];

            SequencerApplication app = new SequencerApplication(databases.ToArray());
            app.IsCANoePex = true;
            if (variables != null)
                app.SystemVariables.Load(variables);
            VisualSequencerComponent sequencer = LoadOrCreate(configuration, () => new VisualSequencerComponent(app, new IntegerInitializer(1)));
            app.SequencerConfiguration.RaiseConfigurationOpened();

            Control control = sequencer.Control;
            Form window = CreateWindow("Visual Sequencer", 1000, 600, control);

            // the host's measurement and configuration commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { sequencer.InitMeasurement(); sequencer.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { sequencer.StopMeasurement(); sequencer.EndMeasurement(); });
            AddSaveConfiguration(hostBar, window, sequencer, null);
            window.Controls.Add(hostBar);
            window.FormClosing += delegate { window.Controls.Remove(control); };
            window.FormClosed += delegate { sequencer.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
