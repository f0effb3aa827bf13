/*
 * A fixed-size modal dialog that lists module names and returns the selected one. OK, a
 * double-click or Enter accepts the choice, and Cancel or Esc rejects it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.XCPConfigurator.Views.MainView
{
    /// <summary>
    /// Lets the user pick one of the modules of an INI file whose settings are imported.
    /// </summary>
    internal class VCANapeModuleChoiceDialog : Form
    {
        private ListBox mListModules;
        private Button mBtnOk;
        private Button mBtnCancel;

        public VCANapeModuleChoiceDialog(List<string> modules)
        {
            Text = "Module";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 220);
            MinimizeBox = false;
            MaximizeBox = false;

            mListModules = new ListBox { Location = new Point(12, 12), Size = new Size(276, 160) };
            mListModules.Items.AddRange(modules.ToArray());
            // Preselecting the first entry lets OK return a module without a click. With an empty
            // list nothing is selected and Module is null.
            if (modules.Count > 0)
            {
                mListModules.SelectedIndex = 0;
            }
            // Setting DialogResult closes the modal dialog, just as the OK button would.
            mListModules.DoubleClick += (sender, e) => { DialogResult = DialogResult.OK; };

            mBtnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 184), Size = new Size(75, 23) };
            mBtnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 184), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { mListModules, mBtnOk, mBtnCancel });
            AcceptButton = mBtnOk;
            CancelButton = mBtnCancel;
        }

        /// <summary>
        /// The chosen module.
        /// </summary>
        public string Module
        {
            get { return mListModules.SelectedItem as string; }
        }
    }
}
