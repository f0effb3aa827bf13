/*
 * A dialog that mirrors the view model's list of selectable source entries as check boxes and
 * passes the user's choices back. Assigning DataContext fills the list and wires every event.
 * Checking a single item writes that item's Selected flag. The all box runs the selection command
 * and then copies the flags back into the list. OK and Cancel run the commit and discard commands.
 * Closing follows the view model: once it reports HasExited the form closes, and a close started
 * any other way first runs the discard command.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    /// Lets the user pick which of the sources found in a folder are added: one check box a line,
    /// a check box for all lines, OK and Cancel.
    /// </summary>
    internal class AddSelectionDialogView : Form
    {
        public AddSelectionDialogView()
        {
            Text = Texts.ComponentTitle;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new System.Drawing.Size(420, 300);

            mCheckedListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Name = "mCheckedListBox" };
            mCheckBoxAll = new CheckBox { Dock = DockStyle.Top, Text = "All", Name = "mCheckBoxAll" };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            mButtonCancel = new Button { Text = "Cancel", Name = "mButtonCancel" };
            mButtonOk = new Button { Text = "OK", Name = "mButtonOk" };
            // Right-to-left flow puts Cancel, added first, at the right edge, with OK to its left.
            buttons.Controls.Add(mButtonCancel);
            buttons.Controls.Add(mButtonOk);
            // The filling list is added first so that it is docked last. It then takes only the
            // space left between the top check box and the bottom button row.
            Controls.Add(mCheckedListBox);
            Controls.Add(mCheckBoxAll);
            Controls.Add(buttons);
            // Enter triggers OK and Escape triggers Cancel.
            AcceptButton = mButtonOk;
            CancelButton = mButtonCancel;
        }

        /// <summary>
        /// The view model of the dialog; set it before the dialog is shown.
        /// </summary>
        public IAddSelectionViewModel DataContext
        {
            get { return mDataContext; }
            set
            {
                // Each assignment calls Bind, which attaches every handler again, so assign this
                // once. A null value makes Bind throw.
                mDataContext = value;
                Bind();
            }
        }

        private void Bind()
        {
            mCheckedListBox.Items.Clear();
            // The list box index and the view model index must stay equal, because the handlers
            // below translate between them by position.
            foreach (ISelectableItemViewModel<IEnumerable<IOfflineSource>> item in mDataContext.OfflineSourcesToImport)
            {
                mCheckedListBox.Items.Add(item.ItemText, item.Selected);
            }

            // ItemCheck fires before the box changes, so the new state comes from e.NewValue.
            mCheckedListBox.ItemCheck += (sender, e) =>
            {
                var item = (ISelectableItemViewModel<IEnumerable<IOfflineSource>>)mDataContext.OfflineSourcesToImport[e.Index];
                item.Selected = e.NewValue == CheckState.Checked;
            };
            mCheckBoxAll.Checked = mDataContext.AllSourcesSelected;
            // By the time Click fires the check box has already toggled, so Checked holds the
            // state the user asked for.
            mCheckBoxAll.Click += (sender, e) =>
            {
                if (mDataContext.SetSourcesSelectionCommand.CanExecute(mCheckBoxAll.Checked))
                {
                    mDataContext.SetSourcesSelectionCommand.Execute(mCheckBoxAll.Checked);
                }

                // The list is resynchronised from the items whether or not the command ran.
                // SetItemChecked raises ItemCheck, which writes the same flag back to the item.
                for (int index = 0; index < mDataContext.OfflineSourcesToImport.Count; index++)
                {
                    var item = (ISelectableItemViewModel<IEnumerable<IOfflineSource>>)mDataContext.OfflineSourcesToImport[index];
                    mCheckedListBox.SetItemChecked(index, item.Selected);
                }
            };

            DataBinding.BindClickToCommand(mButtonOk, () => mDataContext.CloseAndCommitCommand);
            DataBinding.BindClickToCommand(mButtonCancel, () => mDataContext.CloseAndDiscardCommand);
            var notifying = mDataContext as INotifyPropertyChanged;
            if (notifying != null)
            {
                notifying.PropertyChanged += (sender, e) =>
                {
                    // Any property change triggers this check. Once HasExited is set the form
                    // closes, and the Visible check skips a form that is not shown.
                    if (mDataContext.HasExited && Visible)
                    {
                        Close();
                    }
                };
            }

            FormClosing += (sender, e) =>
            {
                // OK and Cancel have already set HasExited by this point. So only a close by other
                // means, such as the title bar, runs the discard command here.
                if (!mDataContext.HasExited && mDataContext.CloseAndDiscardCommand.CanExecute(null))
                {
                    mDataContext.CloseAndDiscardCommand.Execute(null);
                }
            };
        }

        private readonly CheckedListBox mCheckedListBox;
        private readonly CheckBox mCheckBoxAll;
        private readonly Button mButtonOk;
        private readonly Button mButtonCancel;
        private IAddSelectionViewModel mDataContext;
    }
}
