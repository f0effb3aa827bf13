/*
 * A toolbar drop-down that offers grouping choices as four menu items, keeps exactly one of them
 * checked and raises OnGroupingChanged when the user picks a different one. The items are supplied
 * from outside through Init. Init must run before any other method, because every later step uses
 * the stored items. The three view-specific init methods choose which items the drop-down shows
 * and which one is checked, and Update changes the caption of the message item.
 */
namespace ZenraRo.NodeSignalPanel
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    class VGroupingToolStripDropDownButton : ToolStripDropDownButton
    {

        #region Public Types

        public delegate void OnGroupingChangedHandler(Grouping curSelection);

        /// <summary>
        /// Each value pairs with one of the four stored menu items; Mux is offered only by the
        /// signal and receiving-node views.
        /// </summary>
        public enum Grouping
        {
            None,
            Message,
            Node,
            Mux,
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised only when a click changes the checked item, carrying the grouping of the newly
        /// checked item.
        /// </summary>
        public event OnGroupingChangedHandler OnGroupingChanged;

        #endregion

        #region Private Fields

        /// <summary>
        /// Assigned only by Init and null until then.
        /// </summary>
        private ToolStripMenuItem mButtonNone;
        private ToolStripMenuItem mButtonMessage;
        private ToolStripMenuItem mButtonRxNode;
        private ToolStripMenuItem mButtonMux;

        #endregion

        #region Constructors

        public VGroupingToolStripDropDownButton()
        {
            AutoToolTip = false;
            DisplayStyle = ToolStripItemDisplayStyle.Text;
            Text = GlobalResources.STR_DROPDOWN;
            // The handler is wired once here and covers whatever items the init methods later
            // place in the drop-down.
            DropDownItemClicked += new ToolStripItemClickedEventHandler(Control_DropDownItemClicked);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Takes over the four items and derives the current grouping from their Checked states.
        /// The checks run in the order None, Message, Node, Mux, and each later one overwrites the
        /// earlier result, so the last checked item wins. For example, with Message and Mux both
        /// checked, Mux is chosen, and with none checked the result is None. The private Init then
        /// leaves only that one checked.
        /// </summary>
        public void Init(
            ToolStripMenuItem none,
            ToolStripMenuItem message,
            ToolStripMenuItem node,
            ToolStripMenuItem mux)
        {
            mButtonNone = none;
            mButtonMessage = message;
            mButtonRxNode = node;
            mButtonMux = mux;

            Grouping cur = Grouping.None;
            if (mButtonNone.Checked)
            {
                cur = Grouping.None;
            }
            if (mButtonMessage.Checked)
            {
                cur = Grouping.Message;
            }
            if (mButtonRxNode.Checked)
            {
                cur = Grouping.Node;
            }
            if (mButtonMux.Checked)
            {
                cur = Grouping.Mux;
            }
            Init(cur);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clears all four checks first so at most one is set afterwards; a value outside the enum
        /// matches no case and leaves every item unchecked.
        /// </summary>
        void Init(Grouping grouping)
        {
            mButtonNone.Checked = false;
            mButtonMessage.Checked = false;
            mButtonRxNode.Checked = false;
            mButtonMux.Checked = false;

            switch (grouping)
            {
                case Grouping.None:
                    mButtonNone.Checked = true;
                    break;
                case Grouping.Message:
                    mButtonMessage.Checked = true;
                    break;
                case Grouping.Node:
                    mButtonRxNode.Checked = true;
                    break;
                case Grouping.Mux:
                    mButtonMux.Checked = true;
                    break;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clearing before adding lets a view switch drop items that were shown before. The signal
        /// view offers all four groupings.
        /// </summary>
        public void InitSignalViewButtons(Grouping grouping)
        {
            DropDownItems.Clear();
            DropDownItems.AddRange(new ToolStripItem[] { mButtonNone, mButtonMessage, mButtonRxNode, mButtonMux });
            Init(grouping);
        }

        /// <summary>
        /// The message view offers only None and Node.
        /// </summary>
        public void InitMessageViewButtons(Grouping grouping)
        {
            DropDownItems.Clear();
            DropDownItems.AddRange(new ToolStripItem[] { mButtonNone, mButtonRxNode });
            Init(grouping);
        }

        /// <summary>
        /// The receiving-node view offers None, Message and Mux, but not Node.
        /// </summary>
        public void InitRxNodeViewButtons(Grouping grouping)
        {
            DropDownItems.Clear();
            DropDownItems.AddRange(new ToolStripItem[] { mButtonNone, mButtonMessage, mButtonMux });
            Init(grouping);
        }

        #endregion

        #region Events

        /// <summary>
        /// Clicking the item that is already checked, or an entry that is not a menu item, changes
        /// nothing and raises no event.
        /// </summary>
        void Control_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            if (item == null || item.Checked)
            {
                return;
            }

            // Walks only the items currently in the drop-down, checking the clicked one and
            // unchecking the rest. The event fires once, for the clicked item. An item matching
            // none of the four stored ones reports None.
            foreach (ToolStripItem eachItem in DropDownItems)
            {
                ToolStripMenuItem eachMenuItem = eachItem as ToolStripMenuItem;
                if (eachMenuItem != null)
                {
                    Grouping grouping = Grouping.None;
                    eachMenuItem.Checked = (eachMenuItem == item);
                    if (eachMenuItem.Checked)
                    {
                        if (ReferenceEquals(eachMenuItem, mButtonNone))
                        {
                            grouping = Grouping.None;
                        }
                        else if (ReferenceEquals(eachMenuItem, mButtonMessage))
                        {
                            grouping = Grouping.Message;
                        }
                        else if (ReferenceEquals(eachMenuItem, mButtonRxNode))
                        {
                            grouping = Grouping.Node;
                        }
                        else if (ReferenceEquals(eachMenuItem, mButtonMux))
                        {
                            grouping = Grouping.Mux;
                        }

                        if (OnGroupingChanged != null)
                        {
                            OnGroupingChanged(grouping);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches the message item's caption between the PDU and message texts; its grouping
        /// value stays Message either way.
        /// </summary>
        public void Update(bool isPduDatabase)
        {
            mButtonMessage.Text = isPduDatabase ? GlobalResources.STR_GROUPING_PDU : GlobalResources.STR_GROUPING_MESSAGE;
        }

        #endregion
    }

}
