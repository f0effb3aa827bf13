// Host stand-in for part 030: the LIN stress generator block on the LIN databases named on the command line
// (LDF files, one per LIN channel); a saved configuration, when given with -c, is loaded instead of a new block.
using System.Collections.Generic;
using System.Windows.Forms;
using HostStart.Lin;
using ZenraRo.LIN.StressIG;

namespace HostStart.Parts
{
    public class Part030 : HostPart
    {
        public override string Number
        {
            get { return "030"; }
        }

        public override string Title
        {
            get { return "LIN stress generator ([database.ldf ...] [-c configuration])"; }
        }

        public override int Start(string[] args)
        {
            List<string> databases = new List<string>();
            string configuration = TakeOption(args, "-c", databases);

            HostApplication app = new HostApplication(databases.ToArray());
            StressIG block = LoadOrCreate(configuration, () => new StressIG(app));

            Form window = CreateWindow("LIN Stress IG", 900, 640, block.Control);
            window.Icon = block.SimulationBlockIcon;

            // the host's measurement and configuration commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { block.InitMeasurement(); block.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { block.StopMeasurement(); block.EndMeasurement(); });
            AddSaveConfiguration(hostBar, window, block, null);
            window.Controls.Add(hostBar);
            window.FormClosed += delegate { block.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
