// Host stand-in for part 016: the map window. The stand-in creates the window's component with the host's WLAN
// application (or loads it from the file named on the command line), shows its control, starts the measurement and
// feeds two stations' positions into the host's geo event buffer once a second; on close it stops and ends the
// measurement, syncs the window to the first position's time, and saves the window to that file (or a temporary
// one) and loads it back, as the host does with a configuration.
using System;
using System.IO;
using System.Windows.Forms;
using HostStart.Map016;
using JaldaNex.MapWindow;
using JaldaNex.Wlan;

namespace HostStart.Parts
{
    public class Part016 : HostPart
    {
        public override string Number
        {
            get { return "016"; }
        }

        public override string Title
        {
            get { return "Map window ([window file])"; }
        }

        public override int Start(string[] args)
        {
            string windowFile = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "HostStart016.window");
            // The map control's object: the host's map renderer, here an object in memory.
            AxGPSxLib.AxGPSx.CreateMapObject = delegate { return new MapControlObject(); };

            MainComponent window;
            if (args.Length > 0 && File.Exists(windowFile))
            {
                using (FileStream stream = File.OpenRead(windowFile))
                {
                    window = (MainComponent)ConfigurationSerializer.Load(stream);
                }
            }
            else
            {
                window = new MainComponent(new WlanApplication016());
            }
            WlanApplication016 application = WlanApplication016Of(window);

            Form form = CreateWindow("Host - Map window", 1000, 650, window.Control);

            GeoNetworkingAddress car = new GeoNetworkingAddress(0x0400112233445566UL, 1u);
            GeoNetworkingAddress roadSide = new GeoNetworkingAddress(0x0400112233445577UL, 2u);
            long time = 0;
            Timer feed = new Timer();
            feed.Interval = 1000;
            feed.Tick += delegate
            {
                time += 1000000000L;
                application.Buffer.Feed(car, time, 48.75 + time * 1e-13, 11.2 + time * 1e-13);
                application.Buffer.Feed(roadSide, time, 48.76, 11.21);
            };
            form.Shown += delegate
            {
                application.IsMeasurementRunning = true;
                window.InitMeasurement();
                window.StartMeasurement();
                feed.Start();
            };
            form.FormClosing += delegate
            {
                feed.Stop();
                window.StopMeasurement();
                window.EndMeasurement();
                application.IsMeasurementRunning = false;
                window.SetGlobalSyncTime(1000000000L);
            };
            Application.Run(form);

            using (FileStream stream = File.Create(windowFile))
            {
                ConfigurationSerializer.Save(window, stream);
            }
            window.Dispose();
            using (FileStream stream = File.OpenRead(windowFile))
            {
                MainComponent reloaded = (MainComponent)ConfigurationSerializer.Load(stream);
                Console.WriteLine("Map window saved to {0} and loaded back", windowFile);
                reloaded.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// The application the window was made or loaded with.
        /// </summary>
        private static WlanApplication016 WlanApplication016Of(MainComponent window)
        {
            return (WlanApplication016)typeof(MainComponent)
                .GetField("application", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(window);
        }
    }
}
