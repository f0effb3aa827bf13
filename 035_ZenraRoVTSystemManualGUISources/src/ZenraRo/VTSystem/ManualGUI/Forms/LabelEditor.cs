using System;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    /// Small editor window that pops up over a connector label: Enter stores the text as the
    /// label's description, Escape or leaving the window discards it.
    /// </summary>
    public class LabelEditor : Form
    {
        private readonly TextBox mTextBox;
        private VTSLabel mLabel;

        /// <summary>
        /// Raised after a label got a new description.
        /// </summary>
        public event Action EventOnLabelChanged;

        public LabelEditor()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            mTextBox = new TextBox { Dock = DockStyle.Fill };
            Controls.Add(mTextBox);
            ClientSize = new Size(200, mTextBox.PreferredHeight);
            KeyDown += OnKeyDown;
            Deactivate += (s, e) => Hide();
        }

        /// <summary>
        /// Shows the editor at the given screen position with the label's text.
        /// </summary>
        public void Popup(Point position, VTSLabel label)
        {
            mLabel = label;
            mTextBox.Text = label.IsEmpty ? string.Empty : label.Description;
            Location = position;
            Show();
            Activate();
            mTextBox.SelectAll();
            mTextBox.Focus();
        }

        /// <summary>
        /// Stores the text typed as the label's description.
        /// </summary>
        public void Commit()
        {
            if (mLabel != null)
            {
                mLabel.Description = mTextBox.Text;
                mLabel = null;
                EventOnLabelChanged?.Invoke();
            }
            Hide();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                Commit();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                mLabel = null;
                Hide();
            }
        }
    }
}
