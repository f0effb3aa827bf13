// Stand-in for the host's warn/info dialog (namespace JaldaNex.CommonDialogs.WarnInfoDialog): a message with a
// "do not show again" setting named by an entry of the setting file.
using System.Windows.Forms;

namespace JaldaNex.CommonDialogs.WarnInfoDialog
{
    public class WarnInfoDialog : Form
    {
        public enum DlgStyles
        {
            Info,
            Warning
        }

        public WarnInfoDialog(IApplication application, DlgStyles style, string iniEntry, string text)
        {
            Text = iniEntry;
            Label label = new Label();
            label.Text = text;
            label.Dock = DockStyle.Fill;
            Controls.Add(label);
        }
    }
}
