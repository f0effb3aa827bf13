// Host stand-in for part 022: the visual sequencer window of one sequence (handle 1), created with the host's
// application object (channel configuration, sequence service, options, the LIN databases named as arguments,
// system variables, GUI lock); the application answers the restricted edition (IsCANoePex), as the host's edition
// check reads it. The host runs the measurement phases; the sequence service keeps what the window hands it.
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
            get { return "Visual sequencer"; }
        }

        public override int Start(string[] args)
        {
            SequencerApplication app = new SequencerApplication(args);
            app.IsCANoePex = true;
            VisualSequencerComponent sequencer = new VisualSequencerComponent(app, new IntegerInitializer(1));
            app.SequencerConfiguration.RaiseConfigurationOpened();

            Control control = sequencer.Control;
            Form window = CreateWindow("Visual Sequencer", 1000, 600, control);

            // the host's measurement commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { sequencer.InitMeasurement(); sequencer.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { sequencer.StopMeasurement(); sequencer.EndMeasurement(); });
            window.Controls.Add(hostBar);
            window.FormClosing += delegate { window.Controls.Remove(control); };
            window.FormClosed += delegate { sequencer.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
