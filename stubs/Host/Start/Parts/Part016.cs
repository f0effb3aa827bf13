// Host stand-in for part 016: the map window. The stand-in creates the window's component with the host's WLAN
// application (or loads it from the file named on the command line), shows its control, starts the measurement and
// feeds the stations' positions into the host's geo event buffer once a second (the stations of the file after -s, or
// two of its own), with an ITS node per station device in the host's data manager and the stations' application
// events at their second; the host bar renames and recolours a node as the host's station manager does. On close it
// stops and ends the measurement, syncs the window to the first position's time, and saves the window to that file
// (or a temporary one) and loads it back, as the host does with a configuration.
using System;
using System.Collections.Generic;
using System.Globalization;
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
            get { return "Map window ([window file] [-s stations.txt])"; }
        }

        public override int Start(string[] args)
        {
            List<string> rest = new List<string>();
            string stationFile = TakeOption(args, "-s", rest);
            string windowFile = rest.Count > 0 ? rest[0] : Path.Combine(Path.GetTempPath(), "HostStart016.window");
            // The map control's object: the host's map renderer, here an object in memory.
            AxGPSxLib.AxGPSx.CreateMapObject = delegate { return new MapControlObject(); };

            MainComponent window;
            if (rest.Count > 0 && File.Exists(windowFile))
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

            var stations = new List<Tuple<GeoNetworkingAddress, double, double>>();
            var events = new List<Car2xApplicationEvent>();
            foreach (string line in stationFile != null ? File.ReadAllLines(stationFile) : sDefaultStations)
            {
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length >= 7 && f[0] == "STATION")
                {
                    uint deviceId = uint.Parse(f[2]);
                    stations.Add(Tuple.Create(new GeoNetworkingAddress(ulong.Parse(f[1], NumberStyles.HexNumber), deviceId), double.Parse(f[4], CultureInfo.InvariantCulture), double.Parse(f[5], CultureInfo.InvariantCulture)));
                    application.Buffer.AddNode(deviceId, f[6], uint.Parse(f[3], NumberStyles.HexNumber), f.Length > 7 ? f[7] : null);
                }
                else if (f.Length >= 5 && f[0] == "EVENT")
                {
                    // the event is of its kind's class, as the window reads a kind's data from it (a DENM's cause code, a US BSM's flags)
                    WlanAppEventType kind = (WlanAppEventType)Enum.Parse(typeof(WlanAppEventType), f[3]);
                    Car2xApplicationEvent appEvent = kind == WlanAppEventType.DENM || kind == WlanAppEventType.DENMGeneric ? new Car2xAppEvEUDENMGeneric()
                        : kind == WlanAppEventType.USBSM || kind == WlanAppEventType.USBSMEvent ? new Car2xAppEvUSBSMEvents()
                        : kind == WlanAppEventType.EmergencyVehicleWarning ? new Car2xAppEvEUEmcyVehWarning()
                        : kind == WlanAppEventType.RoadWorkWarning ? new Car2xAppEvEURWW()
                        : kind == WlanAppEventType.EmergencyElectronicBrakeLight ? new Car2xAppEvEUBase() : new Car2xApplicationEvent();
                    appEvent.AppEventIdentity = (ulong)events.Count + 1;
                    appEvent.EventTimeNS = long.Parse(f[1]) * 1000000000L;
                    appEvent.DeviceId = uint.Parse(f[2]);
                    appEvent.AppEventType = kind;
                    appEvent.EventName = f[4];
                    appEvent.Hash = "event-" + (events.Count + 1);
                    events.Add(appEvent);
                }
            }

            long time = 0;
            Timer feed = new Timer();
            feed.Interval = 1000;
            feed.Tick += delegate
            {
                time += 1000000000L;
                foreach (var station in stations)
                {
                    // Without a station file the car (the first default station) moves a little each second.
                    double drift = stationFile == null && station == stations[0] ? time * 1e-13 : 0;
                    application.Buffer.Feed(station.Item1, time, station.Item2 + drift, station.Item3 + drift);
                }
                foreach (Car2xApplicationEvent appEvent in events.FindAll(e => e.EventTimeNS == time))
                    application.Raise(appEvent);
            };

            // The host's station manager: rename and recolour a node.
            ToolStrip hostBar = new ToolStrip();
            ToolStripComboBox nodes = new ToolStripComboBox();
            nodes.DropDownStyle = ComboBoxStyle.DropDownList;
            nodes.Items.AddRange(application.Buffer.Nodes.ToArray());
            hostBar.Items.Add(nodes);
            hostBar.Items.Add("Rename node", null, delegate
            {
                ICar2xNode node = (ICar2xNode)nodes.SelectedItem;
                using (Form prompt = new Form())
                {
                    TextBox name = new TextBox();
                    name.Text = node != null ? node.Name : "";
                    name.Dock = DockStyle.Top;
                    Button ok = new Button();
                    ok.Text = "OK";
                    ok.DialogResult = DialogResult.OK;
                    ok.Dock = DockStyle.Bottom;
                    prompt.Text = "Rename node";
                    prompt.ClientSize = new System.Drawing.Size(300, 50);
                    prompt.Controls.Add(name);
                    prompt.Controls.Add(ok);
                    prompt.AcceptButton = ok;
                    if (node != null && prompt.ShowDialog(form) == DialogResult.OK)
                    {
                        application.Buffer.NodeRename(node, name.Text);
                        nodes.Items[nodes.SelectedIndex] = node;
                    }
                }
            });
            hostBar.Items.Add("Node colour", null, delegate
            {
                ICar2xNode node = (ICar2xNode)nodes.SelectedItem;
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = node != null ? JaldaNex.Wlan.Util.ColorUtil.UInt32ToColor(node.Color) : dialog.Color;
                    if (node != null && dialog.ShowDialog(form) == DialogResult.OK)
                        application.Buffer.NodeSetColor(node, JaldaNex.Wlan.Util.ColorUtil.ColorToUInt(dialog.Color));
                }
            });
            form.Controls.Add(hostBar);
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
        /// The stations the host feeds where no file is given: STATION address(hex) device colour(RRGGBB) latitude longitude name [database::node].
        /// </summary>
        private static readonly string[] sDefaultStations =
        {
            "STATION 0400112233445566 1 FF0000 48.75 11.2 Car",
            "STATION 0400112233445577 2 0000FF 48.76 11.21 RoadSide"
        };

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
