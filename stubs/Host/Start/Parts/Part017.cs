// Host stand-in for part 017: opens the MOST system viewer on a stand-in MOST channel 1 with a ring of five devices.
// HostStart.exe 017 [catalogue file] : the function catalogue defaults to Data/MOSTFCat017.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using HostStart.Most017;
using JaldaNex.MOST;
using JaldaNex.MOST.SystemViewer;

namespace HostStart
{
    public class Part017 : HostPart
    {
        public override string Number { get { return "017"; } }

        public override string Title { get { return "MOST system viewer"; } }

        public override int Start(string[] args)
        {
            string catalogue = args.Length > 0 ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "MOSTFCat017.txt");
            // The configuration folder, where the viewer keeps its ring info file.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HostStart", "017");
            Directory.CreateDirectory(folder);

            MostInterface channel1 = new MostInterface(MostInterface.SampleRing());
            SystemViewer viewer = new SystemViewer(new SystemViewerHost(new FCatCatalogue(catalogue), folder));
            Form form = new Form();
            form.Text = Title;
            form.Size = new System.Drawing.Size(1000, 650);
            Control window = viewer.Window;
            window.Dock = DockStyle.Fill;
            form.Controls.Add(window);

            // The host hands its statistics once a second while the measurement runs.
            Timer statistics = new Timer();
            statistics.Interval = 1000;
            statistics.Tick += delegate
            {
                List<DeviceStatistic> devices;
                viewer.UpdateBusStatistic(channel1.TakeStatistics(out devices));
                foreach (DeviceStatistic device in devices)
                {
                    viewer.UpdateDeviceStatistic(device);
                }
            };
            form.Shown += delegate
            {
                viewer.MeasurementStart(new Dictionary<uint, INetworkInterface> { { 1u, channel1 } });
                statistics.Start();
            };
            form.FormClosing += delegate
            {
                statistics.Stop();
                viewer.MeasurementStop();
                viewer.ConfigurationClosing();
            };
            Application.Run(form);
            viewer.Dispose();
            return 0;
        }
    }
}
