// Host stand-in for part 010: the graphics window. The stand-in creates the window's component with the host's
// application (or loads it, with its saved layout, from the file named on the command line), connects its host side
// (signals in memory, command service), hands it the host's plot area as nested control, feeds the legend with two
// signals and shows the window; on close the layout is saved to that file.
using System;
using System.IO;
using System.Windows.Forms;
using HostStart.Graphic010;
using JaldaNex.Graphic;

namespace HostStart.Parts
{
    public class Part010 : HostPart
    {
        public override string Number
        {
            get { return "010"; }
        }

        public override string Title
        {
            get { return "Graphics window ([layout file])"; }
        }

        public override int Start(string[] args)
        {
            string layoutFile = args.Length > 0 ? args[0] : null;
            GraphicApplication application = new GraphicApplication();
            ComponentWrapper window;
            if (layoutFile != null && File.Exists(layoutFile))
            {
                using (FileStream stream = File.OpenRead(layoutFile))
                {
                    window = (ComponentWrapper)ConfigurationSerializer.Load(stream);
                }
            }
            else
            {
                window = new ComponentWrapper(application);
            }

            GraphicHost host = new GraphicHost();
            host.Attach(window);
            host.AddSignal("EngineSpeed", -1);
            host.AddSignal("VehicleSpeed", -1);

            Form form = CreateWindow("Host - Graphics", 1000, 650, window.Control);
            window.AdviseNestedControl(new PlotControl(host));
            host.Push();
            System.Windows.Forms.Application.Run(form);

            if (layoutFile != null)
            {
                using (FileStream stream = File.Create(layoutFile))
                {
                    ConfigurationSerializer.Save(window, stream);
                }
            }
            window.Dispose();
            return 0;
        }
    }
}
