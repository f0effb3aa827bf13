// Host stand-in for part 030: the LIN stress generator block on the LIN databases named on the command line
// (LDF files, one per LIN channel); a saved configuration, when given with -c, is loaded instead of a new block.
using System.Collections.Generic;
using System.IO;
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
            string configuration = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-c" && i + 1 < args.Length)
                    configuration = args[++i];
                else
                    databases.Add(args[i]);
            }

            HostApplication app = new HostApplication(databases.ToArray());
            StressIG block;
            if (configuration != null && File.Exists(configuration))
            {
                using (FileStream stream = File.OpenRead(configuration))
                {
                    block = (StressIG)ConfigurationSerializer.Load(stream);
                }
            }
            else
            {
                block = new StressIG(app);
            }

            Form window = new Form();
            window.Text = "LIN Stress IG";
            window.Icon = block.SimulationBlockIcon;
            window.Width = 900;
            window.Height = 640;
            Control control = block.Control;
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);

            // the host's measurement and configuration commands
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { block.InitMeasurement(); block.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { block.StopMeasurement(); block.EndMeasurement(); });
            hostBar.Items.Add("Save configuration", null, delegate
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    if (dialog.ShowDialog(window) == DialogResult.OK)
                    {
                        using (FileStream stream = File.Create(dialog.FileName))
                        {
                            ConfigurationSerializer.Save(block, stream);
                        }
                    }
                }
            });
            window.Controls.Add(hostBar);
            window.FormClosed += delegate { block.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
