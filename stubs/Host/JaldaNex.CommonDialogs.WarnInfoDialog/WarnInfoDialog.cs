// Stand-in for the host's common warning dialog (namespace JaldaNex.CommonDialogs.WarnInfoDialog): a text, OK/Cancel and
// a "do not show again" check box.
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.CommonDialogs.WarnInfoDialog
{
    public class WarnInfoDialog : Form
    {
        public enum DlgStyles
        {
            DoNotShowAgain,
            OkOnly,
            Info,
            Warning
        }

        private readonly CheckBox mCheckBox = new CheckBox();

        public WarnInfoDialog(DlgStyles dlgStyle, string iniKey, string checkBoxText, string dialogText, string caption)
        {
            IniKey = iniKey;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 150);
            MinimizeBox = false;
            MaximizeBox = false;
            Label label = new Label { Text = dialogText, Location = new Point(12, 12), Size = new Size(396, 70) };
            mCheckBox.Text = checkBoxText;
            mCheckBox.Location = new Point(12, 88);
            mCheckBox.Size = new Size(396, 20);
            mCheckBox.Visible = dlgStyle == DlgStyles.DoNotShowAgain;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 116) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 116) };
            Controls.AddRange(new Control[] { label, mCheckBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// A message with no check box; the setting file entry names the dialog.
        /// </summary>
        public WarnInfoDialog(IApplication application, DlgStyles style, string iniEntry, string text)
            : this(style, iniEntry, string.Empty, text, iniEntry)
        {
        }

        /// <summary>
        /// The settings key the check box stands for.
        /// </summary>
        public string IniKey { get; private set; }

        public bool IsCheckBoxChecked
        {
            get { return mCheckBox.Checked; }
            set { mCheckBox.Checked = value; }
        }
    }
}
