// Host stand-in for part 036: the XCP/CCP configurator window with the host's application object and callback
// provider; A2L files named on the command line are added as devices. The host's bar starts and stops the
// measurement, as the host does, and the host's runtime side (XcpRuntime) connects the devices and takes uploads.
using System.Windows.Forms;
using HostStart.Xcp036;
using ZenraRo.XCPConfigurator.Application;

namespace HostStart.Parts
{
    public class Part036 : HostPart
    {
        public override string Number
        {
            get { return "036"; }
        }

        public override string Title
        {
            get { return "XCP configurator ([file.a2l ...] [-feature mode])"; }
        }

        public override int Start(string[] args)
        {
            XcpApplication app = new XcpApplication();
            XcpCallbackProvider callbacks = new XcpCallbackProvider();
            System.Collections.Generic.List<string> a2lFiles = new System.Collections.Generic.List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-feature" && i + 1 < args.Length)
                    callbacks.FeatureMode = int.Parse(args[++i]);
                else
                    a2lFiles.Add(System.IO.Path.GetFullPath(args[i]));
            }

            VXcpConfigurator configurator = new VXcpConfigurator(app);
            configurator.XcpCallbackProvider = callbacks;
            new XcpRuntime(app.XcpMeasurement, configurator.ApplicationServices);

            Form window = CreateWindow("XCP/CCP Configuration", 1000, 700, configurator.Control);

            ToolStrip hostBar = new ToolStrip();
            hostBar.Dock = DockStyle.Bottom;
            hostBar.Items.Add("Start measurement", null, delegate { app.XcpMeasurement.Begin(); });
            hostBar.Items.Add("Stop measurement", null, delegate { app.XcpMeasurement.End(); });
            window.Controls.Add(hostBar);

            foreach (string file in a2lFiles)
            {
                configurator.ApplicationServices.AddA2LFile(file);
            }

            Application.Run(window);
            configurator.Dispose();
            return 0;
        }
    }
}
