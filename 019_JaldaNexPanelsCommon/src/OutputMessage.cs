using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A line for the host's output window: its kind, text and the control it is about.
    /// </summary>
    public class OutputMessage
    {
        public OutputMessage(PanelErrorWarning kind, string text, Control control)
        {
            Kind = kind;
            Text = text;
            Control = control;
        }

        public PanelErrorWarning Kind { get; private set; }

        public string Text { get; private set; }

        public Control Control { get; private set; }

        public override string ToString()
        {
            return Kind + ": " + Text;
        }
    }
}
