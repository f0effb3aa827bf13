/*
 * Displays one key/value pair in a two-column row, with the key in a label and the value in a text
 * box. Assigning DataContext copies both strings into the controls, and nothing else updates them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    /// Shows one key and its value side by side.
    /// </summary>
    internal class KeyValueView : UserControl
    {
        public KeyValueView()
        {
            mLayout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            // The key column gets 40 percent of the width and the value column 60 percent.
            mLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            mLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            mKeyLabel = new Label { AutoSize = true, Name = "mKeyLabel", Anchor = AnchorStyles.Left | AnchorStyles.Top };
            // A read-only, borderless text box in the control colour looks like a label but still
            // lets the value be selected and copied.
            mValueTextBox = new TextBox { ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = SystemColors.Control, Dock = DockStyle.Fill, Name = "mValueTextBox" };
            mLayout.Controls.Add(mKeyLabel, 0, 0);
            mLayout.Controls.Add(mValueTextBox, 1, 0);
            Controls.Add(mLayout);
        }

        /// <summary>
        /// The key (Item1) and the value (Item2) shown.
        /// </summary>
        public Tuple<string, string> DataContext
        {
            get { return mDataContext; }
            set
            {
                mDataContext = value;
                // A null pair clears both controls.
                mKeyLabel.Text = value != null ? value.Item1 : string.Empty;
                mValueTextBox.Text = value != null ? value.Item2 : string.Empty;
            }
        }

        private readonly TableLayoutPanel mLayout;
        private readonly Label mKeyLabel;
        private readonly TextBox mValueTextBox;
        private Tuple<string, string> mDataContext;
    }
}
