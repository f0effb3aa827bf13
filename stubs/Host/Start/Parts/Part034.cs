// Host stand-in for part 034: the test trace window. The host creates the component and the view controller,
// hands the controller its native services (INativeTestTraceControl), sets the component's ITestTraceNet,
// shows the component's control and embeds the native trace grid; it answers the controller's events.
using System.Windows.Forms;
using HostStart.TestTrace034;
using ZenraRo.TestTrace;

namespace HostStart.Parts
{
    public class Part034 : HostPart
    {
        public override string Number
        {
            get { return "034"; }
        }

        public override string Title
        {
            get { return "Test trace window"; }
        }

        public override int Start(string[] args)
        {
            Form window = new Form();
            window.Width = 1100;
            window.Height = 700;

            TestTraceViewController controller = new TestTraceViewController(null);
            NativeTestTraceControl native = new NativeTestTraceControl(controller);
            native.AdviseNativeControl();

            // the component's constructor ignores the application object
            TestTraceComponent component = new TestTraceComponent(null);
            component.TestTraceServices = new TestTraceNet(controller, window);
            window.Text = component.Name;
            Control control = component.Control;
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            native.AdviseMainView();

            // the host's measurement commands and its log
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { native.HostApplication.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { native.HostApplication.StopMeasurement(); });
            window.Controls.Add(hostBar);
            StatusStrip status = new StatusStrip();
            ToolStripStatusLabel logLine = new ToolStripStatusLabel();
            status.Items.Add(logLine);
            native.HostApplication.Logged += delegate { logLine.Text = native.HostApplication.Log[native.HostApplication.Log.Count - 1]; };
            window.Controls.Add(status);

            // the native trace grid hands its keys to the controller first (F3 searches again, Ctrl+F opens the search)
            native.MainView.KeyDown += delegate(object sender, KeyEventArgs e) { e.Handled = controller.ProcessKeyDownEvent((int)e.KeyCode); };
            native.MainView.KeyUp += delegate(object sender, KeyEventArgs e) { e.Handled = controller.ProcessKeyUpEvent((int)e.KeyCode); };
            window.FormClosed += delegate { component.Dispose(); };
            Application.Run(window);
            return 0;
        }
    }
}
