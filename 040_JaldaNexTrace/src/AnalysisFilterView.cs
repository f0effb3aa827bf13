/*
 * Shows the analysis filter groups held by the trace filter service as a stack of group controls
 * in a scrolling panel, with a collapsible panel whose checkbox toggles the data-change filter.
 * Events from the controller drive refreshes: UpdateAnalysisFiltersView fetches the group data,
 * compares it with the last snapshot and the live controls, and rebuilds every group control only
 * when a count differs, otherwise updating condition text in place. Two context menus, one for
 * groups and one for filters and conditions, record the control under the mouse on Opening and act
 * on it in ItemClicked. Edits through the service are bracketed by GUIUpdateLocked so refreshes
 * requested meanwhile are deferred. Cut or copied conditions wait in FilterConditionExchange until
 * paste or a drop clears them.
 */
namespace JaldaNex.Trace
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using Vector.CommonUtilities;
  using System.Drawing;
  using DevExpress.Utils;
  using System.Diagnostics;

  internal partial class AnalysisFilterView : UserControl
  {
    #region Member Variables

    /// <summary>
    /// Subscribed in the constructor and unsubscribed in Dispose; also supplies the filter service,
    /// the GUI configuration and the state of UI commands.
    /// </summary>
    private TraceViewController mTraceViewController;
    /// <summary>
    /// Taken from the controller and may be null; most filter operations return early when it is.
    /// </summary>
    private INativeTraceFilterService mTraceFilterService;

    /// <summary>
    /// Group controls in insertion order; after a rebuild, index i matches
    /// mAnalysisFilterGroupData[i], which UpdateAnalysisFilters relies on when comparing by index.
    /// </summary>
    private IList<AnalysisFilterGroup> mAnalysisFilterGroups;
    /// <summary>
    /// Snapshot of the group data from the last successful fetch; replaced on every fetch, whether
    /// or not the controls are rebuilt.
    /// </summary>
    private IList<AnalysisFilterGroupData> mAnalysisFilterGroupData;

    /// <summary>
    /// Raised while InitializeDataChangeFilter writes the checkbox so that CheckedChanged does not
    /// send a toggle command back to the controller.
    /// </summary>
    private bool mDataChangedCheckedByProgram;

    /// <summary>
    /// SourceControl of the most recently opened context menu; the ItemClicked handlers resolve
    /// their target filter or group from it, and closing the group menu resets it to null.
    /// </summary>
    private Control mContextMenuControl;
    /// <summary>
    /// Screen position of the mouse when the group menu opened; set to (0,0) when the menu or
    /// filter service is unavailable.
    /// </summary>
    private Point mContextMenuActivationPoint;

    /// <summary>
    /// Static and filled once by InitializeEventImages. mFilterImageNumber is the index of the
    /// first folder image, mEventImageNumber how many folder images the strip added; e.g. 4
    /// designer images plus a 3-image strip give 4 and 3, and the overlaid copies land at indices 7
    /// to 9.
    /// </summary>
    internal static int mEventImageNumber;
    internal static int mFilterImageNumber;
    /// <summary>
    /// Shared by all instances; non-null means the images were already built and later instances
    /// skip the work.
    /// </summary>
    internal static ImageCollection mGlobalEventImages;
    /// <summary>
    /// Pending cut or copy of conditions; null when nothing can be pasted, which also disables the
    /// Paste item.
    /// </summary>
    private ConditionExchange mFilterConditionExchange;

    /// <summary>
    /// Nesting counter behind GUIUpdateLocked; every lock must be balanced by exactly one unlock.
    /// </summary>
    private int mGUIUpdateLocked;

    private RenameControl mRenameControl;
    private PopupControl mRenamePopup;

    #endregion

    #region Member Properties

    internal ConditionExchange FilterConditionExchange
    {
      get { return mFilterConditionExchange; }
      set { mFilterConditionExchange = value; }
    }

    /// <summary>
    /// Set when a refresh was requested while the view was locked.
    /// </summary>
    private bool GUIUpdateRequired { get; set; }

    internal bool GUIUpdateLocked
    {
      get { return mGUIUpdateLocked > 0; }
      set
      {
        // Each true adds one and each false removes one, so lock, lock, unlock leaves the counter
        // at 1 and the view still locked.
        mGUIUpdateLocked = value ? mGUIUpdateLocked + 1 : mGUIUpdateLocked - 1;
        // The deferred refresh runs only when this assignment leaves the counter at zero with a
        // pending request; the flag is then cleared on every assignment, whether or not the
        // refresh ran.
        if (!this.GUIUpdateLocked && this.GUIUpdateRequired)
        {
          this.UpdateAnalysisFiltersView();
        }
        this.GUIUpdateRequired = false;
      }
    }

    #endregion

    #region Constructors and Destructor

    /// <summary>
    /// Used without a controller; none of the controller-dependent setup runs.
    /// </summary>
    internal AnalysisFilterView()
    {
      this.InitializeComponent();   // Required for Windows Form Designer support
    }

    internal AnalysisFilterView(TraceViewController traceViewController)
    {
      mTraceViewController = traceViewController;
      // Handlers are attached before InitializeComponent and are removed again in Dispose.
      mTraceViewController.AnalysisFilterToggled += new EventHandler(this.mTraceViewController_AnalysisFilterToggled);
      mTraceViewController.ToolbarUpdateRequired += new TraceViewController.UIUpdateEventHandler(this.mTraceViewController_ToolbarUpdateRequired);
      mTraceViewController.ExplorerUpdateRequired += new TraceViewController.UIUpdateEventHandler(this.mTraceViewController_ExplorerUpdateRequired);
      mTraceViewController.MainViewDropFromTraceExplorer += new EventHandler(this.mTraceViewController_MainViewDropFromTraceExplorer);
      mTraceViewController.SerializeData += new EventHandler(this.mTraceViewController_SerializeData);
      mTraceFilterService = mTraceViewController.TraceFilterService;

      // Must precede everything below, which reads the designer-created panels, menus and image
      // collection.
      this.InitializeComponent();   // Required for Windows Form Designer support
      this.InitializeEventImages();

      // add the event handler to the panel - only the panel supports context menus
      mAnalysisFilterPanel.ContextMenuStrip = this.mAnalysisFilterGroupContextMenuStrip;

      // Both lists must exist before UpdateAnalysisFiltersView, which compares against and
      // replaces them.
      mAnalysisFilterGroupData = new List<AnalysisFilterGroupData>();
      mAnalysisFilterGroups = new List<AnalysisFilterGroup>();

      // Restores the expanded state of the other panel from the controller's GUI configuration.
      this.RestoreSerializedData();
      this.InitializeDataChangeFilter();

      // Initial fill of the group controls; with no filter service this returns without adding
      // any.
      this.UpdateAnalysisFiltersView();
      this.InitializeContextMenu();

      // One rename control and popup are created here and reused for every rename.
      mRenameControl = new RenameControl();
      mRenamePopup = new PopupControl();
      mRenamePopup.AttachContent(mRenameControl);
      mRenamePopup.Closed += this.RenameFilterPopup_Closed;
    }
    
    /// <summary>
    /// Besides disposing designer components and the rename popup, detaches all five controller
    /// handlers so the controller no longer calls into this control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

        if (mRenamePopup != null)
        {
          mRenamePopup.Closed -= this.RenameFilterPopup_Closed;
          mRenamePopup.Dispose();
        }

        mTraceViewController.AnalysisFilterToggled -= new EventHandler(this.mTraceViewController_AnalysisFilterToggled);
        mTraceViewController.ToolbarUpdateRequired -= new TraceViewController.UIUpdateEventHandler(this.mTraceViewController_ToolbarUpdateRequired);
        mTraceViewController.ExplorerUpdateRequired -= new TraceViewController.UIUpdateEventHandler(this.mTraceViewController_ExplorerUpdateRequired);
        mTraceViewController.MainViewDropFromTraceExplorer -= new EventHandler(this.mTraceViewController_MainViewDropFromTraceExplorer);
        mTraceViewController.SerializeData -= new EventHandler(this.mTraceViewController_SerializeData);
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Initialization

    /// <summary>
    /// Extends the designer image collection with the folder strip and a copy of each folder image
    /// drawn with the value-filter overlay, then loads the shared static collection from it through
    /// a streamer. Runs once; later instances find mGlobalEventImages set.
    /// </summary>
    private void InitializeEventImages()
    {
      if (mGlobalEventImages == null)
      {
        // Images already in the designer collection come first; the folder images start at this
        // index.
        mFilterImageNumber = this.mEventImages.Images.Count;

        Bitmap bitmap = new Bitmap(ResourcesTrace.folders);
        // The temporary bitmap is disposed right after the strip has been added to the collection.
        this.mEventImages.Images.AddImageStrip(bitmap);
        bitmap.Dispose();

        mEventImageNumber = this.mEventImages.Images.Count - mFilterImageNumber;

        Image overlay = ResourcesTrace.ValueFilterOverlay;
        // For each folder image, a clone has the overlay drawn over its full size and is appended,
        // so the overlaid versions follow all plain folder images.
        for (int i = 0; i < mEventImageNumber; i++)
        {
          Image folder = mEventImages.Images[i + mFilterImageNumber];

          Rectangle zipCodeRect = new Rectangle(Point.Empty, folder.Size);
          Bitmap newImage = folder.Clone() as Bitmap;
          Graphics graphicsDrawing = Graphics.FromImage(newImage);
          graphicsDrawing.DrawImage(overlay, zipCodeRect);
          graphicsDrawing.Dispose();
          mEventImages.Images.Add(newImage);
        }
        overlay.Dispose();

        // The shared collection is filled from this instance's collection through the streamer.
        ImageCollectionStreamer imageStreamer = new ImageCollectionStreamer(this.mEventImages);
        mGlobalEventImages = new ImageCollection();
        mGlobalEventImages.ImageStream = imageStreamer;
      }
    }

    /// <summary>
    /// Rebuilds the dynamic tail of the Add Condition submenu and sets the visibility of the six
    /// fixed entries; also called each time that submenu opens.
    /// </summary>
    private void InitializeContextMenu()
    {
      // clear the dynamic part of the context menu
      int count = this.mAddConditionToolStripMenuItem.DropDownItems.Count;
      int separatorIndex = this.mAddConditionToolStripMenuItem.DropDownItems.IndexOf(this.mAddConditionToolStripSeparator);
      for (int i = count - 1; i > separatorIndex; i--)
      {
        this.mAddConditionToolStripMenuItem.DropDownItems.RemoveAt(i);
      }

      // add new elements
      List<TraceMenuItem> predefAnalysisFilterMenuItems = new List<TraceMenuItem>();
      // The order of these commands fixes the CommandUIs indices used below: 0 event, 1 variable,
      // 2 MOST, 3 BAP, 4 diag service, 5 function bus.
      UpdateCommandUIArgs analysisFilterAddCommandsArgs = new UpdateCommandUIArgs(ControlCommand.AnalysisFilterAddEvent,
        ControlCommand.AnalysisFilterAddVariable, ControlCommand.AnalysisFilterAddMOSTCond, ControlCommand.AnalysisFilterAddBAPCond,
        ControlCommand.AnalysisFilterAddDiagService, ControlCommand.AnalysisFilterAddFBValue);
      this.UpdatePredefAnalysisFilters(predefAnalysisFilterMenuItems, analysisFilterAddCommandsArgs);

      // adjust visibility
      if (analysisFilterAddCommandsArgs.CommandUIs.Count == 6)
      {
        this.mAddEventConditionToolStripMenuItem.Visible = analysisFilterAddCommandsArgs.CommandUIs[0].Visible;
        this.mAddVariableConditionToolStripMenuItem.Visible = analysisFilterAddCommandsArgs.CommandUIs[1].Visible;
        this.mAddMOSTEventConditionToolStripMenuItem.Visible = analysisFilterAddCommandsArgs.CommandUIs[2].Visible;
        this.mAddBAPEventConditionToolStripMenuItem.Visible = analysisFilterAddCommandsArgs.CommandUIs[3].Visible;
        this.mAddDiagServiceConditionToolStripMenuItem.Visible = analysisFilterAddCommandsArgs.CommandUIs[4].Visible;
        this.mAddFunctionBusConditionToolStripMenuItem.Visible = analysisFilterAddCommandsArgs.CommandUIs[5].Visible;
      }

      // display seperator only if commands and predef events are visible
      bool showSeparator = false;
      // The separator can show only if at least one fixed command is visible.
      foreach(CommandUI ui in analysisFilterAddCommandsArgs.CommandUIs)
      {
        showSeparator |= ui.Visible;
      }
      // For example, two visible commands and three predefined items show it; no visible commands
      // or no predefined items hide it.
      mAddConditionToolStripSeparator.Visible = showSeparator && predefAnalysisFilterMenuItems.Count > 0;

      // add the predef events into the add menu
      foreach (TraceMenuItem item in predefAnalysisFilterMenuItems)
      {
        this.mAddConditionToolStripMenuItem.DropDownItems.Add(item);
      }
    }

    #endregion

    #region TraceViewController Event Handlers

    /// <summary>
    /// Flips each group's Enabled and the other panel's Enabled rather than reading a target state,
    /// so they stay in step only if they were in step before.
    /// </summary>
    private void mTraceViewController_AnalysisFilterToggled(object sender, EventArgs e)
    {
      foreach (AnalysisFilterGroup group in mAnalysisFilterGroups)
      {
        group.Enabled = !group.Enabled;
      }
      this.mOtherPanel.Enabled = !this.mOtherPanel.Enabled;
    }

    private void mTraceViewController_MainViewDropFromTraceExplorer(object sender, EventArgs e)
    {
      // Passing true removes the source conditions of a pending cut; a pending copy is simply
      // dropped.
      this.ClearFilterConditionExchange(true);
    }

    private void mTraceViewController_ToolbarUpdateRequired(object sender, UIUpdateInfoArgs e)
    {
      // The data-change filter panel is shown only in continuous mode.
      mOtherPanel.Visible = mTraceViewController.IsContinuousMode;
    }

    private void mTraceViewController_ExplorerUpdateRequired(object sender, UIUpdateInfoArgs e)
    {
      // Undefined is treated as a general request, so it refreshes as well.
      if (e.ControlCommand == ControlCommand.AnalysisFilterChanged || e.ControlCommand == ControlCommand.Undefined)
      {
        this.UpdateAnalysisFiltersView();
      }
    }

    private void mTraceViewController_SerializeData(object sender, EventArgs e)
    {
      this.StoreSerializedData();
    }

    #endregion 

    #region Data Change Filter UI Handling

    private void RestoreSerializedData()
    {
      // Setting Expanded can raise ExpandedChanged, which writes the same value back to the
      // configuration.
      this.mOtherPanel.Expanded = mTraceViewController.GUIConfiguration.OtherPanelExpanded;
    }

    private void StoreSerializedData()
    { 
      mTraceViewController.GUIConfiguration.OtherPanelExpanded = this.mOtherPanel.Expanded;
    }

    /// <summary>
    /// Reads three command states in one call and maps index 0 (display mode) to panel visibility,
    /// 1 (data-change filter) to the checkbox and 2 (analysis filter) to panel enablement.
    /// </summary>
    private void InitializeDataChangeFilter()
    {
      // update data change filter state on UI thread
      UpdateCommandUIArgs analysisFilterModeArgs = new UpdateCommandUIArgs(ControlCommand.ToggleDisplayMode, ControlCommand.ToggleDataChangeFilter, ControlCommand.ToggleAnalysisFilter);
      mTraceViewController.OnUpdateUICommand(analysisFilterModeArgs);
      if (analysisFilterModeArgs.CommandUIs.Count == 3)
      {
        this.mDataChangedCheckedByProgram = true;
        this.mOtherPanel.Visible = analysisFilterModeArgs.CommandUIs[0].Checked;
        this.mOtherPanel.Enabled = analysisFilterModeArgs.CommandUIs[2].Checked;
        this.mShowChangingOnly.Checked = analysisFilterModeArgs.CommandUIs[1].Checked;
        this.mDataChangedCheckedByProgram = false;
      }
    }

    #endregion 

    #region Event Handler

    /// <summary>
    /// Only user changes reach the controller; the program-set guard prevents a round trip during
    /// initialization.
    /// </summary>
    private void mShowChangingOnly_CheckedChanged(object sender, EventArgs e)
    {
      if (this.mDataChangedCheckedByProgram)
      {
        return;
      }

      mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.ToggleDataChangeFilter));
    }

    private void mShowChangingOnly_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Space with no modifier keys flips the checkbox by code, which in turn raises
      // CheckedChanged and sends the toggle command.
      if (ModifierKeys == 0 && e.KeyChar == ' ')
      {
        mShowChangingOnly.Checked = !mShowChangingOnly.Checked;
      }
    }

    private void mOtherPanel_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
    {
      // Keeps the configuration current on every expand or collapse, not only when SerializeData
      // is raised.
      mTraceViewController.GUIConfiguration.OtherPanelExpanded = this.mOtherPanel.Expanded;
    }

    #endregion

    #region Analysis Filter UI Handling

    /// <summary>
    /// Deferred while locked; otherwise fetches the filter groups from the service and, only when
    /// UpdateAnalysisFilters reports a structural change, disposes all group controls and recreates
    /// them from the new data.
    /// </summary>
    private void UpdateAnalysisFiltersView()
    {
      if (GUIUpdateLocked)
      {
        GUIUpdateRequired = true;
        return;
      }

      if (this.mTraceFilterService == null)
      { 
        return; 
      }

      // When GetAnalysisFilter returns false nothing changes, including the snapshot and the tab
      // order.
      IList<AnalysisFilterGroupData> newAnalysisFilters = new List<AnalysisFilterGroupData>();
      bool filterEnabled = true;
      if (this.mTraceFilterService.GetAnalysisFilter(newAnalysisFilters, out filterEnabled))
      { 
        this.mAnalysisFilterPanel.SuspendLayout();
        this.SuspendLayout();

        // The comparison must run before the snapshot is replaced, since it needs the old data.
        bool updateRequired = UpdateAnalysisFilters(this.mAnalysisFilterGroupData, newAnalysisFilters);
        this.mAnalysisFilterGroupData = newAnalysisFilters;

        if (updateRequired)
        {
          // Old controls are removed from the panel and disposed before the list is cleared and
          // refilled.
          foreach (AnalysisFilterGroup group in this.mAnalysisFilterGroups)
          {
            this.mAnalysisFilterPanel.Controls.Remove(group);
            group.Dispose();
          }

          this.mAnalysisFilterGroups.Clear();
          foreach (AnalysisFilterGroupData group in this.mAnalysisFilterGroupData)
          {
            // filterEnabled from the service decides whether each new group control starts
            // enabled.
            AddFilterGroupInternal(group, filterEnabled);
          }
        }

        // Runs even without a rebuild, so tab indices are renewed on every successful fetch.
        AdjustTabOrder();

        this.mAnalysisFilterPanel.ResumeLayout();
        this.ResumeLayout();
      }
    }

    /// <summary>
    /// Returns true at the first count mismatch between old data, new data and live controls at any
    /// level: groups, filters in a group, or conditions in a filter. With all counts equal it
    /// copies each new condition's description and name into the existing condition controls and
    /// returns false. Example: 2 old groups and 3 new ones return true at once; if a later filter
    /// mismatches, earlier in-place edits have already been made before the rebuild.
    /// </summary>
    private bool UpdateAnalysisFilters(IList<AnalysisFilterGroupData> oldAnalysisFilterGroupData, IList<AnalysisFilterGroupData> newAnalysisFilterGroupData)
    {
      bool updateRequired = false;

      if (oldAnalysisFilterGroupData.Count != newAnalysisFilterGroupData.Count || this.mAnalysisFilterGroups.Count != newAnalysisFilterGroupData.Count)
        return true;

      for (int groupIndex = 0; groupIndex < this.mAnalysisFilterGroupData.Count; groupIndex++)
      {
        IList<AnalysisFilterData> oldAnalysisFilterData = oldAnalysisFilterGroupData[groupIndex].Filters;
        IList<AnalysisFilterData> newAnalysisFilterData = newAnalysisFilterGroupData[groupIndex].Filters;
        AnalysisFilterGroup analysisFilterGroup = this.mAnalysisFilterGroups[groupIndex];
        if (oldAnalysisFilterData.Count != newAnalysisFilterData.Count || analysisFilterGroup.Filters.Count != newAnalysisFilterData.Count)
        {
          return true;
        }
        else
        {
          for (int analysisIdx = 0; analysisIdx < oldAnalysisFilterData.Count; analysisIdx++)
          {
            IList<AnalysisFilterConditionData> oldAnalysisConditionData = oldAnalysisFilterData[analysisIdx].Conditions;
            IList<AnalysisFilterConditionData> newAnalysisConditionData = newAnalysisFilterData[analysisIdx].Conditions;
            AnalysisFilter analysisFilter = analysisFilterGroup.Filters[analysisIdx];
            if (oldAnalysisConditionData.Count != newAnalysisConditionData.Count || analysisFilter.Conditions.Count != newAnalysisConditionData.Count)
            {
              return true;
            }
            else
            {
              for (int conditionIdx = 0; conditionIdx < oldAnalysisConditionData.Count; conditionIdx++)
              {
                AnalysisFilterConditionData oldCondition = oldAnalysisConditionData[conditionIdx];
                AnalysisFilterConditionData newCondition = newAnalysisConditionData[conditionIdx];
                AnalysisFilterCondition analysisCondition = analysisFilter.Conditions[conditionIdx] as AnalysisFilterCondition;
                // The description is copied only when the old data, new data and condition control
                // are all non-null.
                if (oldCondition != null && newCondition != null && analysisCondition != null)
                {
                  analysisCondition.CondDescription = newCondition.Description;
                }
                // Value 0 of the condition control receives the new condition's name.
                analysisCondition.SetValue(0, newCondition.Name);
              }
            }
          }
        }
      }

      return updateRequired;
    }

    /// <summary>
    /// The lock keeps refresh requests raised while the service adds the group from rebuilding the
    /// view midway; one deferred refresh runs at unlock if requested.
    /// </summary>
    private void AddFilterGroup()
    {
      if (this.mTraceFilterService == null)
        return;

      this.GUIUpdateLocked = true;

      AnalysisFilterGroupData newGroupData = this.mTraceFilterService.AddFilterGroup();
      AddFilterGroupInternal(newGroupData, true);
      AdjustTabOrder();

      this.GUIUpdateLocked = false;
    }

    /// <summary>
    /// Creates a group control sharing both context menus, the filter service and this view; it
    /// does nothing if the data or the service is null.
    /// </summary>
    private void AddFilterGroupInternal(AnalysisFilterGroupData filterGroupData, bool enableControls)
    {
      if (filterGroupData != null && this.mTraceFilterService != null)
      {
        AnalysisFilterGroup filterGroupControl = new AnalysisFilterGroup(filterGroupData,
          this.mAnalysisFilterGroupContextMenuStrip, this.mAnalysisFilterContextMenuStrip, this.mTraceFilterService, this);
        filterGroupControl.Dock = DockStyle.Top;
        filterGroupControl.Enabled = enableControls;

        this.mAnalysisFilterPanel.SuspendLayout();
        this.mAnalysisFilterPanel.Controls.Add(filterGroupControl);
        // Each new group goes to child index 0, after which mOtherPanel is moved back to index 0,
        // so the other panel always stays first in the panel's child order.
        this.mAnalysisFilterPanel.Controls.SetChildIndex(filterGroupControl, 0);
        // Guards against listing the same control twice in mAnalysisFilterGroups.
        if (!this.mAnalysisFilterGroups.Contains(filterGroupControl))
        {
          this.mAnalysisFilterGroups.Add(filterGroupControl);
        }
        this.mAnalysisFilterPanel.Controls.SetChildIndex(mOtherPanel, 0);
        this.mAnalysisFilterPanel.ResumeLayout();
      }
    }

    /// <summary>
    /// Filter id -1 and null condition ids ask the service to remove the whole group; the service
    /// may update the enabled flag passed by ref. The control is removed and disposed only if the
    /// service reports success.
    /// </summary>
    private void RemoveFilterGroup(AnalysisFilterGroup filterGroup)
    {
      if (this.mTraceFilterService == null)
        return;

      bool filterGroupEnabled = filterGroup.IsActive();

      GUIUpdateLocked = true;

      if (this.mTraceFilterService.RemoveFilterCondition(filterGroup.GroupID, -1, null, false, ref filterGroupEnabled))
      {
        this.mAnalysisFilterGroups.Remove(filterGroup);
        this.mAnalysisFilterPanel.Controls.Remove(filterGroup);
        filterGroup.Dispose();
        AdjustTabOrder();
      }

      this.GUIUpdateLocked = false;
    }

    /// <summary>
    /// The popup opens at the group's location converted to screen coordinates; the rename control
    /// keeps the target group.
    /// </summary>
    private void RenameFilterGroup(AnalysisFilterGroup filterGroup)
    {
      this.mRenameControl.FilterGroup = filterGroup;
      this.mRenamePopup.Show(filterGroup, mAnalysisFilterPanel.PointToScreen(filterGroup.Location));
    }

    private void RenameFilterPopup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      // Lets the rename control handle the closing of the popup.
      this.mRenameControl.OnClosed();
    }

    /// <summary>
    /// For a cut (Copy false) with removeConditions, removes the listed conditions from the first
    /// group whose id matches the source group; in all cases the pending exchange is then cleared
    /// and dropped.
    /// </summary>
    internal void ClearFilterConditionExchange(bool removeConditions)
    {
      if (FilterConditionExchange != null)
      {
        if (removeConditions && !FilterConditionExchange.Copy)
        {
          foreach (AnalysisFilterGroup groupControl in this.mAnalysisFilterGroups)
          {
            if (groupControl.GroupID == FilterConditionExchange.GroupID)
            {
              groupControl.RemoveConditions(FilterConditionExchange.FilterID, FilterConditionExchange.ConditionIDs);
              break;
            }
          }
        }
        FilterConditionExchange.ConditionIDs.Clear(); // do not release object
        FilterConditionExchange = null;
      }
    }

    internal void StartFilterConditionExchange()
    {
      if (mTraceFilterService != null)
      {
        // Arguments (true, false) start an exchange in the service; StopFilterConditionExchange
        // passes false with the outcome.
        mTraceFilterService.SetFilterConditionExchange(true, false);
      }
    }

    internal void StopFilterConditionExchange(bool actionResult)
    {
      if (mTraceFilterService != null)
      {
        mTraceFilterService.SetFilterConditionExchange(false, actionResult);
      }
    }

    /// <summary>
    /// Each group numbers its own controls from the given index and returns the next free one; e.g.
    /// groups using 0 to 2 and 3 to 4 leave 5, which both the other panel and its checkbox receive.
    /// </summary>
    private void AdjustTabOrder()
    {
      int tabIndex = 0;
      foreach (AnalysisFilterGroup control in this.mAnalysisFilterGroups)
      {
        tabIndex = control.AdjustTabOrder(tabIndex);
      }
      this.mOtherPanel.TabIndex = tabIndex;
      this.mShowChangingOnly.TabIndex = tabIndex;
    }

    /// <summary>
    /// Add New Group needs no target; every other item resolves the group from the control the menu
    /// opened over and does nothing when none is found. Pass filter calls AddFilter(false), stop
    /// filter AddFilter(true).
    /// </summary>
    private void mAnalysisFilterGroupContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // evaluating the sender always produces a "ContextMenuStrip" object in StripItemClicked event
      if (e.ClickedItem == this.mAddNewFilterGroupToolStripMenuItem)
      {
        this.AddFilterGroup();
      }
      else if (e.ClickedItem == this.mRemoveFilterGroupToolStripMenuItem
        || e.ClickedItem == this.mRenameFilterGroupToolStripMenuItem
        || e.ClickedItem == this.mEnableFilterGroupToolStripMenuItem
        || e.ClickedItem == this.mAddPassFilterToolStripMenuItem
        || e.ClickedItem == this.mAddStopFilterToolStripMenuItem)
      {
        AnalysisFilterGroup filterGroup = this.GetActiveFilterGroup(this.mContextMenuControl);
        if (filterGroup != null)
        {
          if (e.ClickedItem == this.mRemoveFilterGroupToolStripMenuItem)
          {
            this.RemoveFilterGroup(filterGroup);
          }
          else if (e.ClickedItem == this.mRenameFilterGroupToolStripMenuItem)
          {
            this.RenameFilterGroup(filterGroup);
          }
          else if (e.ClickedItem == this.mEnableFilterGroupToolStripMenuItem)
          {
            filterGroup.Activate();
          }
          else if (e.ClickedItem == this.mAddPassFilterToolStripMenuItem)
          {
            filterGroup.AddFilter(false);
          }
          else if (e.ClickedItem == this.mAddStopFilterToolStripMenuItem)
          {
            filterGroup.AddFilter(true);
          }
        }
      }
    }
    
    private void mAnalysisFilterGroupContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // disable context menu
      if (this.mAnalysisFilterGroups.Count > 0 && !this.mAnalysisFilterGroups[0].Enabled)
      {
        e.Cancel = true;
      }

      ContextMenuStrip contextMenu = sender as ContextMenuStrip;

      if (contextMenu != null && this.mTraceFilterService != null)
      {
        mContextMenuControl = contextMenu.SourceControl;
        mContextMenuActivationPoint = Control.MousePosition;

        // check wether a condition is under mouse pointer
        bool conditionIsActive = false;
        AnalysisFilter.FilterConditionsTree conditionTree = this.mContextMenuControl as AnalysisFilter.FilterConditionsTree;
        if (conditionTree != null)
        {
          conditionIsActive = conditionTree.ActivatedCondition(mContextMenuActivationPoint) != null;
        }

        // check wether a filter control is under mouse pointer
        AnalysisFilter filterControl = this.mContextMenuControl as AnalysisFilter;
        AnalysisFilterGroup groupControl = this.mContextMenuControl as AnalysisFilterGroup;
        // Opening over a filter, its condition tree or a condition counts as a filter target, and
        // any filter target also counts as a group target.
        bool filterControlIsActive = filterControl != null || conditionIsActive || conditionTree != null;
        bool filterGroupControlIsActive = groupControl != null ? true : filterControlIsActive;

        if (filterControl == null && conditionTree != null)
        {
          filterControl = conditionTree.FilterControl;
        }

        // Over an empty panel only Add New Group shows; over a group all group items show; over a
        // filter or its tree every item here is hidden.
        mAddPassFilterToolStripMenuItem.Visible = filterGroupControlIsActive && !filterControlIsActive;
        mAddStopFilterToolStripMenuItem.Visible = filterGroupControlIsActive && !filterControlIsActive;
        mFilterToolStripSeparator.Visible = filterGroupControlIsActive && !filterControlIsActive;

        mAddNewFilterGroupToolStripMenuItem.Visible = !filterControlIsActive;
        
        mRemoveFilterGroupToolStripMenuItem.Visible  = filterGroupControlIsActive && !filterControlIsActive;
        mRenameFilterGroupToolStripMenuItem.Visible = filterGroupControlIsActive && !filterControlIsActive;
        mFilterGroupToolStripSeparator.Visible = filterGroupControlIsActive && !filterControlIsActive;
        
        mEnableFilterGroupToolStripMenuItem.Visible = filterGroupControlIsActive && !filterControlIsActive;
        // Checked only when the menu opened directly over a group control that reports itself
        // active.
        mEnableFilterGroupToolStripMenuItem.Checked = groupControl != null && groupControl.IsActive();

        bool remainingActiveGroup = false;
        // The same service call as in RemoveFilterGroup, but with true, is used here only to
        // decide whether Remove is enabled.
        mRemoveFilterGroupToolStripMenuItem.Enabled = groupControl != null && this.mTraceFilterService.RemoveFilterCondition(groupControl.GroupID, -1, null, true, ref remainingActiveGroup);
      }
      else
      {
        // Fallback when the menu or the filter service is unavailable; the activation point is
        // reset.
        mContextMenuControl = contextMenu.SourceControl;
        mContextMenuActivationPoint = new Point(0, 0);
      }
    }

    private void mAnalysisFilterGroupContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      mContextMenuControl = null;
    }

    /// <summary>
    /// Resolves the filter from the source control, or from a condition tree's parent, and decides
    /// from whether a condition is under the mouse between condition items (edit, cut, copy,
    /// remove) and filter items (add, paste, remove filter, enable).
    /// </summary>
    private void mAnalysisFilterContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      ContextMenuStrip contextMenu = sender as ContextMenuStrip;
      if (contextMenu != null && contextMenu.SourceControl != null)
      {
        mContextMenuControl = contextMenu.SourceControl;
        Point currentMousePos = Control.MousePosition;

        bool conditionIsActive = false;
        AnalysisFilter filterControl = this.mContextMenuControl as AnalysisFilter;
        AnalysisFilter.FilterConditionsTree conditionTree = this.mContextMenuControl as AnalysisFilter.FilterConditionsTree;
        if (conditionTree != null)
        {
          filterControl = conditionTree.Parent as AnalysisFilter;
          conditionIsActive = conditionTree.ActivatedCondition(currentMousePos) != null;
        }

        // The four filter state queries drive the visibility, check and enabled states set below.
        bool isEditable = filterControl.IsEditable();
        bool isValueEditable = filterControl.IsValueEditable();
        bool isActive = filterControl.IsActive();
        bool isRemovable = filterControl.IsRemovable();

        mAddConditionToolStripMenuItem.Visible = !conditionIsActive;
        mAddToolStripSeparator.Visible =  !conditionIsActive;

        mEditConditionToolStripMenuItem.Visible = conditionIsActive && isEditable;
        mEditValueFilterToolStripMenuItem.Visible = conditionIsActive && isValueEditable;

        // The separator shows only when at least one of the two edit items is shown.
        mConditionToolStripSeparator.Visible = conditionIsActive && (isValueEditable || isEditable);
        mRemoveConditionToolStripMenuItem.Visible = conditionIsActive;
        mCutConditionToolStripMenuItem.Visible = conditionIsActive;
        mCopyConditionToolStripMenuItem.Visible = conditionIsActive;
        mPasteConditionToolStripMenuItem.Visible = !conditionIsActive;
        // Paste is enabled only while a cut or copy is pending.
        mPasteConditionToolStripMenuItem.Enabled = this.FilterConditionExchange != null;

        mRemoveFilterToolStripMenuItem.Visible = !conditionIsActive;
        mEnableFilterToolStripMenuItem.Visible = !conditionIsActive;
        mEnableFilterToolStripMenuItem.Checked = isActive;

        mRemoveFilterToolStripMenuItem.Enabled = isRemovable;
      }
    }

    private void mAnalysisFilterContextMenuStrip_Opened(object sender, ToolStripDropDownClosedEventArgs e)
    {
      // Attached to the menu's Closed event; Paste is re-enabled once the menu closes, so the
      // state set on Opening applies only while the menu is shown.
      mPasteConditionToolStripMenuItem.Enabled = true;
    }

    /// <summary>
    /// The target is the source control if it is a filter, otherwise the filter focused inside the
    /// focused group; a condition tree source therefore falls back to the focused filter.
    /// </summary>
    private void mAnalysisFilterContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // activation point independant
      AnalysisFilter filterControl = this.mContextMenuControl as AnalysisFilter;
      if (filterControl == null)
      {
        filterControl = this.GetActiveFilter();
      }

      if (filterControl != null)
      {
        // These three items act on the whole filter; the other items act on its selected
        // conditions.
        if (e.ClickedItem == this.mRemoveFilterToolStripMenuItem
          || e.ClickedItem == this.mEnableFilterToolStripMenuItem
          || e.ClickedItem == this.mPasteConditionToolStripMenuItem )
        {
          // activation point independant
          if (e.ClickedItem == this.mEnableFilterToolStripMenuItem)
          {
            filterControl.Activate();
          }
          else if (e.ClickedItem == this.mRemoveFilterToolStripMenuItem)
          {
            AnalysisFilterGroup filterGroup = filterControl.FilterGroup;
            if (filterGroup != null && e.ClickedItem == this.mRemoveFilterToolStripMenuItem)
            {
              filterGroup.RemoveFilter(filterControl);
            }
          }
          else if (e.ClickedItem == this.mPasteConditionToolStripMenuItem)
          {
            filterControl.PasteSelectedConditions();
          }
        }
        else
        {
          if (e.ClickedItem == this.mRemoveConditionToolStripMenuItem)
          {
            filterControl.RemoveConditions(filterControl.SelectedConditions);
          }
          else if (e.ClickedItem == this.mCutConditionToolStripMenuItem)
          {
            filterControl.CutSelectedConditions();
          }
          else if (e.ClickedItem == this.mCopyConditionToolStripMenuItem)
          {
            filterControl.CopySelectedConditions();
          }
          else if (e.ClickedItem == this.mEditConditionToolStripMenuItem)
          {
            filterControl.EditSelectedConditions();
          }
          else if (e.ClickedItem == this.mEditValueFilterToolStripMenuItem)
          {
            filterControl.EditSelectedConditionsValue();
          }
        }
      }
    }

    /// <summary>
    /// Fixed entries pass negative kind codes, -1 event, -2 variable, -3 MOST, -4 BAP, -5 diag
    /// service, -6 function bus; predefined items pass their own ItemID.
    /// </summary>
    private void mAddConditionToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      AnalysisFilter filterControl = this.mContextMenuControl as AnalysisFilter;
      if (filterControl == null)
      {
        filterControl = this.GetActiveFilter();
      }

      if (filterControl != null)
      {
        if (e.ClickedItem == this.mAddEventConditionToolStripMenuItem)
        {
          filterControl.AddFilterConditions(-1);
        }
        else if (e.ClickedItem == this.mAddVariableConditionToolStripMenuItem)
        {
          filterControl.AddFilterConditions(-2);
        }
        else if (e.ClickedItem == this.mAddMOSTEventConditionToolStripMenuItem)
        {
          filterControl.AddFilterConditions(-3);
        }
        else if (e.ClickedItem == this.mAddBAPEventConditionToolStripMenuItem)
        {
          filterControl.AddFilterConditions(-4);
        }
        else if (e.ClickedItem == this.mAddDiagServiceConditionToolStripMenuItem)
        {
          filterControl.AddFilterConditions(-5);
        }
        else if (e.ClickedItem == this.mAddFunctionBusConditionToolStripMenuItem)
        {
          filterControl.AddFilterConditions(-6);
        }
        else if (e.ClickedItem is TraceMenuItem)
        {
          filterControl.AddFilterConditions(((TraceMenuItem)e.ClickedItem).ItemID);
        }
      }
    }

    /// <summary>
    /// Follows focus two levels down: the focused group, then its focused filter; null if either is
    /// missing or of another type.
    /// </summary>
    private AnalysisFilter GetActiveFilter()
    {
      AnalysisFilterGroup filterGroup = this.ActiveControl as AnalysisFilterGroup;
      if (filterGroup != null)
      {
        return filterGroup.ActiveControl as AnalysisFilter;
      }
      return null;
    }

    /// <summary>
    /// Accepts a group, a filter or a filter's condition tree and returns the owning group; any
    /// other control gives null.
    /// </summary>
    private AnalysisFilterGroup GetActiveFilterGroup(Control control)
    {
      AnalysisFilterGroup filterGroup = control as AnalysisFilterGroup;

      if (filterGroup == null)
      {
        AnalysisFilter filter = control as AnalysisFilter;
        if (filter == null)
        {
          AnalysisFilter.FilterConditionsTree filterTree = control as AnalysisFilter.FilterConditionsTree;
          if (filterTree != null)
          {
            filter = filterTree.FilterControl;
          }
        }

        if (filter != null)
        {
          filterGroup = filter.FilterGroup;
        }
      }
      return filterGroup;
    }

    /// <summary>
    /// Appends the predefined filter items from the controller to the caller's list, then lets the
    /// controller fill the command states in the caller's args.
    /// </summary>
    internal void UpdatePredefAnalysisFilters(List<TraceMenuItem> predefAnalysisFilterMenuItems, UpdateCommandUIArgs analysisFilterAddCommandsArgs)
    {
      // get predef events on UI thread
      UpdateMenuItemsUIArgs updateMenuItemArgs = new UpdateMenuItemsUIArgs(ControlCommand.PredefAnalysisFilter);
      mTraceViewController.OnUpdateUIMenuItem(updateMenuItemArgs);

      foreach (TraceMenuItem item in updateMenuItemArgs.MenuItems)
      {
        predefAnalysisFilterMenuItems.Add(item);
      }

      mTraceViewController.OnUpdateUICommand(analysisFilterAddCommandsArgs);
    }

    #endregion

    // convoluted way to enable focus to filter tree after clicking on an empty panel or groups
    private void FilterView_Resize(object sender, EventArgs e)
    {
      // If focus sits on a predefined filter group or a checkbox, a resize moves it to the filter
      // panel.
      if (this.ActiveControl != this.mAnalysisFilterPanel)
      {
        if (this.ActiveControl is PredefFilterGroup || this.ActiveControl is CheckBox)
          this.ActiveControl = this.mAnalysisFilterPanel as Control;        
      }
    }

    private void AnalysisFilterView_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Help is shown only when a host application is present.
      if (mTraceViewController.TraceHostApplication != null)
      {
        mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.AnalysisFilterView);
      }
    }

    private void mAddConditionToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
    {
      // Rebuilt on every opening so the predefined items and command visibility match the current
      // controller state.
      InitializeContextMenu();
    }

    /// <summary>
    /// Records which conditions were cut or copied: the source group and filter ids plus the
    /// condition ids; Copy false marks a cut, whose source conditions ClearFilterConditionExchange
    /// can remove.
    /// </summary>
    internal class ConditionExchange
    {
      internal int FilterID { get; private set; }
      internal int GroupID { get; private set; }
      internal List<int> ConditionIDs { get; private set; }
      internal bool Copy { get; set; }

      internal ConditionExchange(int groupID, int filterID, bool copy)
      {
        this.FilterID = filterID;
        this.GroupID = groupID;
        this.ConditionIDs = new List<int>();
        this.Copy = copy;
      }
    }

  }
}
