// Host stand-in for part 035: the test-rack manual GUI with the host's application object (setting
// file, online state, help), the rack's function calls, channel states and system variables, and a
// small rack configuration; the host runs the measurement (online) or not (offline).
using System.Windows.Forms;
using HostStart.Lin;
using HostStart.VTSystem035;
using ZenraRo.VTSystem;

namespace HostStart.Parts
{
    public class Part035 : HostPart
    {
        public override string Number
        {
            get { return "035"; }
        }

        public override string Title
        {
            get { return "Test-rack manual GUI"; }
        }

        public override int Start(string[] args)
        {
            HostApplication app = new HostApplication();
            CANoeInterface component = new CANoeInterface(app);

            VtsSysvars035 sysvars = new VtsSysvars035();
            VtsConfig035 config = VtsConfig035.CreateSmallRack(sysvars);
            VtsFunctions035 functions = new VtsFunctions035(sysvars);
            VtsChannelStates035 channelStates = new VtsChannelStates035(config, sysvars, component.UpdateChannelState, () => component.UpdateVtsConfig(config));

            component.Initialize(functions, channelStates, sysvars);
            component.UpdateVtsConfig(config);

            Control control = component.Control;
            Form window = CreateWindow(Title, 1200, 800, control);

            // the host's measurement commands: online while the measurement runs
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate
            {
                app.IsMeasurementRunning = true;
                component.InitMeasurement();
                component.StartMeasurement();
            });
            hostBar.Items.Add("Stop measurement", null, delegate
            {
                component.StopMeasurement();
                component.EndMeasurement();
                app.IsMeasurementRunning = false;
            });
            window.Controls.Add(hostBar);
            window.FormClosing += delegate { window.Controls.Remove(control); };
            window.FormClosed += delegate { component.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
