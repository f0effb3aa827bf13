using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Properties;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// Dialog that asks for the address of a new MAC; OK takes only a well-formed address that no
    /// MAC of the binding has yet.
    /// </summary>
    internal class AddMACDialog : Form
    {
        private readonly SOMEIPBindingWrapper mSomeIPBindingWrapper;
        private readonly TextBox mTextBoxAddress;
        private string mAddress = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="someIPBindingWrapper">Binding the MAC is added to.</param>
        public AddMACDialog(SOMEIPBindingWrapper someIPBindingWrapper)
        {
            mSomeIPBindingWrapper = someIPBindingWrapper;

            Text = "MAC Address";
            ClientSize = new Size(300, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var label = new Label { Text = "MAC Address:", Location = new Point(10, 14), AutoSize = true };
            mTextBoxAddress = new TextBox { Name = "mTextBoxAddress", Location = new Point(110, 10), Width = 180 };
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 55) };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 55) };
            buttonOk.Click += mBtnOk_Click;
            Controls.AddRange(new Control[] { label, mTextBoxAddress, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Gets and sets the address (empty until OK accepted one).
        /// </summary>
        public string Address
        {
            get { return mAddress; }
            set { mTextBoxAddress.Text = value; }
        }

        /// <summary>
        /// Takes the typed address, or keeps the dialog open with a message.
        /// </summary>
        internal void mBtnOk_Click(object sender, EventArgs e)
        {
            string address = mTextBoxAddress.Text.Trim();
            if (!SomeIPUtilities.ValidateMAC(address))
            {
                MessageBox.Show(this, Resources.StrWarningDefaultMACCreationError, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.None;
                return;
            }
            if (mSomeIPBindingWrapper.MACList.OfType<VMAC>().Any(mac => string.Equals(mac.Address, address, StringComparison.OrdinalIgnoreCase)))
            {
                MessageBox.Show(this, Resources.StrWarningDuplicateMAC, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.None;
                return;
            }
            mAddress = address;
        }
    }
}
