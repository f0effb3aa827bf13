/*
 * Hosts a set of page controllers behind one dialog and keeps exactly one of them open at a time.
 * Pages are registered in OnLoad through InitializeConfigurationPages, and then the start page is
 * opened. Every later switch goes through SelectButton, which lets the open page veto leaving and
 * runs the close and open callbacks in a fixed order. mCurrentPage and mSelectedButton always
 * change together, and the OK, Cancel and closing handlers read them to decide which page to ask
 * before the dialog ends. After the form has closed, every controller is disposed, so the dialog
 * owns what it was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Base of the configuration dialogs: a navigation area with one button per page, the page area, and OK,
    /// Cancel and Help. Subclasses add their pages in InitializeConfigurationPages; a click on a page's button
    /// closes the shown page and opens that one. OK closes the shown page, then saves every page; Cancel cancels
    /// every page.
    /// </summary>
    public class ConfigurationDialogBaseForm : DialogBaseForm
    {
        /// <summary>
        /// The registration order is the page index used by SetSelectedPage, SelectPage and the
        /// start index, which is why a list of pairs is kept rather than a dictionary. A button
        /// added twice stays reachable only through its first pair, since lookups take the first
        /// match.
        /// </summary>
        private readonly List<KeyValuePair<ButtonItem, IConfigurationPageController>> mPages = new List<KeyValuePair<ButtonItem, IConfigurationPageController>>();
        /// <summary>
        /// Zero unless the index constructor was used; OnLoad clamps it to the last page.
        /// </summary>
        private readonly uint mStartPageIndex;
        /// <summary>
        /// Null before the first page opens and after the form has closed; otherwise always the
        /// controller paired with mSelectedButton.
        /// </summary>
        private IConfigurationPageController mCurrentPage;
        private ButtonItem mSelectedButton;

        /// <summary>
        /// Protected so subclasses can fill the navigation area and reach the page area and the
        /// buttons; mButtonsPanel is docked to the top of mNavigationPanel, and mShowMoreButton
        /// starts hidden at the bottom of the area.
        /// </summary>
        protected Panel mNavigationArea;
        protected Panel mNavigationPanel;
        protected ConfigurationItemPanel mButtonsPanel;
        protected Button mShowMoreButton;
        protected Panel mConfigurationPagePanel;
        protected Button mOK;
        protected Button mCancel;
        protected Button mHelp;
        private Panel mButtonBar;

        public ConfigurationDialogBaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the page of the given index (in the order the pages are added) first.
        /// </summary>
        public ConfigurationDialogBaseForm(uint pageIndex)
            : this()
        {
            // Set after the chained constructor has built the controls; OnLoad reads it only if no
            // page was chosen during InitializeConfigurationPages.
            mStartPageIndex = pageIndex;
        }

        /// <summary>
        /// The button of the page shown; setting it shows that page.
        /// </summary>
        protected ButtonItem SelectedButton
        {
            get { return mSelectedButton; }
            // Goes through SelectButton, so an unregistered button or a veto from the open page
            // leaves the selection unchanged.
            set { SelectButton(value); }
        }

        /// <summary>
        /// The help ID of the page shown, 0 without a page.
        /// </summary>
        protected uint HelpID => mCurrentPage?.HelpID ?? 0;

        /// <summary>
        /// Adds the pages (AddConfigurationPage); called when the dialog loads.
        /// </summary>
        protected virtual void InitializeConfigurationPages()
        {
        }

        /// <summary>
        /// Shows the help of the page shown (HelpID); called by the Help button.
        /// </summary>
        protected virtual void ShowHelp()
        {
        }

        /// <summary>
        /// Adds a page: a click on the button shows the controller's view.
        /// </summary>
        protected void AddConfigurationPage(ButtonItem button, IConfigurationPageController controller)
        {
            // Null arguments are ignored without an exception, so that page simply does not
            // appear.
            if (button == null || controller == null)
            {
                return;
            }
            mPages.Add(new KeyValuePair<ButtonItem, IConfigurationPageController>(button, controller));
            // One shared handler serves every page and finds the page by the sender; OnFormClosed
            // detaches it again.
            button.Click += PageButton_Click;
        }

        /// <summary>
        /// Shows the page of the given index; an index out of range is ignored.
        /// </summary>
        protected void SetSelectedPage(int index)
        {
            // Example: with three pages, an index of 3 or -1 does nothing; this is what stops
            // SelectPage at either end.
            if (index >= 0 && index < mPages.Count)
            {
                SelectButton(mPages[index].Key);
            }
        }

        /// <summary>
        /// Shows the next (or previous) page; at the last (or first) page nothing changes.
        /// </summary>
        public void SelectPage(bool next)
        {
            // FindIndex gives -1 when nothing is selected, so without the check below, next would
            // open page 0. Example: with three pages and page 2 shown, next gives 3, which
            // SetSelectedPage ignores.
            int index = mPages.FindIndex(p => p.Key == mSelectedButton) + (next ? 1 : -1);
            if (mSelectedButton != null)
            {
                SetSelectedPage(index);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Because the virtual call happens here rather than in the constructor, the subclass
            // constructor has already run. The base OnLoad raises Load first, so Load handlers see
            // no pages yet.
            base.OnLoad(e);
            InitializeConfigurationPages();
            if (mSelectedButton == null && mPages.Count > 0)
            {
                // The Count check keeps Count - 1 from being -1, which the uint cast would turn
                // into a huge value. Example: five pages and a start index of 9 open page 4. A
                // subclass that already chose a page keeps its choice.
                SetSelectedPage((int)Math.Min(mStartPageIndex, (uint)(mPages.Count - 1)));
            }
            // Every navigation group anywhere in the control tree, however deeply nested, is given
            // this dialog.
            foreach (NavigationGroup group in GetNavigationGroups(this))
            {
                group.ConfigurationDialog = this;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // OK has already asked the page in mOK_Click, so only Cancel or another result asks it
            // here, and a refusal keeps the dialog open. A close that another handler already
            // cancelled is not put to the page.
            base.OnFormClosing(e);
            if (!e.Cancel && mCurrentPage != null && DialogResult != DialogResult.OK && !mCurrentPage.OnViewClosing(DialogResult))
            {
                e.Cancel = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The open page gets its closed callback before disposal, matching the sequence used
            // when switching pages. Clearing mCurrentPage keeps HelpID and later handlers away
            // from a disposed controller.
            mCurrentPage?.OnViewClosed();
            mCurrentPage = null;
            foreach (KeyValuePair<ButtonItem, IConfigurationPageController> page in mPages)
            {
                // Detaching first means a button that outlives the dialog no longer calls back
                // into it.
                page.Key.Click -= PageButton_Click;
                page.Value.Dispose();
            }
            mPages.Clear();
            base.OnFormClosed(e);
        }

        private void SelectButton(ButtonItem button)
        {
            // A null or unregistered button yields the default pair, whose Value is null, so
            // nothing happens. Clicking the button already shown is likewise a no-op, so its page
            // is not closed and reopened.
            IConfigurationPageController controller = mPages.FirstOrDefault(p => p.Key == button).Value;
            if (controller == null || button == mSelectedButton)
            {
                return;
            }
            if (mCurrentPage != null)
            {
                // DialogResult.None tells the page it is being switched away from rather than the
                // dialog closing; returning false keeps the page open and its button checked.
                if (!mCurrentPage.OnViewClosing(DialogResult.None))
                {
                    return;
                }
                // The old view leaves the panel before OnViewClosed runs, and its button is
                // unchecked only once the switch is certain.
                mConfigurationPagePanel.Controls.Remove(mCurrentPage.ConfigurationPageView);
                mCurrentPage.OnViewClosed();
                mSelectedButton.Checked = false;
            }
            // Both fields are set before any open callback, so a callback reading SelectedButton
            // or HelpID already sees the new page.
            mSelectedButton = button;
            mCurrentPage = controller;
            button.Checked = true;
            Control view = controller.ConfigurationPageView;
            // OnViewOpening runs before the view is docked and added, and OnViewOpened runs after
            // it is in the panel; a controller can rely on that order.
            controller.OnViewOpening();
            view.Dock = DockStyle.Fill;
            mConfigurationPagePanel.Controls.Add(view);
            controller.OnViewOpened();
        }

        private void PageButton_Click(object sender, EventArgs e)
        {
            // The as-cast yields null for any other sender, which SelectButton ignores.
            SelectButton(sender as ButtonItem);
        }

        private void mOK_Click(object sender, EventArgs e)
        {
            // The open page is told the result is OK and may refuse; then nothing is saved and the
            // dialog stays open.
            if (mCurrentPage != null && !mCurrentPage.OnViewClosing(DialogResult.OK))
            {
                return;
            }
            foreach (KeyValuePair<ButtonItem, IConfigurationPageController> page in mPages)
            {
                // The non-short-circuit |= makes every page save even after one has already
                // reported a change; here DirtyFlag can only go from false to true.
                DirtyFlag |= page.Value.SavePageData();
            }
            // Setting DialogResult closes a modal dialog; OnFormClosing then skips the page check
            // because the result is OK.
            DialogResult = DialogResult.OK;
        }

        private void mCancel_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<ButtonItem, IConfigurationPageController> page in mPages)
            {
                // Every page is cancelled, shown or not, before the close; the open page is then
                // asked again in OnFormClosing with the Cancel result.
                page.Value.CancelPageData();
            }
            DialogResult = DialogResult.Cancel;
        }

        private void mHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private static IEnumerable<NavigationGroup> GetNavigationGroups(Control parent)
        {
            // Depth first: a group is yielded before the groups inside it, and the search
            // continues below a group rather than stopping there.
            foreach (Control control in parent.Controls)
            {
                if (control is NavigationGroup group)
                {
                    yield return group;
                }
                foreach (NavigationGroup inner in GetNavigationGroups(control))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// The order of Controls.Add decides docking: the page panel, added first, is docked last
        /// and fills what the bottom button bar and the left navigation area leave. OK and Cancel
        /// are also the AcceptButton and CancelButton, so Enter and Escape run the same handlers.
        /// The three buttons are anchored top-right so they follow the bar's right edge.
        /// </summary>
        private void InitializeComponent()
        {
            mNavigationArea = new Panel();
            mNavigationPanel = new Panel();
            mButtonsPanel = new ConfigurationItemPanel();
            mShowMoreButton = new Button();
            mConfigurationPagePanel = new Panel();
            mButtonBar = new Panel();
            mOK = new Button();
            mCancel = new Button();
            mHelp = new Button();
            mNavigationArea.SuspendLayout();
            mNavigationPanel.SuspendLayout();
            mButtonBar.SuspendLayout();
            SuspendLayout();
            // 
            // mButtonsPanel
            // 
            mButtonsPanel.AutoSize = true;
            mButtonsPanel.BackColor = System.Drawing.SystemColors.Window;
            mButtonsPanel.Dock = DockStyle.Top;
            mButtonsPanel.LayoutOrientation = eOrientation.Vertical;
            mButtonsPanel.Name = "mButtonsPanel";
            mButtonsPanel.TabIndex = 0;
            // 
            // mNavigationPanel
            // 
            mNavigationPanel.BackColor = System.Drawing.SystemColors.Window;
            mNavigationPanel.Controls.Add(mButtonsPanel);
            mNavigationPanel.Dock = DockStyle.Fill;
            mNavigationPanel.Name = "mNavigationPanel";
            mNavigationPanel.TabIndex = 0;
            // 
            // mShowMoreButton
            // 
            mShowMoreButton.Dock = DockStyle.Bottom;
            mShowMoreButton.Name = "mShowMoreButton";
            mShowMoreButton.TabIndex = 1;
            mShowMoreButton.Text = "Show More";
            mShowMoreButton.Visible = false;
            // 
            // mNavigationArea
            // 
            mNavigationArea.Controls.Add(mNavigationPanel);
            mNavigationArea.Controls.Add(mShowMoreButton);
            mNavigationArea.Dock = DockStyle.Left;
            mNavigationArea.Name = "mNavigationArea";
            mNavigationArea.Padding = new Padding(6, 6, 3, 6);
            mNavigationArea.Size = new System.Drawing.Size(180, 400);
            mNavigationArea.TabIndex = 0;
            // 
            // mConfigurationPagePanel
            // 
            mConfigurationPagePanel.Dock = DockStyle.Fill;
            mConfigurationPagePanel.Name = "mConfigurationPagePanel";
            mConfigurationPagePanel.Padding = new Padding(3, 6, 6, 6);
            mConfigurationPagePanel.TabIndex = 1;
            // 
            // mOK, mCancel, mHelp
            // 
            mOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            mOK.Location = new System.Drawing.Point(376, 8);
            mOK.Name = "mOK";
            mOK.Size = new System.Drawing.Size(75, 23);
            mOK.TabIndex = 0;
            mOK.Text = "OK";
            mOK.Click += new EventHandler(mOK_Click);
            mCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            mCancel.Location = new System.Drawing.Point(457, 8);
            mCancel.Name = "mCancel";
            mCancel.Size = new System.Drawing.Size(75, 23);
            mCancel.TabIndex = 1;
            mCancel.Text = "Cancel";
            mCancel.Click += new EventHandler(mCancel_Click);
            mHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            mHelp.Location = new System.Drawing.Point(538, 8);
            mHelp.Name = "mHelp";
            mHelp.Size = new System.Drawing.Size(75, 23);
            mHelp.TabIndex = 2;
            mHelp.Text = "Help";
            mHelp.Click += new EventHandler(mHelp_Click);
            // 
            // mButtonBar
            // 
            mButtonBar.Controls.Add(mOK);
            mButtonBar.Controls.Add(mCancel);
            mButtonBar.Controls.Add(mHelp);
            mButtonBar.Dock = DockStyle.Bottom;
            mButtonBar.Name = "mButtonBar";
            mButtonBar.Size = new System.Drawing.Size(620, 40);
            mButtonBar.TabIndex = 2;
            // 
            // ConfigurationDialogBaseForm
            // 
            AcceptButton = mOK;
            CancelButton = mCancel;
            ClientSize = new System.Drawing.Size(620, 440);
            Controls.Add(mConfigurationPagePanel);
            Controls.Add(mNavigationArea);
            Controls.Add(mButtonBar);
            Name = "ConfigurationDialogBaseForm";
            mNavigationArea.ResumeLayout(false);
            mNavigationPanel.ResumeLayout(false);
            mNavigationPanel.PerformLayout();
            mButtonBar.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Whether a page reported a change when OK saved the pages.
        /// </summary>
        public bool DirtyFlag { get; private set; }
    }
}
