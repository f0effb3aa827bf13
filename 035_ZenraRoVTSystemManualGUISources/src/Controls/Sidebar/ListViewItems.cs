/*
 * Wraps each sidebar row value in an item object that owns one embedded WinForms control and
 * reports user edits through a single ControlAction event. The abstract base holds the row name,
 * the ListViewItem the row is shown on and a read-only flag. Each subclass overrides SetReadOnly
 * to grey the row and enable or disable its own control. Check box, combo box, link label and text
 * box items raise ControlAction with themselves as sender when their control changes, is clicked
 * or is validated; label items only display values. An array item groups child items behind a
 * label, forwards their actions with the child as sender, and passes read-only state and bulk
 * values down to them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    public abstract class MGUIListViewItem
    {
        #region Public events

        /// <summary>
        /// Raised by subclasses through OnAction. The sender is the item the change came from,
        /// which for an array's children is the child rather than the array.
        /// </summary>
        public event EventHandler ControlAction;

        #endregion Public events


        #region Public properties

        /// <summary>
        /// The control embedded in the row's value column. Each subclass returns the instance it
        /// created in its constructor, so every call gives the same object.
        /// </summary>
        public abstract Control Control { get; }

        /// <summary>
        /// Set by the controller after the row is added. Setting it does not reapply the read-only
        /// colour, so ReadOnly must be set after Lvi for the grey text to show.
        /// </summary>
        public ListViewItem Lvi
        {
            get
            {
                return mLvi;
            }
            set
            {
                mLvi = value;
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return mReadOnly;
            }
            set
            {
                mReadOnly = value;
                // Storing the flag first and then calling the virtual SetReadOnly lets each
                // subclass handle its own control; the array subclass also pushes the value to
                // every child.
                SetReadOnly(value);
            }
        }

        #endregion Public properties
        
        protected MGUIListViewItem(string name)
        {
            mName = name;
        }
        
        /// <summary>
        /// Raises ControlAction only when a handler is subscribed; with none, the action is
        /// dropped.
        /// </summary>
        protected void OnAction(object sender, EventArgs e)
        {
            if (ControlAction != null)
            {
                ControlAction(sender, e);
            }
        }


        #region Public methods

        /// <summary>
        /// Does nothing by default. Only the text box item overrides it, passing the controller on
        /// to its control.
        /// </summary>
        public virtual void SetListViewController(MGUIListViewController lvc)
        {
        }

        #endregion Public methods


        #region Private methods

        /// <summary>
        /// Greys the row text when read-only and restores the normal window text colour otherwise.
        /// While no ListViewItem is attached, only the flag is stored.
        /// </summary>
        protected virtual void SetReadOnly(bool readOnly)
        {
            if (mLvi != null)
            {
                mLvi.ForeColor = readOnly ? SystemColors.GrayText : SystemColors.WindowText;
            }
        }

        #endregion Private methods


        #region Privates

        private readonly string mName;

        private ListViewItem mLvi;
        private bool mReadOnly;

        #endregion Privates
    }

    public class MGUIListViewItemArray : MGUIListViewItem
    {
        #region Public properties

        /// <summary>
        /// Rows the controller inserted for the children while expanded. The controller fills it on
        /// expand and empties it on collapse.
        /// </summary>
        public List<ListViewItem> ConnectedItems
        {
            get
            {
                return mConnectedItems;
            }
        }

        public override Control Control
        {
            get
            {
                return mLabel;
            }
        }

        /// <summary>
        /// Toggled by the controller's expand and collapse, and read on a click to choose which of
        /// the two to perform.
        /// </summary>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// Read-only wrapper over the child list, so callers can walk the children but cannot add
        /// or remove any.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<MGUIListViewItem> Items
        {
            get
            {
                return mItems.AsReadOnly();
            }
        }

        #endregion Public properties


        public MGUIListViewItemArray(string name, List<MGUIListViewItem> items) : base(name)
        {
            // The label gets an empty unit and zero decimals, and shows a fixed resource string
            // instead of a value.
            mLabel = new MGUILabel("", 0) { Text = FixStrings.DefaultLabelText };
            mConnectedItems = new List<ListViewItem>();
            // The list reference is stored as given, so later changes to the caller's list show up
            // here too.
            mItems = items;

            foreach (MGUIListViewItem item in items)
            {
                // Each child's action is routed through mItems_Action, so subscribers of the array
                // hear about edits to its children.
                item.ControlAction += mItems_Action;
            }
        }


        #region Public methods

        public bool HasOnlyLabelChildren()
        {
            // True when every child is a label, and also for an empty child list, because All
            // returns true when there are no elements. The controller uses this to make such
            // arrays read-only.
            return mItems.All(item => item is MGUIListViewItemLabel);
        }

        #endregion Public methods


        #region Protected methods

        protected override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);

            foreach (var mGUIListViewItem in mItems)
            {
                // Setting each child's ReadOnly property runs that child's own SetReadOnly, so
                // nested arrays pass the flag further down.
                mGUIListViewItem.ReadOnly = readOnly;
            }
        }

        #endregion Protected methods

        /// <summary>
        /// Writes values to children by position and stops when either the values or the children
        /// run out. Children that are neither labels nor text boxes are skipped. Example: values
        /// {2.5, 7} with children [label, check box, text box] sets the label to 2.5, skips the
        /// check box and leaves the text box unchanged.
        /// </summary>
        public void SetValues(double[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (i >= mItems.Count)
                {
                    return;
                }

                if (mItems[i] is MGUIListViewItemLabel)
                {
                    (mItems[i].Control as MGUILabel).Value = values[i];
                }
                else if (mItems[i] is MGUIListViewItemTextBox)
                {
                    (mItems[i].Control as MGUITextBox).Value = values[i];
                }
            }
        }

        /// <summary>
        /// Follows the same positional rule as the double overload.
        /// </summary>
        public void SetValues(bool[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (i >= mItems.Count)
                {
                    return;
                }

                // true is written as 1 and false as 0.
                double val = 0;
                if (values[i])
                {
                    val = 1;
                }
                if (mItems[i] is MGUIListViewItemLabel)
                {
                    (mItems[i].Control as MGUILabel).Value = val;
                }
                else if (mItems[i] is MGUIListViewItemTextBox)
                {
                    (mItems[i].Control as MGUITextBox).Value = val;
                }
            }
        }

        private void mItems_Action(object sender, EventArgs e)
        {
            // Keeps the child item as sender but passes a fresh EventArgs.
            OnAction(sender, new EventArgs());
        }


        #region Privates

        private readonly List<ListViewItem> mConnectedItems;
        private readonly List<MGUIListViewItem> mItems;
        private readonly MGUILabel mLabel;

        #endregion Privates
    }

    public class MGUIListViewItemCheckBox : MGUIListViewItem
    {
        #region Public properties

        public override Control Control
        {
            get
            {
                return mCheckBox;
            }
        }

        #endregion Public properties


        public MGUIListViewItemCheckBox(string name) : base(name)
        {
            mCheckBox = new MGUICheckBox();
            // Any change of the checked state, whether by the user or by code, raises the action
            // with this item as sender.
            mCheckBox.CheckedChanged += mCheckBox_CheckedChanged;
        }

        #region Protected methods

        protected override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            mCheckBox.Enabled = !readOnly;
        }

        #endregion Protected methods


        #region Privates

        private readonly MGUICheckBox mCheckBox;

        private void mCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnAction(this, new EventArgs());
        }

        #endregion Privates
    }

    public class MGUIListViewItemComboBox : MGUIListViewItem
    {
        #region Public properties

        public override Control Control
        {
            get
            {
                return mComboBox;
            }
        }

        #endregion Public properties


        public MGUIListViewItemComboBox(string name, IList<Tuple<string, int>> comboBoxItems) : base(name)
        {
            mComboBox = new MGUIComboBox(comboBoxItems);
            // A change of selection, by the user or by code, raises the action with this item as
            // sender.
            mComboBox.SelectedIndexChanged += mComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Numbers the strings by position, so {"a", "b", "c"} becomes (a, 0), (b, 1), (c, 2).
        /// </summary>
        public MGUIListViewItemComboBox(string name, IEnumerable<string> comboBoxItems) : base(name)
        {
            List<Tuple<string, int>> cbItems = new List<Tuple<string, int>>();
            int i = 0;
            foreach (string s in comboBoxItems)
            {
                cbItems.Add(new Tuple<string, int>(s, i));
                i++;
            }
            mComboBox = new MGUIComboBox(cbItems);
            mComboBox.SelectedIndexChanged += mComboBox_SelectedIndexChanged;
        }


        #region Protected methods

        protected override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            mComboBox.Enabled = !readOnly;
        }

        #endregion Protected methods


        #region Pravates

        private readonly MGUIComboBox mComboBox;

        private void mComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnAction(this, new EventArgs());
        }

        #endregion Pravates
    }

    public class MGUIListViewItemLabel : MGUIListViewItem
    {
        #region Public properties

        public override Control Control
        {
            get
            {
                return mLabel;
            }
        }

        #endregion Public properties


        /// <summary>
        /// The unit and decimal count go straight to the label control; numDecimals defaults to 3.
        /// </summary>
        public MGUIListViewItemLabel(string name, string unit, int numDecimals = 3) : base(name)
        {
            mLabel = new MGUILabel(unit, numDecimals);
        }
        

        #region Protected methods

        protected override void SetReadOnly(bool readOnly)
        {
            // Ignores the argument and always passes true, so a label row stays grey even when
            // ReadOnly is set to false.
            base.SetReadOnly(true);
        }

        #endregion Protected methods


        #region Privates

        private readonly MGUILabel mLabel;

        #endregion Privates
    }

    public class MGUIListViewItemLinkLabel : MGUIListViewItem
    {
        #region Public properties

        public override Control Control
        {
            get
            {
                return mLink;
            }
        }

        /// <summary>
        /// 0 after a plain click or the set-file menu entry, 1 after the clear entry. ControlAction
        /// handlers read it to tell the two apart.
        /// </summary>
        public int SelectedContextAction { get; set; }

        #endregion Public properties


        public MGUIListViewItemLinkLabel(string name, string text, bool hasClearContextMenu = false) : base(name)
        {
            mLink = new MGUILinkLabel(text);
            // When true, a right-click opens the set/clear menu instead of acting at once.
            mHasContextMenu = hasClearContextMenu;
            mLink.LinkClicked += mLink_LinkClicked;
        }
        

        #region Private methods

        private void ClearFileContextMenu_Click(object sender, EventArgs e)
        {
            SelectedContextAction = 1;
            OnAction(this, new EventArgs());
        }

        private void SetFileContextMenu_Click(object sender, EventArgs e)
        {
            SelectedContextAction = 0;
            OnAction(this, new EventArgs());
        }

        #endregion Private methods


        #region Protected methods

        protected override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            mLink.Enabled = !readOnly;
        }

        #endregion Protected methods


        #region Privates

        private readonly bool mHasContextMenu;
        private readonly MGUILinkLabel mLink;
        private ContextMenuStrip mContextMenu;

        private void mLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A right-click with the menu enabled builds a new two-entry menu at the cursor and
            // raises no action itself; the action follows only when an entry is clicked.
            if (e.Button == MouseButtons.Right && mHasContextMenu)
            {
                mContextMenu = new ContextMenuStrip();
                mContextMenu.Items.Add(SidebarStrings.SetFileName);
                mContextMenu.Items.Add(SidebarStrings.ClearFilename, Properties.Resources.IconClearCodeWindow);

                // Handlers are wired by index, matching the order in which the two entries were
                // added.
                mContextMenu.Items[0].Click += SetFileContextMenu_Click;
                mContextMenu.Items[1].Click += ClearFileContextMenu_Click;

                mContextMenu.Show(Cursor.Position);
            }
            else
            {
                // Any other click counts as the set-file choice.
                SelectedContextAction = 0;
                OnAction(this, new EventArgs());
            }
        }

        #endregion Privates
    }

    public class MGUIListViewItemTextBox : MGUIListViewItem
    {
        #region Public properties

        public override Control Control
        {
            get
            {
                return mTextBox;
            }
        }

        #endregion Public properties


        public MGUIListViewItemTextBox(string name, string unit, bool integerType = false) : base(name)
        {
            mTextBox = new MGUITextBox(unit, integerType);
            // Validated fires after the text box passes validation as focus leaves it, so edits
            // are reported once committed rather than on each keystroke.
            mTextBox.Validated += mTextBox_Validated;
        }
        
        #region Public methods

        public override void SetListViewController(MGUIListViewController lvc)
        {
            mTextBox.SetListViewController(lvc);
        }

        #endregion Public methods


        #region Protected methods

        protected override void SetReadOnly(bool readOnly)
        {
            base.SetReadOnly(readOnly);
            mTextBox.Enabled = !readOnly;
            // The back colour is forced to white in both states, after the enabled state is
            // applied.
            mTextBox.BackColor = Color.White;
        }

        #endregion Protected methods


        #region Privates

        private readonly MGUITextBox mTextBox;

        private void mTextBox_Validated(object sender, EventArgs e)
        {
            OnAction(this, new EventArgs());
        }

        #endregion Privates
    }
}
