// Host stand-in for part 024: the source debugger on a node program. The program is read from the CAPL files named on
// the command line (default: Data/Debugger024/Node1.can and Node1Utils.cin); the host's run-time stand-in runs it while
// the measurement runs. A saved configuration, when given with -c, is loaded (dock layout, watch list).
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using HostStart.Debugger024;
using ZenraRo.Debugger;

namespace HostStart.Parts
{
    public class Part024 : HostPart
    {
        public override string Number
        {
            get { return "024"; }
        }

        public override string Title
        {
            get { return "Debugger ([file.can ...] [-c configuration])"; }
        }

        public override int Start(string[] args)
        {
            var files = new List<string>();
            string configuration = TakeOption(args, "-c", files);
            // Windows paths as the host hands them (MONO_IOMAP=all maps the backslashes)
            files = files.ConvertAll(f => Path.GetFullPath(f).Replace('/', '\\'));
            if (files.Count == 0)
            {
                string data = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data") + "\\Debugger024\\";
                files.Add(data + "Node1.can");
                files.Add(data + "Node1Utils.cin");
            }

            var application = new DebuggerHostApplication();
            var program = new NodeProgram(Path.GetFileNameWithoutExtension(files[0].Replace('\\', '/')), files);
            DebuggerComponent debugger;
            if (configuration != null && File.Exists(configuration))
            {
                using (FileStream stream = File.OpenRead(configuration))
                {
                    debugger = (DebuggerComponent)ConfigurationSerializer.Load(stream);
                }
                debugger.Attach(application);
            }
            else
            {
                debugger = new DebuggerComponent(application);
            }
            debugger.Program = program;

            var window = new Form();
            window.Width = 1000;
            window.Height = 720;
            Control control = debugger.Control;
            control.Dock = DockStyle.Fill;
            window.Text = control.Text;
            control.TextChanged += delegate { window.Text = control.Text; };
            window.Controls.Add(control);

            // the host's measurement and configuration commands
            var hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { program.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { program.StopMeasurement(); });
            AddSaveConfiguration(hostBar, window, debugger, null);
            window.Controls.Add(hostBar);
            window.FormClosed += delegate { program.StopMeasurement(); debugger.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
