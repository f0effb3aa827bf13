using System;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Filtering
{
    /// <summary>
    /// Filter box above the rack tree: every change of the text is reported as the new filter
    /// string; Escape cancels the filter.
    /// </summary>
    public class TreeFilter : UserControl
    {
        private readonly TextBox mTextBox;

        /// <summary>
        /// Raised with the filter text whenever it changes (empty: no filter).
        /// </summary>
        public event Action<string> OnFilterChanged;

        /// <summary>
        /// Raised when the user cancels filtering (Escape).
        /// </summary>
        public event Action OnCancel;

        public TreeFilter()
        {
            mTextBox = new TextBox { Dock = DockStyle.Fill };
            mTextBox.TextChanged += (s, e) => OnFilterChanged?.Invoke(mTextBox.Text);
            mTextBox.KeyDown += OnTextBoxKeyDown;
            Controls.Add(mTextBox);
            Height = mTextBox.PreferredHeight;
        }

        /// <summary>
        /// The current filter text.
        /// </summary>
        public string FilterText
        {
            get { return mTextBox.Text; }
        }

        /// <summary>
        /// Empties the filter (which reports an empty filter string).
        /// </summary>
        public void ClearFilter()
        {
            mTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Starts typing a filter with the given first character.
        /// </summary>
        public void StartEditing(char firstChar)
        {
            mTextBox.Focus();
            if (!char.IsControl(firstChar))
            {
                mTextBox.Text = firstChar.ToString();
                mTextBox.SelectionStart = mTextBox.Text.Length;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            mTextBox.Focus();
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                OnCancel?.Invoke();
            }
        }
    }
}
