/*
 * Text box popup for renaming an AnalysisFilterGroup. Each time it becomes visible it loads the
 * group's current name. OnClosed writes the edited text back through RenameFilterGroup unless
 * Escape was pressed. FilterGroup must be set before OnClosed runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    internal partial class RenameControl : UserControl
    {
        private AnalysisFilterGroup mFilterGroup;

        bool mSaveChanges = true;

        internal RenameControl()
        {
            InitializeComponent();
            // Matches the control to the designer size of the text box.
            Size = mNameTextBox.Size;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                if (mFilterGroup != null)
                {
                    mNameTextBox.Text = mFilterGroup.GroupName;
                    // Resetting the flag here keeps an Escape from an earlier showing from
                    // discarding this edit.
                    mSaveChanges = true;
                }
            }
        }

        internal void OnClosed()
        {
            // Any text is passed on as typed, including an empty string.
            if (mSaveChanges)
            {
                mFilterGroup.RenameFilterGroup(mNameTextBox.Text);
            }
        }

        internal AnalysisFilterGroup FilterGroup
        {
            get
            {
                return mFilterGroup;
            }
            set
            {
                mFilterGroup = value;
            }
        }

        /// <summary>
        /// Return saves and Escape cancels, and both close the hosting PopupControl if the parent
        /// is one.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                mSaveChanges = true;
                ClosePopup();
            }
            else if (keyData == Keys.Escape)
            {
                mSaveChanges = false;
                ClosePopup();
            }
            return (base.ProcessDialogKey(keyData));
        }

        private void ClosePopup()
        {
            PopupControl popup = Parent as PopupControl;
            if (popup != null)
            {
                popup.Close();
            }
        }
    }
}
