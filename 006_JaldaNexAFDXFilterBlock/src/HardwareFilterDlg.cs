/*
 * This dialog edits a working copy of a hardware filter list that it shares with the caller, and
 * writes the result back when OK is clicked. The constructor copies the caller's list, builds a
 * source view and a destination view from that copy, and registers both views with the overview
 * panel. On OK, the caller's list is refilled from the copy. Bindings that are disabled, or that
 * repeat an address already seen, are then dropped, and a message appears if any repeats were
 * found. The tab control and the overview panel both pick the active view, and that view's
 * packet-grid context menu becomes the Edit drop-down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JaldaNex.AFDX.FilterBlock
{
	/// <summary>
	/// This class represents the Hardware Logging Filter Default Dialog
	/// </summary>
	public class HardwareFilterDlg : Form
	{
		/// <summary>
        /// It stores the hardware filter elements
        /// </summary>
        public ArrayList mMainFilterList;

        /// <summary>
        /// Reference to the relevant filter block instance
        /// </summary>
        private FilterBlock mFilterBlock;

        /// <summary>
        /// It stores the copy of the hardware filter elements
        /// </summary>
        public ArrayList mCopyMainFilterList = new ArrayList();

        /// <summary>
        /// Default constructor
        /// </summary>
        private HardwareFilterDlg()
        {
            // Only the controls are created here, so mFilterBlock and both filter lists other than
            // the empty copy stay null.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filterBlock"></param>
        /// <param name="HWFilter"></param>
        public HardwareFilterDlg(FilterBlock filterBlock,ArrayList HWFilter)
		{
			InitializeComponent();
            mFilterBlock = filterBlock;
            // The caller's ArrayList is kept by reference, so the clearing and refilling in
            // ButtonOK_Click changes the caller's own list instance.
            mMainFilterList = HWFilter;
            
            // Copy hardware filter elements
            foreach (object hWFilterInstance in mMainFilterList)
            {
                // This is a shallow copy: the elements are the same objects, and only the list is
                // separate. Both grids below are built from this copy.
                mCopyMainFilterList.Add(hWFilterInstance);
            }
            
            // Initialize Filter View
            mHWSrcFilterView.Init(this, filterBlock);
            mHWDestFilterView.Init(this, filterBlock);

            // Add the controls to overview sections
            mOverviewControl.AddControlView(mHWSrcFilterView);
            mOverviewControl.AddControlView(mHWDestFilterView);
            mOverviewControl.GetDesiredHeight();
            
            // Build the grid
            mHWSrcFilterView.BuildGrid(mCopyMainFilterList);
            mHWDestFilterView.BuildGrid(mCopyMainFilterList);

            // Need to set the context menu for the tab
            mEditDropButton.DropDown = SelectedView.GetContextMenuPacketGrid();			
		}

        /// <summary>
        /// Event handler of button OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ButtonOK_Click(object sender, EventArgs e)
        {
            // The list is cleared and refilled rather than replaced, which keeps the caller's
            // reference pointing at the result.
            mMainFilterList.Clear();

            foreach (object hWFilterInstance in mCopyMainFilterList)
            {
                mMainFilterList.Add(hWFilterInstance);
            }

            // Remove the disabled filter from the filter view
            foreach(HWBinding hwBindSrcInstance in mHWSrcFilterView.HWBindingList.ToList())
            {
                // The loop walks a ToList snapshot, so removing from HWBindingList inside it does
                // not break enumeration. A disabled binding leaves both the filter list and the
                // view's binding list.
                if (!hwBindSrcInstance.Enabled)
                {
                    mMainFilterList.Remove(hwBindSrcInstance.HWFilterBlockElement);
                    mHWSrcFilterView.HWBindingList.Remove(hwBindSrcInstance);
                }
            }

            // Get all eisting source address
            List<HWBinding> existingSrcAddressList = new List<HWBinding>();

            //Validate redundant filter condition for the filter list
            foreach (var hwb in mHWSrcFilterView.HWBindingList)
            {
                // The first binding for each SrcAddress is kept. A later one with the same address
                // has its element removed from the filter list but stays in HWBindingList.
                // Example: addresses A, B, A give two kept bindings against a count of three,
                // which later triggers the message.
                if (existingSrcAddressList.FindIndex(x => x.SrcAddress == hwb.SrcAddress) == -1)
                {
                    existingSrcAddressList.Add(hwb);
                }
                else
                {
                    mMainFilterList.Remove(hwb.HWFilterBlockElement);
                }
            }

            // Remove the disabled filter from the filter view
            foreach(HWBinding hwBindDstInstance in mHWDestFilterView.HWBindingList.ToList())
            {
                if (!hwBindDstInstance.Enabled)
                {
                    mMainFilterList.Remove(hwBindDstInstance.HWFilterBlockElement);
                    mHWDestFilterView.HWBindingList.Remove(hwBindDstInstance);
                }
            }

            // Get all eisting destination address
            List<HWBinding> existingDestAddressList = new List<HWBinding>();

            //Validate redundant filter condition for the filter list
            foreach (var hwb in mHWDestFilterView.HWBindingList.ToList())
            {
                // Destination bindings are also compared by their SrcAddress property, with the
                // same keep-first rule as the source pass.
                if (existingDestAddressList.FindIndex(x => x.SrcAddress == hwb.SrcAddress) == -1)
                {
                    existingDestAddressList.Add(hwb);
                }
                else
                {
                    mMainFilterList.Remove(hwb.HWFilterBlockElement);
                }
            }

            //Show message if redundant filter conditions are there
            if ((mHWDestFilterView.HWBindingList.Count != existingDestAddressList.Count)
                || (mHWSrcFilterView.HWBindingList.Count != existingSrcAddressList.Count))
            {
                // The message appears when either view has more bindings than kept addresses,
                // meaning at least one repeat was dropped. The OK button's DialogResult still
                // closes the dialog after this handler.
                MessageBox.Show(string.Format(Properties.Resources.RedundantFilterCondition), 
                    Properties.Resources.WindowTitle, MessageBoxButtons.OK);
            }
     
            // Update the main logging filter
            UpdateMainFilter(existingSrcAddressList);
            // Only bindings that survived both passes are passed in, so each one is enabled. Any
            // of their elements missing from the filter list are appended at its end.
            UpdateMainFilter(existingDestAddressList);

        }

        /// <summary>
        /// Update the main filters by adding the enabled and removing the disabled filters
        /// </summary>
        /// <param name="bindingList">list of filter bindings</param>
        private void UpdateMainFilter(List<HWBinding> bindingList)
        {
            foreach (HWBinding hwb in bindingList)
            {
                // The Contains checks keep an element from being added twice, or removed when it
                // is absent.
                if (hwb.Enabled && !mMainFilterList.Contains(hwb.HWFilterBlockElement))
                {
                    mMainFilterList.Add(hwb.HWFilterBlockElement);
                }
                else if (!hwb.Enabled && mMainFilterList.Contains(hwb.HWFilterBlockElement))
                {
                    mMainFilterList.Remove(hwb.HWFilterBlockElement);
                }
            }
        }

        /// <summary>
        /// This event handle the Overview selection
        /// </summary>
		void OnOverviewSelected(object sender, EventArgs args)
        {
            // Set the selected tab
            this.mTabControl.SelectedIndex = mOverviewControl.SelectedIndex;

            // This keeps the Edit drop-down matched to the view chosen from the overview, in the
            // same way as OnTabChanged does for a tab click.
            mEditDropButton.DropDown = SelectedView.GetContextMenuPacketGrid();
        }

        /// <summary>
        /// The relevant FilterBlock instance
        /// </summary>
        public FilterBlock FilterBlock
        {
            get
            {
                return mFilterBlock;
            }
        }

        /// <summary>
        /// Update the condition hints in the overview. 
        /// </summary>
        public void UpdateConditionHints()
        {
            // Hints are refreshed for whichever view SelectedView returns, which is null when no
            // tab is selected.
            mOverviewControl.RefreshConditionHints(SelectedView);
        }

        public IFilterView SelectedView
        {
            get
            {
                // Index 0 is the source page and index 1 is the destination page. Any other index,
                // such as -1 when nothing is selected, gives null.
                switch (mTabControl.SelectedIndex)
                {
                    case 0:
                        return mHWSrcFilterView;

                    case 1:
                        return mHWDestFilterView;
                }
                return null;
            }
        }
        /// <summary>
        /// The event handler for selection of tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
		void OnTabChanged(object sender, TabControlEventArgs args) 
		{
			// The Selected event is raised after the new tab becomes current, so SelectedView
			// already returns the new view.
			mEditDropButton.DropDown = SelectedView.GetContextMenuPacketGrid();
		}

		void OnShowOverview(object sender, EventArgs args) 
		{
			// The menu item starts checked, so the overview panel starts visible. Each click flips
			// the check, and Panel2 is collapsed whenever it is unchecked.
			mShowOverviewMenuItem.Checked = !mShowOverviewMenuItem.Checked;
			mMainSplitContainer.Panel2Collapsed = !mShowOverviewMenuItem.Checked;
		}

        #region Help button OnClick handling
        /// <summary>
        /// Event handler for Help button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            ShowHelpPage();
        }

        /// <summary>
        /// Event handler for button help.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void ButtonHelp_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelpPage();
        }

        /// <summary>
        /// To show the help page for the hardware filter dialog.
        /// </summary>
        private void ShowHelpPage()
        {
            uint KHelpPage = 3001;

            // The help call goes through the FilterBlock property, so it needs the filter block
            // given to the public constructor.
            FilterBlock.Application.ShowHelp(KHelpPage);
        }
        #endregion

        /// <summary>
        /// clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so in practice only base.Dispose does
			// work here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
        private Button mButtonCancel;
        private Button mButtonOK;
        private TabControl mTabControl;
        private TabPage mSourceFilterPage;
        private TabPage mVLFilterPage;
        /// <summary>
        /// The overview panel sits in Panel2 of mMainSplitContainer, which OnShowOverview collapses
        /// and restores. It also raises ViewSelected to change tabs.
        /// </summary>
        private OverviewControl mOverviewControl;
        private Label mPassLabel;
        private SplitContainer mMainSplitContainer;
        private ToolStrip mToolStrip;
        private ToolStripDropDownButton mViewDropButton;
        private ToolStripMenuItem mShowOverviewMenuItem;
        /// <summary>
        /// The items of this drop-down are replaced each time the active view changes.
        /// </summary>
        private ToolStripDropDownButton mEditDropButton;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The destination view is on the second tab, index 1, and the source view on the first,
        /// index 0, as SelectedView maps them.
        /// </summary>
        private HWDestFilterView mHWDestFilterView;
        private HWSrcFilterView mHWSrcFilterView;
        private Button mButtonHelp;
        
        /// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareFilterDlg));
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonOK = new System.Windows.Forms.Button();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mSourceFilterPage = new System.Windows.Forms.TabPage();
            this.mHWSrcFilterView = new JaldaNex.AFDX.FilterBlock.HWSrcFilterView();
            this.mVLFilterPage = new System.Windows.Forms.TabPage();
            this.mHWDestFilterView = new JaldaNex.AFDX.FilterBlock.HWDestFilterView();
            this.mOverviewControl = new JaldaNex.AFDX.FilterBlock.OverviewControl();
            this.mPassLabel = new System.Windows.Forms.Label();
            this.mMainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mViewDropButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mShowOverviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditDropButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mButtonHelp = new System.Windows.Forms.Button();
            this.mTabControl.SuspendLayout();
            this.mSourceFilterPage.SuspendLayout();
            this.mVLFilterPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMainSplitContainer)).BeginInit();
            this.mMainSplitContainer.Panel1.SuspendLayout();
            this.mMainSplitContainer.Panel2.SuspendLayout();
            this.mMainSplitContainer.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mSourceFilterPage);
            this.mTabControl.Controls.Add(this.mVLFilterPage);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnTabChanged);
            // 
            // mSourceFilterPage
            // 
            this.mSourceFilterPage.Controls.Add(this.mHWSrcFilterView);
            resources.ApplyResources(this.mSourceFilterPage, "mSourceFilterPage");
            this.mSourceFilterPage.Name = "mSourceFilterPage";
            this.mSourceFilterPage.UseVisualStyleBackColor = true;
            // 
            // mHWSrcFilterView
            // 
            resources.ApplyResources(this.mHWSrcFilterView, "mHWSrcFilterView");
            this.mHWSrcFilterView.mMainHWFilterList = null;
            this.mHWSrcFilterView.Name = "mHWSrcFilterView";
            // 
            // mVLFilterPage
            // 
            this.mVLFilterPage.Controls.Add(this.mHWDestFilterView);
            resources.ApplyResources(this.mVLFilterPage, "mVLFilterPage");
            this.mVLFilterPage.Name = "mVLFilterPage";
            this.mVLFilterPage.UseVisualStyleBackColor = true;
            // 
            // mHWDestFilterView
            // 
            resources.ApplyResources(this.mHWDestFilterView, "mHWDestFilterView");
            this.mHWDestFilterView.mMainHWFilterList = null;
            this.mHWDestFilterView.Name = "mHWDestFilterView";
            // 
            // mOverviewControl
            // 
            resources.ApplyResources(this.mOverviewControl, "mOverviewControl");
            this.mOverviewControl.Name = "mOverviewControl";
            this.mOverviewControl.ViewSelected += new System.EventHandler<System.EventArgs>(this.OnOverviewSelected);
            // 
            // mPassLabel
            // 
            resources.ApplyResources(this.mPassLabel, "mPassLabel");
            this.mPassLabel.Name = "mPassLabel";
            // 
            // mMainSplitContainer
            // 
            resources.ApplyResources(this.mMainSplitContainer, "mMainSplitContainer");
            this.mMainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mMainSplitContainer.Name = "mMainSplitContainer";
            // 
            // mMainSplitContainer.Panel1
            // 
            this.mMainSplitContainer.Panel1.Controls.Add(this.mTabControl);
            // 
            // mMainSplitContainer.Panel2
            // 
            this.mMainSplitContainer.Panel2.Controls.Add(this.mPassLabel);
            this.mMainSplitContainer.Panel2.Controls.Add(this.mOverviewControl);
            // 
            // mToolStrip
            // 
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mViewDropButton,
            this.mEditDropButton});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.TabStop = true;
            // 
            // mViewDropButton
            // 
            this.mViewDropButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mViewDropButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mShowOverviewMenuItem});
            resources.ApplyResources(this.mViewDropButton, "mViewDropButton");
            this.mViewDropButton.Name = "mViewDropButton";
            // 
            // mShowOverviewMenuItem
            // 
            this.mShowOverviewMenuItem.Checked = true;
            this.mShowOverviewMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mShowOverviewMenuItem.Name = "mShowOverviewMenuItem";
            resources.ApplyResources(this.mShowOverviewMenuItem, "mShowOverviewMenuItem");
            this.mShowOverviewMenuItem.Click += new System.EventHandler(this.OnShowOverview);
            // 
            // mEditDropButton
            // 
            this.mEditDropButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.mEditDropButton, "mEditDropButton");
            this.mEditDropButton.Name = "mEditDropButton";
            // 
            // mButtonHelp
            // 
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.UseVisualStyleBackColor = true;
            this.mButtonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
            this.mButtonHelp.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ButtonHelp_HelpRequested);
            // 
            // HardwareFilterDlg
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mButtonHelp);
            this.Controls.Add(this.mToolStrip);
            this.Controls.Add(this.mMainSplitContainer);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HardwareFilterDlg";
            this.ShowInTaskbar = false;
            this.mTabControl.ResumeLayout(false);
            this.mSourceFilterPage.ResumeLayout(false);
            this.mVLFilterPage.ResumeLayout(false);
            this.mMainSplitContainer.Panel1.ResumeLayout(false);
            this.mMainSplitContainer.Panel2.ResumeLayout(false);
            this.mMainSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMainSplitContainer)).EndInit();
            this.mMainSplitContainer.ResumeLayout(false);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
    }
}
