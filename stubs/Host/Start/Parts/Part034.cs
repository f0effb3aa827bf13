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
            NativeTestTraceControl native;
            TestTraceComponent component;
            Application.Run(CreateWindow(out native, out component));
            return 0;
        }

        /// <summary>
        /// Builds the host window with the test trace in it (what Start shows).
        /// </summary>
        public static Form CreateWindow(out NativeTestTraceControl native, out TestTraceComponent component)
        {
            Form window = new Form();
            window.Width = 1100;
            window.Height = 700;

            TestTraceViewController controller = new TestTraceViewController(null);
            native = new NativeTestTraceControl(controller);
            native.AdviseNativeControl();

            // the component's constructor ignores the application object
            component = new TestTraceComponent(null);
            component.TestTraceServices = new TestTraceNet(controller, window);
            window.Text = component.Name;
            Control control = component.Control;
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            native.AdviseMainView();

            // the host's measurement commands and its log
            TestTraceHostApplication host = native.HostApplication;
            ToolStrip hostBar = new ToolStrip();
            hostBar.Items.Add("Start measurement", null, delegate { host.StartMeasurement(); });
            hostBar.Items.Add("Stop measurement", null, delegate { host.StopMeasurement(); });
            window.Controls.Add(hostBar);
            StatusStrip status = new StatusStrip();
            ToolStripStatusLabel logLine = new ToolStripStatusLabel();
            status.Items.Add(logLine);
            host.Logged += delegate { logLine.Text = host.Log[host.Log.Count - 1]; };
            window.Controls.Add(status);

            // the native trace grid hands its keys to the controller first (F3 searches again, Ctrl+F opens the search)
            native.MainView.KeyDown += delegate(object sender, KeyEventArgs e) { e.Handled = controller.ProcessKeyDownEvent((int)e.KeyCode); };
            native.MainView.KeyUp += delegate(object sender, KeyEventArgs e) { e.Handled = controller.ProcessKeyUpEvent((int)e.KeyCode); };
            TestTraceComponent shown = component;
            window.FormClosed += delegate { shown.Dispose(); };
            return window;
        }
    }
}
