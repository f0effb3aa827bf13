// Host stand-in for part 040: opens the trace window (TraceViewController) with the native trace window stand-in
// (Trace040), which shows the events of a small recorded bus trace.
using System;
using System.Windows.Forms;
using HostStart.Trace040;
using JaldaNex.Trace;

namespace HostStart
{
    /// <summary>
    /// `040` opens the trace window on a few recorded events.
    /// </summary>
    public class Part040 : HostPart
    {
        public override string Number { get { return "040"; } }

        public override string Title { get { return "Trace window"; } }

        public override int Start(string[] args)
        {
            var form = new Form { Text = "Trace", Width = 1100, Height = 700 };
            NativeTraceControl040 host = Open(null, form);
            form.FormClosing += (s, e) => Console.WriteLine("Window state: " + host.Controller.GetSerializationData().ActiveExplorerView);
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Creates the trace window (with the window state the host stored, or null) in the form and fills its list.
        /// </summary>
        public static NativeTraceControl040 Open(GUIConfiguration configuration, Form form)
        {
            var controller = new TraceViewController(configuration);
            var host = new NativeTraceControl040();
            host.Attach(controller);
            controller.View.Dock = DockStyle.Fill;
            form.Controls.Add(controller.View);
            host.EventList.SetRows(new[]
            {
                new[] { "0.010000", "EngineData", "CAN 1  Id 0x64  8 bytes  01 02 03 04 05 06 07 08" },
                new[] { "0.020000", "GearBoxInfo", "CAN 1  Id 0x3FC  1 byte  02" },
                new[] { "0.030000", "ErrorFrame", "CAN 1" },
                new[] { "0.040000", "EngineData", "CAN 1  Id 0x64  8 bytes  01 02 03 04 05 06 07 09" },
                new[] { "0.050000", "Message", "LIN 1  Id 0x12  2 bytes  AA 55" },
                new[] { "0.060000", "GearBoxInfo", "CAN 1  Id 0x3FC  1 byte  03" },
            });
            controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eAnalyseBufferTimestamp));
            return host;
        }
    }
}
