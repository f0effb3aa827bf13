/*
 * Provides a search pane with four modes (text, condition, pattern and context search) that drive
 * a trace search service taken from a shared trace view controller. Clicking a navigation link
 * sets mActiveSearchType, and UpdateSearchPanel then shows the matching panel. That panel's
 * VisibleChanged handler reloads it from the service and sets the control's minimum width to the
 * panel's minimum width. Search buttons, the space key on a button, and Enter in the combo call
 * one of the service's Init methods with the option check boxes and then PerformSearch. The active
 * search type, the direction and the options are read from the controller's GUIConfiguration in
 * the constructor, written back on each check box change, and written again on the controller's
 * SerializeData event and in Dispose. Controller events refresh the visible panel and the enabled
 * state, and pattern rows are moved by drag and drop through the service, with the list view
 * mirroring what the service returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Vector.Common.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// Search view showing search dialog boxes.
    /// </summary>
    internal partial class SearchView : System.Windows.Forms.UserControl
    {
        #region data member

        /// <summary>
        /// Set only by the runtime constructor; with the design-time constructor it stays null,
        /// which is why AdjustSearchOptionsPanel tests it before use.
        /// </summary>
        private TraceViewController mTraceViewController;               // shared trace view controller
        /// <summary>
        /// Fetched once in the constructor; every search, refresh and drag path returns early when
        /// it is null.
        /// </summary>
        private INativeTraceSearchService mTraceSearchService;          // trace search service

        /// <summary>
        /// Decides which of the four panels UpdateSearchPanel shows; text search is the default and
        /// also the fallback when a restored type's navigation link is hidden.
        /// </summary>
        private SearchType mActiveSearchType = SearchType.TextSearch;   // trace search type
        /// <summary>
        /// Position in mPatternsView client coordinates, captured when the pattern context menu
        /// opens, so that the remove item acts on the row that was right-clicked and not on the row
        /// under the mouse when the item is clicked.
        /// </summary>
        private Point mContextMenuActivationPoint;

        /// <summary>
        /// Holds the IDs of the selected rows when a drag starts, is handed to SearchStartDrag and
        /// is then cleared; RemoveDraggedItems only removes rows whose ID is in this list.
        /// </summary>
        private List<int> mDraggedIDs = new List<int>();                // IDs of dragged pattern items
        /// <summary>
        /// Tracks only the links this class adds to mContextSearchPanel, so ClearContextSearchItems
        /// can unhook and remove exactly those and leave the designer labels in place.
        /// </summary>
        private List<LinkLabel> mQSLinkLabels = new List<LinkLabel>();  // displayed context search links

        #endregion

        #region constructor and destructor

        /// <summary>
        /// Design time constructor.
        /// </summary>
        internal SearchView()
        {
            // Builds the controls only; no controller or service is attached, so handlers that
            // dereference mTraceViewController are not usable with this instance.
            InitializeComponent();
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        internal SearchView(TraceViewController traceViewController)
        {
            // connect to trace view controller
            mTraceViewController = traceViewController;
            // The service reference is cached here and never refreshed; a null service turns the
            // search, refresh and drag handlers into no-ops.
            mTraceSearchService = mTraceViewController.TraceSearchService;

            // Each subscription made here is undone in Dispose with an equal delegate, which is
            // what lets the controller release this view.
            mTraceViewController.MainViewSelectionChanged += new System.EventHandler(mTraceViewController_MainViewSelectionChanged);
            mTraceViewController.MainViewDropFromTraceExplorer += new System.EventHandler(mTraceViewController_MainViewDropFromTraceExplorer);
            mTraceViewController.ToolbarSearchTextChanged += new System.EventHandler(mTraceViewController_ToolbarSearchTextChanged);

            mTraceViewController.ExplorerUpdateRequired += new TraceViewController.UIUpdateEventHandler(mTraceViewController_ExplorerUpdateRequired);
            mTraceViewController.BufferStatusChanged += new TraceViewController.UIUpdateEventHandler(mTraceViewController_BufferStatusChanged);
            mTraceViewController.ToolbarUpdateRequired += new TraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
            mTraceViewController.SerializeData += new System.EventHandler(mTraceViewController_SerializeData);

            // The host application is optional; without one, measurement-stop refreshes, context
            // search links and help requests do nothing.
            if (mTraceViewController.TraceHostApplication != null)
            {
                mTraceViewController.TraceHostApplication.MeasurementStopped += new System.EventHandler(this.TraceHostApplication_MeasurementStopped);
            }

            // create panel controls
            InitializeComponent();
            // Runs after InitializeComponent because it hides and moves designer-created links;
            // RestoreSerializedData then reads those links' Visible flags to reject a saved search
            // type whose link is hidden.
            InitializeSearchPanel();

            // prepare events images
            Bitmap imgFolders = new Bitmap(ResourcesTrace.folders);
            // AddStrip cuts the bitmap into images of the list's ImageSize, so the strip's width
            // must be a multiple of that width.
            mEventsImages.Images.AddStrip(imgFolders);

            // load and display existing serialized data
            RestoreSerializedData();
            // Restoring first means the first call to UpdateSearchPanel already shows the saved
            // panel and option layout.
            UpdateSearchPanel();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Unregister from the trace view controller events.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // store serialized data
            StoreSerializedData();

            // StoreSerializedData runs before this test, so the settings are written back on both
            // dispose paths; the unsubscribes below run only when disposing is true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // disconnect from trace view controller
                mTraceViewController.MainViewSelectionChanged -= new System.EventHandler(mTraceViewController_MainViewSelectionChanged);
                mTraceViewController.MainViewDropFromTraceExplorer -= new System.EventHandler(mTraceViewController_MainViewDropFromTraceExplorer);
                mTraceViewController.ToolbarSearchTextChanged -= new System.EventHandler(mTraceViewController_ToolbarSearchTextChanged);

                mTraceViewController.ExplorerUpdateRequired -= new TraceViewController.UIUpdateEventHandler(mTraceViewController_ExplorerUpdateRequired);
                mTraceViewController.BufferStatusChanged -= new TraceViewController.UIUpdateEventHandler(mTraceViewController_BufferStatusChanged);
                mTraceViewController.ToolbarUpdateRequired -= new TraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
                mTraceViewController.SerializeData -= new System.EventHandler(mTraceViewController_SerializeData);

                if (mTraceViewController.TraceHostApplication != null)
                {
                    mTraceViewController.TraceHostApplication.MeasurementStopped -= new System.EventHandler(this.TraceHostApplication_MeasurementStopped);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs each time this control's handle is created, so the watermark from
        /// ResourcesTrace.SearchTerm is reapplied after a handle recreation.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // watermark
            Win32Utils.SetWatermark(mSearchText, ResourcesTrace.SearchTerm);
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Prevent moving the selection in the main view, if text search text box
        /// has the input focus.
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Returning false without calling the base stops the preview from being forwarded to
            // parent controls, so arrow and other keys typed in the combo reach only the combo.
            if (mSearchText.Focused)
            {
                return false;
            }
            return base.ProcessKeyPreview(ref m);
        }

        #endregion
        
        #region Trace controller events


        private void mTraceViewController_ExplorerUpdateRequired(object sender, UIUpdateInfoArgs e)
        {
            // Only a search change or an undefined command reloads the panels; other explorer
            // updates are ignored here.
            if ((e.ControlCommand == ControlCommand.SearchChanged)
                || (e.ControlCommand == ControlCommand.Undefined))
            {
                UpdateSearch();
            }
        }

        /// <summary>
        /// Toolbar updates and buffer status changes both re-evaluate whether the whole pane may be
        /// used.
        /// </summary>
        private void mTraceViewController_ToolbarUpdateRequired(object sender, UIUpdateInfoArgs e)
        {
            EnableSearchPanel();
        }


        private void mTraceViewController_BufferStatusChanged(object sender, UIUpdateInfoArgs e)
        {
            EnableSearchPanel();
        }


        /// <summary>
        /// Reuses the VisibleChanged handlers as refresh routines: the condition and pattern
        /// handlers reload only when their panel is visible, and the context handler clears its
        /// links when hidden; the text panel is not refreshed here.
        /// </summary>
        private void UpdateSearch()
        {
            this.mConditionSearchPanel_VisibleChanged(this, new EventArgs());
            this.mPatternSearchPanel_VisibleChanged(this, new EventArgs());
            this.mContextSearchPanel_VisibleChanged(this, new EventArgs());
        }

        private void mTraceViewController_SerializeData(object sender, EventArgs e)
        {
            StoreSerializedData();
        }


        #endregion


        #region Serialized data

        /// <summary>
        /// Restore serialized data.
        /// </summary>
        private void RestoreSerializedData()
        {
            // Runs in the constructor before UpdateSearchPanel, so the restored type picks the
            // first panel shown.
            mActiveSearchType = mTraceViewController.GUIConfiguration.ActiveSearchType;
            mSearchDownButton.Checked = mTraceViewController.GUIConfiguration.SearchDown;
            // Up is set to the negation of the stored flag so exactly one direction is checked;
            // only SearchDown is stored, Up is derived from it.
            mSearchUpButton.Checked = !mTraceViewController.GUIConfiguration.SearchDown;

            mSearchTextMatchCase.Checked = mTraceViewController.GUIConfiguration.SearchTextMatchCase;
            mSearchTextWholeWord.Checked = mTraceViewController.GUIConfiguration.SearchTextWholeWord;
            mSearchTextInSublines.Checked = mTraceViewController.GUIConfiguration.SearchTextInSublines;
            mSearchTextConsiderMarker.Checked = mTraceViewController.GUIConfiguration.SearchTextConsiderMarker;
            mSearchKeepSelection.Checked = mTraceViewController.GUIConfiguration.SearchKeepSelection;

            // check state of restored values
            if (((mActiveSearchType == SearchType.PatternSearch) && (!mPatternSearchLabel.Visible))
                || ((mActiveSearchType == SearchType.ConditionSearch) && (!mConditionSearchLabel.Visible))
                || ((mActiveSearchType == SearchType.ContextSearch) && (!mContextSearchLabel.Visible)))
            {
                // A saved pattern, condition or context type whose link is hidden falls back to
                // text search, so a panel without a visible link is never shown.
                mActiveSearchType = SearchType.TextSearch;
            }
        }

        /// <summary>
        /// Store serialized data.
        /// </summary>
        private void StoreSerializedData()
        {
            mTraceViewController.GUIConfiguration.ActiveSearchType = mActiveSearchType;
            // The Up button has no setting of its own; its state is implied by SearchDown.
            mTraceViewController.GUIConfiguration.SearchDown = mSearchDownButton.Checked;

            mTraceViewController.GUIConfiguration.SearchTextMatchCase = mSearchTextMatchCase.Checked;
            mTraceViewController.GUIConfiguration.SearchTextWholeWord = mSearchTextWholeWord.Checked;
            mTraceViewController.GUIConfiguration.SearchTextInSublines = mSearchTextInSublines.Checked;
            mTraceViewController.GUIConfiguration.SearchTextConsiderMarker = mSearchTextConsiderMarker.Checked;
            mTraceViewController.GUIConfiguration.SearchKeepSelection = mSearchKeepSelection.Checked;
        }

        #endregion

        #region Panel switch

        /// <summary>
        /// Each link handler only records the type; UpdateSearchPanel does the showing and hiding,
        /// and the newly shown panel reloads itself through its VisibleChanged handler.
        /// </summary>
        private void mTextSearchLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mActiveSearchType = SearchType.TextSearch;
            // show/hide panel
            UpdateSearchPanel();
        }

        private void mConditionSearchLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mActiveSearchType = SearchType.ConditionSearch;
            // show/hide panel
            UpdateSearchPanel();
        }

        private void mPatternSearchLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mActiveSearchType = SearchType.PatternSearch;
            // show/hide panel
            UpdateSearchPanel();
        }

        private void mContextSearchLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mActiveSearchType = SearchType.ContextSearch;
            // show/hide panel
            UpdateSearchPanel();
        }

        #endregion

        #region Management of search panel

        /// <summary>
        /// Panel setup on creation
        /// </summary>
        private void InitializeSearchPanel()
        {
            // enable/disable appropriate panels
            UpdateCommandUIArgs args = new UpdateCommandUIArgs(ControlCommand.ConditionSearch, ControlCommand.PatternSearch, ControlCommand.ContextSearch);
            // The controller fills args.CommandUIs; the code reads them by index in the order
            // requested: 0 for condition, 1 for pattern, 2 for context search.
            mTraceViewController.OnUpdateUICommand(args);
            // With any other count the links keep their designer visibility and locations.
            if (args.CommandUIs.Count == 3)
            {
                // top panel?
                mNavigationPanel.Visible = args.CommandUIs[0].Visible || args.CommandUIs[1].Visible || args.CommandUIs[2].Visible;

                // The navigation bar is hidden when none of the three optional searches is
                // offered, leaving only the text search panel reachable.
                if (mNavigationPanel.Visible)
                {
                    mConditionSearchLabel.Visible = args.CommandUIs[0].Visible;
                    mPatternSearchLabel.Visible = args.CommandUIs[1].Visible;
                    mContextSearchLabel.Visible = args.CommandUIs[2].Visible;

                    // locations are sorted like: Text, Condition, Pattern, ContextSearch
                    // while saving space and locations are being adjusted accordingly
                    // if the first element is invisible set it's two neighbors to left
                    if (!mConditionSearchLabel.Visible)
                    {
                        // Slot example: with condition hidden and pattern and context visible,
                        // context takes pattern's slot and pattern takes condition's slot; with
                        // pattern also hidden, context takes condition's slot.
                        if (mContextSearchLabel.Visible)
                        {
                            if (mPatternSearchLabel.Visible)
                            {
                                // Context must read pattern's location before the next line
                                // overwrites it with condition's location; swapping the two lines
                                // would put both links in the same spot.
                                mContextSearchLabel.Location = mPatternSearchLabel.Location;
                                mPatternSearchLabel.Location = mConditionSearchLabel.Location;
                            }
                            else
                            {
                                mContextSearchLabel.Location = mConditionSearchLabel.Location;
                            }
                        }
                        else
                        {
                            // Reached when condition and context are both hidden; pattern is then
                            // the only visible optional link and moves into condition's slot.
                            mPatternSearchLabel.Location = mConditionSearchLabel.Location;
                        }
                    }
                    // if the second element is invisible set it's on less to the left
                    else
                    {
                        if (!mPatternSearchLabel.Visible)
                        {
                            // Condition stays in place and context closes the gap left by the
                            // hidden pattern link.
                            mContextSearchLabel.Location = mPatternSearchLabel.Location;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update search panel.
        /// </summary>
        private void UpdateSearchPanel()
        {
            // Both layouts are suspended so the four Visible changes and the options panel resize
            // are laid out once, on resume.
            mSearchMainPanel.SuspendLayout();
            this.SuspendLayout();

            // show correct panel
            mTextSearchPanel.Visible = (mActiveSearchType == SearchType.TextSearch);
            // Exactly one panel is visible at a time; its VisibleChanged handler reloads its
            // contents and sets this control's MinimumSize.
            mConditionSearchPanel.Visible = (mActiveSearchType == SearchType.ConditionSearch);
            mPatternSearchPanel.Visible = (mActiveSearchType == SearchType.PatternSearch);
            mContextSearchPanel.Visible = (mActiveSearchType == SearchType.ContextSearch);

            // show/hide context search panels
            mSearchDirectionPanel.Visible = (mActiveSearchType != SearchType.ContextSearch);
            // The direction panel is hidden for context search because a context search takes its
            // direction from the return value of InitQuickSearch, not from the radio buttons.
            AdjustSearchOptionsPanel();
            mSearchMainPanel.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Enable search panel.
        /// </summary>
        private void EnableSearchPanel()
        {
            // Disabling this container also disables every child control, so no search can start
            // while the controller disallows it.
            this.Enabled = mTraceViewController.IsSearchAllowed();
        }

        /// <summary>
        /// Retrieve options for current trace search variant.
        /// </summary>
        private void AdjustSearchOptionsPanel()
        {
            // Only text search uses match case, whole word, sublines and markers; the other modes
            // keep only the keep-selection option, which is moved to the top slot.
            if (mActiveSearchType == SearchType.TextSearch)
            {
                // The null test covers the design-time constructor, where no controller exists.
                if (mTraceViewController != null && !mTraceViewController.IsMarkerNaviggationVisible)
                {
                    // consider marker option not present, move down the other option
                    mSearchKeepSelection.Location = mSearchTextConsiderMarker.Location;
                }
                else
                {
                    // move the keep selection option below the consider marker check box,
                    // the other 2 options stay at the same location
                    mSearchKeepSelection.Location = new Point(mSearchKeepSelection.Location.X, mSearchTextConsiderMarker.Bounds.Bottom);
                }
            }
            else
            {
                // Match case is hidden in non-text modes, so keep-selection takes its top position
                // and the panel shrinks to one row.
                mSearchKeepSelection.Location = mSearchTextMatchCase.Location;
            }
            // Panel height ends 20 percent of the title height below the last visible option; for
            // example a keep-selection bottom of 90 and a title height of 25 give 90 + 5 = 95.
            mSearchOptionsPanel.Size = new Size(mSearchOptionsPanel.Width, mSearchKeepSelection.Bounds.Bottom + (int)(0.2 * mSearchOptionsPanel.TitleHeight));

            // show/hide specific search options
            mSearchTextMatchCase.Visible = (mActiveSearchType == SearchType.TextSearch);
            mSearchTextWholeWord.Visible = (mActiveSearchType == SearchType.TextSearch);
            mSearchTextInSublines.Visible = (mActiveSearchType == SearchType.TextSearch);
            // The marker option appears only in text search when the controller shows marker
            // navigation, matching the positioning chosen above.
            mSearchTextConsiderMarker.Visible = ((mActiveSearchType == SearchType.TextSearch) && mTraceViewController != null && mTraceViewController.IsMarkerNaviggationVisible);
        }

        #endregion



        #region Text search

        /// <summary>
        /// The direction comes from the down radio button; when it is unchecked the search runs
        /// upward.
        /// </summary>
        private void mTextSearchButton_Click(object sender, EventArgs e)
        {
            // text search button was pressed -> trigger appropriate search
            SearchForText(mSearchDownButton.Checked);
        }


        /// <summary>
        /// Start the text search when pressing the space key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mTextSearchButton_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Space without Shift, Ctrl or Alt starts the same action as a click; the condition,
            // configuration and pattern buttons use the same test.
            if ((Control.ModifierKeys == 0) && (e.KeyChar == ' '))
            {
                mTextSearchButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Execute text search.
        /// </summary>
        private void SearchForText(bool searchDown)
        {
            // Without a service the request is dropped silently and the combo text stays
            // unselected.
            if (mTraceSearchService == null)
            {
                return;
            }
            // The search is configured first and then run; PerformSearch uses whatever the last
            // Init call set up, so the order cannot be reversed.
            mTraceSearchService.InitTextSearch(mSearchText.Text,
                mSearchTextMatchCase.Checked, mSearchTextWholeWord.Checked, mSearchTextInSublines.Checked,
                mSearchTextConsiderMarker.Checked, mSearchKeepSelection.Checked);

            // Afterwards the controller is told the search text changed so other components can
            // pick up the new term.
            mTraceSearchService.PerformSearch(searchDown);
            // notify other component about changed search text
            mTraceViewController.OnSearchTextChanged();

            // Selecting all text lets the next typed characters replace the term for a follow-up
            // search.
            mSearchText.SelectAll();
        }

        private void mTextSearchPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Does nothing once disposal has begun; the same guard opens the condition, pattern
            // and context handlers.
            if (this.Disposing)
            {
                return;
            }
            // MinimumSize
            if (mTextSearchPanel.Visible)
            {
                // The control's minimum width follows the active panel's minimum width; the height
                // limit stays 0.
                this.MinimumSize = new System.Drawing.Size(mTextSearchPanel.MinimumSize.Width, 0);
                // Showing the text panel reloads the history and puts its first entry into the
                // combo.
                mTraceViewController_ToolbarSearchTextChanged(this, new EventArgs());
            }
        }

        private void mSearchText_Leave(object sender, EventArgs e)
        {
            SearchTextUpdated();
        }

        private void mSearchText_DropDown(object sender, EventArgs e)
        {
            SearchTextUpdated();
        }

        private void mTraceViewController_ToolbarSearchTextChanged(object sender, EventArgs e)
        {
            SearchTextUpdated();

            // With an empty history the current text is left unchanged.
            if (mSearchText.Items.Count > 0)
            {
                // display current value in text box
                mSearchText.Text = mSearchText.Items[0].ToString();
            }
        }


        /// <summary>
        /// Trigger update of search text.
        /// </summary>
        private void SearchTextUpdated()
        {
            // fill search text combo
            if (mTraceSearchService == null)
            {
                return;
            }
            // The combo items are rebuilt from the service's history each time; it is called on
            // leave, drop-down, Enter and toolbar text changes.
            List<string> searchTextHistory = new List<string>();
            mTraceSearchService.GetSearchTextHistory(searchTextHistory);
            mSearchText.Items.Clear();
            foreach (string searchText in searchTextHistory)
            {
                mSearchText.Items.Add(searchText);
            }
        }


        private void mSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            // On Enter the history is reloaded first, then the search runs with the text currently
            // in the combo.
            if (keyCode == Keys.Return)
            {
                // text search: enter -> start new search
                SearchTextUpdated();
                SearchForText(mSearchDownButton.Checked);                
            }
        }

        /// <summary>
        /// Give the search text box the keyboard focus.
        /// </summary>
        internal void FocusSearchText()
        {
            // Focus is requested only when the combo does not already have it.
            if (!mSearchText.Focused)
            {
                mSearchText.Focus();
            }
        }

        /// <summary>
        /// Switch the "consider markers" state.
        /// </summary>
        /// <param name="enable"></param>
        internal void EnableTextMarker(bool enable)
        {
            // Only enables or disables the check box; its checked state and the stored setting are
            // left as they are.
            mSearchTextConsiderMarker.Enabled = enable;
        }

        #endregion

        #region Condition search

        private void mConditionSearchPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Disposing)
            {
                return;
            }
            // MinimumSize
            if (mConditionSearchPanel.Visible)
            {
                // web access: do not check if service is valid
                if (mTraceSearchService == null) 
                {
                    return;
                }

                // Called with false here, while DefineSearchCondition passes true; in both paths a
                // null result leaves the tree as it was.
                SearchCondition condition = mTraceSearchService.GetSearchCondition(false);
                UpdateSearchCondition(condition);
                this.MinimumSize = new System.Drawing.Size(mConditionSearchPanel.MinimumSize.Width, 0);

                // Focus goes to the configuration button so space or Enter acts on it right away.
                mConditionSearchCfgButton.Focus();
            }
        }

        private void mConditionSearchButton_Click(object sender, EventArgs e)
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null) 
            {
                return;
            }

            // Condition search takes only the keep-selection option; the condition itself is held
            // by the service.
            mTraceSearchService.InitConditionSearch(mSearchKeepSelection.Checked);

            mTraceSearchService.PerformSearch(mSearchDownButton.Checked);
        }


        /// <summary>
        /// Start the condition search when pressing the space key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mConditionSearchButton_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((Control.ModifierKeys == 0) && (e.KeyChar == ' '))
            {
                mConditionSearchButton_Click(sender, e);
            }
        }

        private void mConditionSearchCfgButton_Click(object sender, EventArgs e)
        {
            DefineSearchCondition();
        }


        /// <summary>
        /// Define the search condition when pressing the space key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mConditionSearchCfgButton_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((Control.ModifierKeys == 0) && (e.KeyChar == ' '))
            {
                mConditionSearchCfgButton_Click(sender, e);
            }
        }

        private void mConditionSearchContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == this.mEditConditionToolStripMenuItem)
            {
                this.DefineSearchCondition();
            }
        }

        /// <summary>
        /// Define search condition.
        /// </summary>
        private void DefineSearchCondition()
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }

            // Only a non-null result replaces the tree display.
            SearchCondition condition = mTraceSearchService.GetSearchCondition(true);
            if (condition != null)
            {
                UpdateSearchCondition(condition);
            }           
        }

        /// <summary>
        /// Update search condition display.
        /// </summary>
        /// <param name="condition">Search condition</param>
        private void UpdateSearchCondition(JaldaNex.Trace.SearchCondition condition)
        {
            if (condition == null)
            {
                return;
            }
            // The tree is rebuilt from scratch on each update; the root condition is appended with
            // a null parent to become the top node.
            mSearchConditionTree.Nodes.Clear();
            AddSearchConditionNode(condition, null);
        }

        /// <summary>
        /// Add navigation node for search condition.
        /// </summary>
        /// <param name="condition">Search condition</param>
        /// <param name="rootNode">Root node</param>
        private void AddSearchConditionNode(JaldaNex.Trace.SearchCondition condition, DevExpress.XtraTreeList.Nodes.TreeListNode rootNode)
        {
            // Image indexes match the key order in mCondSearchImages: 0 group, 1 discrete, 2
            // continuous; any other type keeps 0.
            int imageIndex = 0;
            TreeListNode curNode = mSearchConditionTree.AppendNode(new object[] { condition.CondName }, rootNode);

            if (condition.CondType == JaldaNex.Trace.SearchConditionType.scGroupCond)
            {
                imageIndex = 0;
                foreach (JaldaNex.Trace.SearchCondition child in condition.SubConditions)
                {
                    // Children are appended depth first under the current node before its own
                    // check state and image are set.
                    AddSearchConditionNode(child, curNode);
                }
                // Group nodes are expanded so the whole condition tree is visible without
                // clicking.
                curNode.Expanded = true;
            }
            else if (condition.CondType == JaldaNex.Trace.SearchConditionType.scDiscreteCond)
            {
                imageIndex = 1;
            }
            else if (condition.CondType == JaldaNex.Trace.SearchConditionType.stContinuousCond)
            {
                imageIndex = 2;
            }
            // The check box shows the condition's enabled flag and is not an input; user clicks on
            // it are refused in BeforeCheckNode.
            curNode.Checked = condition.CondEnabled;
            curNode.ImageIndex = curNode.SelectImageIndex = imageIndex;
        }

        private void mSearchConditionTree_BeforeCheckNode(object sender, DevExpress.XtraTreeList.CheckNodeEventArgs e)
        {
            // Refusing every user check keeps the boxes in line with CondEnabled; conditions are
            // changed only through DefineSearchCondition.
            e.CanCheck = false;
        }


        private void mSearchConditionTree_DoubleClick(object sender, EventArgs e)
        {
            // The tree's mouse capture is released before the condition is defined, so the tree no
            // longer holds the mouse during that step.
            this.mSearchConditionTree.Capture = false;
            this.DefineSearchCondition();
        }
        #endregion

        #region Pattern search

        private void mPatternSearchPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Disposing)
            {
                return;
            }
            // MinimumSize
            if (mPatternSearchPanel.Visible)
            {
                // The hint is placed over the list at the list's top plus the caption label's Y,
                // for example 30 + 8 = 38, so it appears inside the empty list area.
                mPatternHintLabel.Location = new Point(mPatternHintLabel.Location.X, mPatternsView.Location.Y + mPatternLabel.Location.Y);

                // Reloads the rows from the service before the hint's visibility is decided at the
                // end of this handler.
                UpdateSearchPattern();

                this.MinimumSize = new System.Drawing.Size(mPatternSearchPanel.MinimumSize.Width, 0);

                mPatternsView.Focus();

                AdjustSearchPatternHint();
            }
        }

        /// <summary>
        /// Update search pattern.
        /// </summary>
        private void UpdateSearchPattern()
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }

            // Rows are rebuilt from the service each time; PatternSearchItem objects are added
            // directly as list view items.
            mPatternsView.Items.Clear();

            List<PatternSearchItem> patterns = new List<PatternSearchItem>();
            mTraceSearchService.GetSearchPattern(patterns);
            foreach (PatternSearchItem patternItem in patterns)
            {
                mPatternsView.Items.Add(patternItem);
            }
        }



        private void AdjustSearchPatternHint()
        {
            // The hint shows only while the list is empty; it forwards drag events to the same
            // handlers as the list, so drops on it also work.
            mPatternHintLabel.Visible = mPatternsView.Items.Count == 0;
        }

        private void mPatternsView_DragEnter(object sender, DragEventArgs e)
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }
            // Both DragEnter and DragOver pass the event args to the service unchanged; the view
            // adds no logic of its own.
            mTraceSearchService.SearchDragEnter(e);
        }

        private void mPatternsView_DragOver(object sender, DragEventArgs e)
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }
            mTraceSearchService.SearchDragOver(e);
        }

        private void mPatternsView_DragDrop(object sender, DragEventArgs e)
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }
            // The drop point arrives in screen coordinates and is converted to list client
            // coordinates.
            Point curPos = mPatternsView.PointToClient(new Point(e.X, e.Y));
            // Hit-testing at x = 0 finds the row by its height alone, wherever in the row the
            // mouse is.
            ListViewItem dropTarget = mPatternsView.GetItemAt(0, curPos.Y);
            int preItemIndex = -1;
            ListViewItem preItem = null;
            if (dropTarget != null)
            {
                // The walk goes up from the target to the nearest unselected row, stopping at
                // index 0; preItem is then that row, or row 0 even if it is selected.
                preItemIndex = mPatternsView.Items.IndexOf(dropTarget);
                while (preItemIndex > 0 && mPatternsView.Items[preItemIndex].Selected) preItemIndex--;
                preItem = mPatternsView.Items[preItemIndex];
            }

            List<PatternSearchItem> patternItems = new List<PatternSearchItem>();
            // take 'beyond' as default value
            int insertIndex = dropTarget != null ? mPatternsView.Items.IndexOf(dropTarget) : mPatternsView.Items.Count;
            // The service fills patternItems with the items to insert, using the current index as
            // the position.
            mTraceSearchService.SearchDragDrop(e, patternItems, insertIndex);
            // first remove, then insert
            RemoveDraggedItems();

            // set new insert point according to the earlier index
            insertIndex = dropTarget != null ? mPatternsView.Items.IndexOf(dropTarget) : mPatternsView.Items.Count;

            // The target row was one of the moved items, so the items go right after the unselected
            // item found before removal, or to the top when that item was moved too.
            if (insertIndex == -1)
            {
                // Example: rows A, B, C, D with B and C selected and dropped on C; preItem is A,
                // and if B and C are removed, C's index is -1, so insertion starts at index of A +
                // 1 = 1.
                insertIndex = mPatternsView.Items.IndexOf(preItem) + 1;
            }
            foreach (PatternSearchItem pItem in patternItems)
            {
                // Items are inserted one after another from insertIndex, keeping the order the
                // service returned.
                mPatternsView.Items.Insert(insertIndex, pItem);
                insertIndex++;
            }
            AdjustSearchPatternHint();
        }

        private void mTraceViewController_MainViewDropFromTraceExplorer(object sender, EventArgs e)
        {
            // When the controller reports this drop, the dragged rows are removed as after an
            // internal move and the hint is updated.
            RemoveDraggedItems();
            AdjustSearchPatternHint();
        }

        private void RemoveDraggedItems()
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }

            foreach (PatternSearchItem pItem in mPatternsView.Items)
            {
                // A row is removed only when its ID is in mDraggedIDs and the service confirms the
                // removal by returning true.
                if (mDraggedIDs.Contains(pItem.ItemID)
                    && mTraceSearchService.RemovePatternEvent(pItem.ItemID))
                {
                    mPatternsView.Items.Remove(pItem);
                }
            }
        }


        #region Pattern search button event handlers

        private void mPatternSearchButton_Click(object sender, EventArgs e)
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }

            // Pattern search takes only the keep-selection option; the pattern list itself is held
            // by the service.
            mTraceSearchService.InitPatternSearch(mSearchKeepSelection.Checked);

            mTraceSearchService.PerformSearch(mSearchDownButton.Checked);
        }

        /// <summary>
        /// Start the pattern search when pressing the space key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mPatternSearchButton_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((Control.ModifierKeys == 0) && (e.KeyChar == ' '))
            {
                mPatternSearchButton_Click(sender, e);
            }
        }
        #endregion
        #region Pattern search event handlers

        private void mPatternsView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }

            // Only selected rows that are PatternSearchItem contribute IDs; other list items are
            // skipped.
            System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems = mPatternsView.SelectedItems;
            foreach (ListViewItem listViewItem in selectedItems)
            {
                PatternSearchItem pItem = listViewItem as PatternSearchItem;
                if (pItem != null)
                {
                    mDraggedIDs.Add(pItem.ItemID);
                }
            }
            // The list is passed to the service and then cleared, so a later drag never reuses old
            // IDs.
            mTraceSearchService.SearchStartDrag(mDraggedIDs);
            mDraggedIDs.Clear();
        }

        #endregion

        #region Pattern search context menu

        private void mPatternSearchContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip csm = sender as ContextMenuStrip;
            if (csm != null)
            {
                // get context menu open position
                this.mContextMenuActivationPoint = this.mPatternsView.PointToClient(Control.MousePosition);

                // cancel if no PatternSearch item is clicked
                ListViewItem item = this.mPatternsView.GetItemAt(this.mContextMenuActivationPoint.X, this.mContextMenuActivationPoint.Y);
                // The menu is cancelled over empty space or over a row that is not a
                // PatternSearchItem, including when no row is hit.
                if (!(item is PatternSearchItem))
                {
                    e.Cancel = true;
                }
            }
        }

        private void mPatternSearchContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == this.mRemovePatternItemToolStripMenuItem)
            {
                // The row at the stored point is deleted; DeletePatternItem ignores a null item or
                // one that is not a PatternSearchItem.
                this.DeletePatternItem(this.mPatternsView.GetItemAt(this.mContextMenuActivationPoint.X, this.mContextMenuActivationPoint.Y));
                this.AdjustSearchPatternHint();
                // After removal the focused row is selected again so keyboard work can continue
                // without a click.
                if (this.mPatternsView.FocusedItem != null)
                {
                    this.mPatternsView.FocusedItem.Selected = true;
                }
            }
        }

        #endregion

        #region Delete single pattern item

        private void mPatternsView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete removes every selected row the service agrees to remove, then updates the
                // hint and the selection as the menu path does.
                System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems = mPatternsView.SelectedItems;
                foreach (ListViewItem listViewItem in selectedItems)
                {
                    this.DeletePatternItem(listViewItem);
                }
                this.AdjustSearchPatternHint();
                if (this.mPatternsView.FocusedItem != null)
                {
                    this.mPatternsView.FocusedItem.Selected = true;
                }
            }
        }

        private void DeletePatternItem(ListViewItem item)
        {
            if (this.mTraceSearchService == null)
            {
                return;
            }
            PatternSearchItem pItem = item as PatternSearchItem;
            // The row leaves the list only when the service confirms it removed the pattern event.
            if(pItem != null && this.mTraceSearchService.RemovePatternEvent(pItem.ItemID))
            {
                mPatternsView.Items.Remove(item);
            }
        }
        #endregion

        private void mPatternsView_SizeChanged(object sender, EventArgs e)
        {
            // The hint width is the list width minus its X offset on both sides; for example a
            // width of 200 and X of 6 give 188.
            this.mPatternHintLabel.Size = new Size(this.mPatternsView.Width - (2 * this.mPatternHintLabel.Location.X), this.mPatternHintLabel.Height);
        }
        #endregion

        #region Context search

        /// <summary>
        /// Update search conditions.
        /// </summary>
        /// <param name="qsItems">Quick search items</param>
        private void UpdateContextSearchItems(List<QuickSearchItem> qsItems)
        {
            // NB: trace service is not used (only trace host application) -> no check needed for web functionality
            if (mTraceViewController.TraceHostApplication == null)
            {
                // Only the host application is needed to build the links; without it the panel is
                // left as it was.
                return;
            }

            // Old links are unhooked and removed before the new set is added, so repeated
            // refreshes do not stack links.
            ClearContextSearchItems();

            if (qsItems.Count == 0)
            {
                // With no quick searches only the no-context-search label is shown.
                mNoContextSearchLabel.Visible = true;
                return;
            }
            mNoContextSearchLabel.Visible = false;

            // The first link goes at the later of the no-context label's top and the caption's
            // bottom, and the step is that gap; example: caption Y 10, height 15, label Y 20 give
            // yOffset 25, step 15, links at 25, 40, 55.
            int yOffset = Math.Max(mNoContextSearchLabel.Location.Y, mContextSearchTextLabel.Location.Y + mContextSearchTextLabel.Size.Height);
            int yDistance = yOffset - mContextSearchTextLabel.Location.Y;

            // disable search links while a measurement is running in offline mode
            bool searchEnabled = !mTraceViewController.MeasurementRunning || mTraceViewController.TraceHostApplication.IsOnlineMode;

            // searchEnabled is computed once per refresh, so the links are re-enabled only when
            // this method runs again, for example on measurement stop.
            foreach (QuickSearchItem item in qsItems)
            {
                item.Location = new System.Drawing.Point(0, yOffset);
                item.AutoSize = true;

                // tool tip
                mQuickSearchToolTip.SetToolTip(item, item.QSDescription);

                // This handler is removed again in ClearContextSearchItems when the links are
                // replaced.
                item.LinkClicked += new LinkLabelLinkClickedEventHandler(ContextSearchItem_LinkClicked);
                item.Enabled = searchEnabled;
                mQSLinkLabels.Add(item);
                mContextSearchPanel.Controls.Add(item);
                yOffset += yDistance;
            }
        }

        private void ContextSearchItem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // web access: do not check if service is valid
            if (mTraceSearchService == null)
            {
                return;
            }
            QuickSearchItem item = sender as QuickSearchItem;
            if (item != null)
            {
                // The direction comes from the return value of InitQuickSearch, not from the
                // direction radio buttons.
                bool searchDown = mTraceSearchService.InitQuickSearch(item.QSIndex, mSearchKeepSelection.Checked);
                mTraceSearchService.PerformSearch(searchDown);
            }
        }

        private void mContextSearchPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Disposing)
            {
                return;
            }
            // Without a service, neither the clearing nor the rebuilding below happens.
            if (mTraceSearchService == null)
            {
                return;
            }

            // MinimumSize
            if (!mContextSearchPanel.Visible)
            {
                // Hiding the panel removes the links, so they are always rebuilt from current data
                // the next time it is shown.
                ClearContextSearchItems();
                return;
            }
            List<QuickSearchItem> qsItems = new List<QuickSearchItem>();
            mTraceSearchService.GetQuickSearches(qsItems);
            UpdateContextSearchItems(qsItems);

            // As in the other panels, the minimum width follows this panel's minimum width.
            this.MinimumSize = new System.Drawing.Size(mContextSearchPanel.MinimumSize.Width, 0);
        }


        /// <summary>
        /// Unregister from quick search items.
        /// </summary>
        private void ClearContextSearchItems()
        {
            // A null list means no links were ever added, so there is nothing to unhook.
            if (mQSLinkLabels == null)
            {
                return;
            }
            // Each entry is cast to QuickSearchItem; only QuickSearchItem instances are ever added
            // to mQSLinkLabels.
            foreach (QuickSearchItem qsItem in mQSLinkLabels)
            {
                qsItem.LinkClicked -= new LinkLabelLinkClickedEventHandler(ContextSearchItem_LinkClicked);
                mContextSearchPanel.Controls.Remove(qsItem);
            }
            mQSLinkLabels.Clear();
        }

        #endregion

        private void mTraceViewController_MainViewSelectionChanged(object sender, EventArgs e)
        {
            // The links depend on the main view selection, so they are refetched only while
            // context search is the active type.
            if (this.mActiveSearchType == SearchType.ContextSearch && mTraceSearchService != null)
            {
                List<QuickSearchItem> qsItems = new List<QuickSearchItem>();
                mTraceSearchService.GetQuickSearches(qsItems);
                UpdateContextSearchItems(qsItems);
            }
        }

        /// <summary>
        /// Reuses the selection refresh so the links are rebuilt and their enabled state is
        /// recomputed now that the measurement has stopped.
        /// </summary>
        private void TraceHostApplication_MeasurementStopped(object sender, EventArgs e)
        {
            // refresh the context search items
            mTraceViewController_MainViewSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Activate the main panel if minimize/restore happened and
        /// the main panel is the active panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchView_Resize(object sender, EventArgs e)
        {           
            // After a resize, focus held by a radio button, link or check box is moved to the main
            // panel.
            if ((ActiveControl != mSearchMainPanel) &&
                (ActiveControl is RadioButton || ActiveControl is LinkLabel || ActiveControl is CheckBox))
            {
                ActiveControl = mSearchMainPanel;
            }
        }

        /// <summary>
        /// This method is called, whenever the state of the search option
        /// panel is changed. It adjusts the layout of the search options.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSearchOptionsPanel_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            // Layout is adjusted only on expanding; collapsing leaves the option positions as they
            // were.
            if (mSearchOptionsPanel.Expanded)
            {
                this.AdjustSearchOptionsPanel();
            }
        }

        /// <summary>
        /// Each option is written to GUIConfiguration as soon as it changes; the assignments in
        /// RestoreSerializedData also raise these handlers and write back the values just read.
        /// </summary>
        private void mSearchTextMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            mTraceViewController.GUIConfiguration.SearchTextMatchCase = mSearchTextMatchCase.Checked;
        }

        private void mSearchTextWholeWord_CheckedChanged(object sender, EventArgs e)
        {
            mTraceViewController.GUIConfiguration.SearchTextWholeWord = mSearchTextWholeWord.Checked;
        }

        private void mSearchTextInSublines_CheckedChanged(object sender, EventArgs e)
        {
            mTraceViewController.GUIConfiguration.SearchTextInSublines = mSearchTextInSublines.Checked;
        }

        private void mSearchTextConsiderMarker_CheckedChanged(object sender, EventArgs e)
        {
            mTraceViewController.GUIConfiguration.SearchTextConsiderMarker = mSearchTextConsiderMarker.Checked;
        }

        private void mSearchKeepSelection_CheckedChanged(object sender, EventArgs e)
        {
            mTraceViewController.GUIConfiguration.SearchKeepSelection = mSearchKeepSelection.Checked;
        }

        private void SearchView_Load(object sender, EventArgs e)
        {
            // The enabled state is set on first load as well as on controller events.
            EnableSearchPanel();
        }

        private void SearchView_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Help is shown only when a host application is present; otherwise the request does
            // nothing.
            if (mTraceViewController.TraceHostApplication != null)
            {
                mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.SearchView);
            }
        }

        /// <summary>
        /// Custom pattern list view to handle some ListView quirks.
        /// </summary>
        private class PatternListView : FlickerFreeListView
        {
            /// <summary>
            /// Wraps window moves and resizes in a BeginUpdate and EndUpdate pair so the list does
            /// not redraw while its size changes.
            /// </summary>
            protected override void WndProc(ref Message m)
            {           
                switch (m.Msg)
                {
                    case 0x0046: //  WM_WINDOWPOSCHANGING
                        BeginUpdate();                
                        break;

                    case 0x0047: //  WM_WINDOWPOSCHANGED
                        base.WndProc(ref m);

                        if (this.Columns.Count > 0)
                        {
                            // The single headerless column is stretched to the client width after
                            // each move or resize so rows span the whole list.
                            this.Columns[0].Width = ClientSize.Width;
                        }
                        EndUpdate();
                        // The base was already called above for this message, so returning here
                        // keeps it from running twice and ends the update started on the changing
                        // message.
                        return;

                    case 0x0083: //  WM_NCCALCSIZE
                        // get rid of existent scroll bars
                        Win32Utils.ShowScrollBar(Handle, 0, false);
                        break;
                }
                base.WndProc(ref m);
            }

            protected override void OnClientSizeChanged(EventArgs e)
            {            
                base.OnClientSizeChanged(e);
            }
        }
    }
}
