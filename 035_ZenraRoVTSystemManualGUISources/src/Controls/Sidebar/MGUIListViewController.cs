/*
 * Drives the sidebar list view. It adds groups and rows for MGUIListViewItem objects, embeds each
 * item's control in column 1 of its row, and relays every item's ControlAction to its own
 * ControlAction unless an update is in progress. Clicking an array row expands or collapses it,
 * inserting child rows after it in its group or removing them again. Values are read and written
 * as strings through the embedded control at a row index. Validation errors are shown with an
 * ErrorProvider created on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Properties;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    public class MGUIListViewController
    {
        #region Public events

        public event EventHandler ControlAction;

        #endregion Public events


        #region Public properties

        /// <summary>
        /// Changed only by SetOnlineMode and SetOfflineMode; nothing in this class reads it.
        /// </summary>
        public bool IsOnline { get; private set; }

        #endregion Public properties


        #region Constructor

        public MGUIListViewController(MGUIListView listView)
        {
            mListView = listView;
            // Removing the handler before adding it keeps this instance subscribed once.
            mListView.MouseDown -= mListView_MouseDown;
            mListView.MouseDown += mListView_MouseDown;
        }

        #endregion Constructor


        #region Public methods

        public ListViewGroup AddGroup(string groupName)
        {
            ListViewGroup group = new ListViewGroup(groupName);
            mListView.Groups.Add(group);
            return group;
        }

        /// <summary>
        /// Order matters here. The row is added first so that Items.Count - 1 is its index for the
        /// embedded control, and Lvi is assigned before ReadOnly so the grey colour can be applied.
        /// </summary>
        public void AddItem(MGUIListViewItem item, ListViewGroup group)
        {
            bool itemIsArrayItem = item is MGUIListViewItemArray;

            // Create ListViewItem.
            ListViewItem lvi = new ListViewItem(item.Name, group);
            if (itemIsArrayItem)
            {
                // Image 0 marks a collapsed array and 1 an expanded one, matching CollapseArray
                // and ExpandArray.
                lvi.ImageIndex = 0;
            }
            lvi.Tag = item;
            mListView.Items.Add(lvi);

            // Initialize and keep reference the other way around.
            item.SetListViewController(this);
            item.Lvi = lvi;

            // Add embedded control.
            DockStyle dockStyle = DockStyle.Fill;
            // Text boxes dock to the right of the cell; every other control fills it.
            if (item.Control is MGUITextBox)
            {
                dockStyle = DockStyle.Right;
            }
            mListView.AddEmbeddedControl(item.Control, 1, mListView.Items.Count - 1, dockStyle);

            // Set special properties.
            if (itemIsArrayItem)
            {
                MGUIListViewItemArray ia = item as MGUIListViewItemArray;
                // An array is read-only exactly when all its children are labels, which includes
                // an array with no children.
                ia.ReadOnly = ia.HasOnlyLabelChildren();
                // Expanding straight away inserts the child rows right after this one.
                if (AppSettingsProvider.Instance.AutoexpandGroups)
                {
                    ExpandArray(lvi);
                }
            }

            if (item is MGUIListViewItemLabel)
            {
                (item as MGUIListViewItemLabel).ReadOnly = true;
            }

            // Register for action events.
            item.ControlAction += item_ControlAction;
        }

        /// <summary>
        /// Only sets a flag that stops item actions from being relayed; painting is not suspended.
        /// The flag is a single bool, so one EndUpdate ends any number of BeginUpdate calls.
        /// </summary>
        public void BeginUpdate()
        {
            mUpdating = true;
        }

        public void ClearErrors()
        {
            // The provider stays null until the first SetError.
            if (mErrorProvider != null)
            {
                mErrorProvider.Clear();
            }
        }

        public void ClearListView()
        {
            mListView.BeginUpdate();
            if (mErrorProvider != null)
            {
                mErrorProvider.Clear();
            }
            // Embedded controls are removed before the rows and groups they sit on, all between
            // the list view's BeginUpdate and EndUpdate.
            mListView.RemoveAllEmbeddedControls();
            mListView.Items.Clear();
            mListView.Groups.Clear();
            mListView.EndUpdate();
        }

        public void EndUpdate()
        {
            mUpdating = false;
        }

        public string GetItemValue(int itemIndex)
        {
            Control ctrl = mListView.GetEmbeddedControl(1, itemIndex);
            // The row's control is focused before it is read. Combo boxes report their selected
            // index as an invariant-culture number. Other controls report their Text, and only in
            // that case does focus go back to the list view.
            ctrl.Focus();
            if (ctrl is MGUIComboBox)
            {
                return (ctrl as MGUIComboBox).SelectedIndex.ToString(CultureInfo.InvariantCulture);
            }
            else if (ctrl is MGUICheckBox)
            {
                // bool.ToString gives "True"/"False"; SetItemValue takes "True" as well as "1", so
                // this string round-trips.
                return (ctrl as MGUICheckBox).Checked.ToString();
            }
            else
            {
                string value = ctrl.Text;
                mListView.Focus();
                return value;
            }
        }

        public void Refresh()
        {
            mListView.Refresh();
        }

        public void SetError(Control c, string error)
        {
            if (mErrorProvider == null)
            {
                mErrorProvider = new ErrorProvider()
                {
                    BlinkStyle = ErrorBlinkStyle.NeverBlink
                };
            }
            mErrorProvider.SetError(c, error);
            mErrorProvider.SetIconAlignment(c, ErrorIconAlignment.MiddleLeft);
            // The icon sits at the middle left, and the padding of -16 moves it 16 pixels toward
            // the control.
            mErrorProvider.SetIconPadding(c, -16);
        }

        public void SetFocusToListView()
        {
            mListView.Focus();
        }

        /// <summary>
        /// Focuses the control, writes the value, then focuses the list view. Moving focus off a
        /// text box this way lets it validate, which raises ControlAction through its Validated
        /// handler unless BeginUpdate is active.
        /// </summary>
        public void SetItemValue(int itemIndex, string value)
        {
            Control ctrl = mListView.GetEmbeddedControl(1, itemIndex);
            ctrl.Focus();
            if (ctrl is MGUIComboBox)
            {
                (ctrl as MGUIComboBox).SelectedIndex = int.Parse(value);
            }
            else if (ctrl is MGUICheckBox)
            {
                (ctrl as MGUICheckBox).Checked = value == "1" || value == bool.TrueString;
            }
            else if (ctrl is MGUILinkLabel)
            {
                MGUILinkLabel l = ctrl as MGUILinkLabel;
                // A link label ignores the value and performs a click instead.
                l.PerformClick();
            }
            else
            {
                ctrl.Text = value;
            }

            mListView.Focus();
        }

        public void SetOfflineMode()
        {
            IsOnline = false;
        }

        public void SetOnlineMode()
        {
            IsOnline = true;
        }

        #endregion Public methods


        #region Privates

        private readonly MGUIListView mListView;

        private ErrorProvider mErrorProvider;
        private bool mUpdating;

        /// <summary>
        /// Removes the children's embedded controls, then their rows, and empties ConnectedItems so
        /// the next expand starts fresh. Rows whose Tag is not an array are ignored.
        /// </summary>
        private void CollapseArray(ListViewItem item)
        {
            MGUIListViewItemArray ia = item.Tag as MGUIListViewItemArray;

            if (ia == null)
            {
                return;
            }

            mListView.BeginUpdate();

            ia.IsExpanded = false;
            item.ImageIndex = 0;

            foreach (var mGUIListViewItem in ia.Items)
            {
                mListView.RemoveEmbeddedControl(mGUIListViewItem.Control);
            }

            foreach (ListViewItem lvi in ia.ConnectedItems)
            {
                mListView.Items.Remove(lvi);
            }
            ia.ConnectedItems.Clear();

            mListView.EndUpdate();
        }

        /// <summary>
        /// Finds the array row's position in its group by matching text, where the first row with
        /// the same text wins, and inserts the child rows right after it; with no match they go to
        /// the top of the group. Example: group [A, Arr, B] gives insertIndex 2, and two children
        /// end up as [A, Arr, c1, c2, B].
        /// </summary>
        private void ExpandArray(ListViewItem item)
        {
            MGUIListViewItemArray ia = item.Tag as MGUIListViewItemArray;

            if (ia == null)
            {
                return;
            }

            mListView.BeginUpdate();

            ia.IsExpanded = true;
            item.ImageIndex = 1;

            int insertIndex = 0;

            int i;
            for (i = 0; i < item.Group.Items.Count; i++)
            {
                if (item.Group.Items[i].Text == item.Text)
                {
                    insertIndex = i + 1;
                    break;
                }
            }

            // Children are not subscribed to item_ControlAction here; their actions arrive through
            // the array item's own forwarding.
            foreach (var child in ia.Items)
            {
                ListViewItem lvi = new ListViewItem(child.Name, item.Group) {Tag = child};
                item.Group.Items.Insert(insertIndex, lvi);
                // The row is also appended to the list view's Items, so lvi.Index, used for the
                // embedded control, is at the end of that list.
                mListView.Items.Add(lvi);
                child.SetListViewController(this);
                child.Lvi = lvi;
                if (child is MGUIListViewItemLabel)
                {
                    (child as MGUIListViewItemLabel).ReadOnly = true;
                }

                DockStyle dockStyle = DockStyle.Fill;
                if (child.Control is MGUITextBox)
                {
                    dockStyle = DockStyle.Right;
                }
                mListView.AddEmbeddedControl(child.Control, 1, lvi.Index, dockStyle);
                // Advancing the index keeps the children in their original order after the array
                // row.
                insertIndex++;
                ia.ConnectedItems.Add(lvi);
            }

            RefreshGroups();

            mListView.EndUpdate();
        }

        private void item_ControlAction(object sender, EventArgs e)
        {
            // Actions are dropped while the BeginUpdate flag is set or when nothing is subscribed;
            // otherwise the original sender is passed on.
            if (ControlAction != null && !mUpdating)
            {
                ControlAction(sender, e);
            }
        }

        private void mListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (mListView.Items.Count <= 0)
            {
                return;
            }

            // When StartDragging returns true for this X position, the press is left to it and no
            // row is toggled.
            if (mListView.StartDragging(e.X))
            {
                return;
            }

            // Hit-testing at the first item's X plus one, with the click's Y, finds the row under
            // the click wherever across the row it landed.
            ListViewItem lvi = mListView.GetItemAt(mListView.Items[0].Position.X + 1, e.Y);

            if (lvi == null)
            {
                return;
            }

            if (lvi.Tag is MGUIListViewItemArray)
            {
                MGUIListViewItemArray ia = lvi.Tag as MGUIListViewItemArray;
                if (ia.IsExpanded)
                {
                    CollapseArray(lvi);
                }
                else
                {
                    ExpandArray(lvi);
                }
            }
        }

        /// <summary>
        /// Clears and re-adds every group in its existing order with painting switched off, so the
        /// list view rebuilds its group layout after rows were inserted.
        /// </summary>
        private void RefreshGroups()
        {
            mListView.AllowPainting = false;
            List<ListViewGroup> groupList = mListView.Groups.Cast<ListViewGroup>().ToList();
            mListView.Groups.Clear();

            foreach (var listViewGroup in groupList)
            {
                mListView.Groups.Add(listViewGroup);
            }
            mListView.AllowPainting = true;
        }

        #endregion Privates
    }
}
