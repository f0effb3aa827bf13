using System;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    /// Asks which custom module goes into a rack slot: one of the two fixed types (index 0 and 1)
    /// or a module of a name the user types (index 2).
    /// </summary>
    public class AddCustomModuleDialog : Form
    {
        private readonly RadioButton[] mOptions;
        private readonly TextBox mTbxName;

        /// <param name="moduleName">Name of the module edited; null for a new module.</param>
        public AddCustomModuleDialog(string moduleName)
        {
            Text = GeneralStrings.CustomModuleTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 150);

            mOptions = new[]
            {
                new RadioButton { Text = FixStrings.VT6000Name, Location = new Point(12, 12), AutoSize = true },
                new RadioButton { Text = FixStrings.VTC8920Name, Location = new Point(12, 36), AutoSize = true },
                new RadioButton { Text = GeneralStrings.CustomModuleTitle, Location = new Point(12, 60), AutoSize = true }
            };
            mTbxName = new TextBox { Location = new Point(32, 84), Width = 250 };
            Controls.AddRange(mOptions);
            Controls.Add(mTbxName);

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(126, 115) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(210, 115) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            if (moduleName == FixStrings.VT6000Name)
            {
                mOptions[0].Checked = true;
            }
            else if (moduleName == FixStrings.VTC8920Name)
            {
                mOptions[1].Checked = true;
            }
            else
            {
                mOptions[2].Checked = true;
                mTbxName.Text = moduleName ?? string.Empty;
            }
            mOptions[2].CheckedChanged += (s, e) => mTbxName.Enabled = mOptions[2].Checked;
            mTbxName.Enabled = mOptions[2].Checked;
        }

        /// <summary>
        /// The name typed for a module of index 2.
        /// </summary>
        public string ModuleName
        {
            get { return mTbxName.Text; }
            set { mTbxName.Text = value; }
        }

        /// <summary>
        /// The option chosen: 0, 1 for the fixed types, 2 for a named module.
        /// </summary>
        public int SelectedIndex
        {
            get { return Array.FindIndex(mOptions, o => o.Checked); }
            set { mOptions[value].Checked = true; }
        }
    }
}
