using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Vector.CommonUtilities.Forms;
using JaldaNex.Trace;
using DevComponents.DotNetBar;

namespace JaldaNex.Trace
{
     /// <summary>
     /// UserControl used for displaying filter groups
     /// </summary>
     internal partial class AnalysisFilterGroup : UserControl
     {

         #region Members

         INativeTraceFilterService mTraceFilterService;

         AnalysisFilterGroupData mAnalysisFilterGroupData;

         AnalysisFilterView mFilterView;

         List<AnalysisFilter> mFilters;

         ContextMenuStrip mFilterContextMenu;

         bool mInitInProgress;

         #endregion

         #region Constructor

         public AnalysisFilterGroup(AnalysisFilterGroupData filterGroupData, ContextMenuStrip groupContextMenu, ContextMenuStrip filterContextMenu, INativeTraceFilterService filterService, AnalysisFilterView filterView)
         {
             // Stays true until the constructor ends, so the checkbox and expand handlers fired by
             // the initial values below do not write those values back to the service.
             mInitInProgress = true;

             mFilters = new List<AnalysisFilter>();
             InitializeComponent();

             mTraceFilterService = filterService;
             mFilterView = filterView;
             // assign context menus
             this.ContextMenuStrip = groupContextMenu;
             mFilterContextMenu = filterContextMenu;
             mAnalysisFilterGroupData = filterGroupData;
             mExpandablePanelIntern.TitleText = filterGroupData.Name;
             mTitleCheckBox.Checked = filterGroupData.Enabled;
             mExpandablePanelIntern.Expanded = filterGroupData.Expanded;

             // add filters
             foreach (AnalysisFilterData fd in mAnalysisFilterGroupData.Filters)
             {
                 AddFilterInternal(fd);
             }

             // initial calculation of group dimensions
             AdjustPanelGroupSize();

             mInitInProgress = false;
         }

         #endregion

         #region Properties

         internal int GroupID { get { return mAnalysisFilterGroupData.ID; } }

         internal INativeTraceFilterService TraceFilterService { get { return mTraceFilterService; } }

         internal string GroupName { get { return mAnalysisFilterGroupData.Name; } }

         internal List<AnalysisFilter> Filters { get { return mFilters; } }

         /// <summary>
         /// locks the AnalysisFilterGroup for updates
         /// </summary>
         internal bool GUIUpdateLocked { get { return mFilterView.GUIUpdateLocked; } set { mFilterView.GUIUpdateLocked = value; } }

         #endregion

         #region Methods

         /// <summary>
         /// adds a new filter condition - used for context menu callback
         /// </summary>
         internal void AddFilter(bool isStopFilter)
         {
             // lock GUI update to redraw comboboxes only once
             GUIUpdateLocked = true;

             // add new filter condition in database and do not update GUI
             AnalysisFilterData filterData = mTraceFilterService.AddFilter(mAnalysisFilterGroupData.ID, isStopFilter);

             AddFilterInternal(filterData);

             AdjustPanelGroupSize();

             // unlock GUI update
             GUIUpdateLocked = false;
         }

         /// <summary>
         /// removes a filter - used for context menu callback
         /// </summary>
         internal void RemoveFilter(AnalysisFilter filter)
         {
             // Passed by ref, so the service can change it. The GUI update is deferred here and
             // done once the lock below is released.
             bool newState = filter.FilterEnabled;

             GUIUpdateLocked = true;

             // delete grid condition from database and do not update GUI
             if (mTraceFilterService.RemoveFilterCondition(mAnalysisFilterGroupData.ID, filter.FilterID, null/*all conditions*/, false/*do not execute GUI update now*/, ref newState))
             {
                 // try to select next filter otherwise select prior filter
                 if (!filter.SelectNextFilter(true /*forward*/, true /* exclude current filter*/))
                 {
                     filter.SelectNextFilter(false /*prior*/, true /* exclude current filter*/);
                 }
                 // The selection is moved before the filter leaves the list and the panel, so the
                 // search for a neighbour still starts from the filter's own position.
                 mFilters.Remove(filter);
                 mExpandablePanelIntern.Controls.Remove(filter);
                 // perform the dispose here to remove the selection border
                 filter.Dispose();

                 AdjustPanelGroupSize();
             }
             // Released whether or not the service removed the filter, so a failed removal does
             // not leave the view locked.
             GUIUpdateLocked = false;
         }

         /// <summary>
         /// remove one or all conditions from GUI
         /// </summary>
         /// <param name="filterID">The filter id containing the conditions</param>
         /// <param name="conditionIDs">The list of conditions to be removed. Empty means all conditions</param>
         internal void RemoveConditions(int filterID, List<int> conditionIDs)
         {
             // find filter
             foreach (AnalysisFilter filter in mFilters)
             {
                 // Only the first filter with a matching ID is changed.
                 if (filter.FilterID == filterID)
                 {
                     filter.RemoveConditions(conditionIDs);
                     break;
                 }
             }
         }

         /// <summary>
         /// renames a filter group - used for context menu callback
         /// </summary>
         /// <param name="newName">new name if the filter group</param>
         internal void RenameFilterGroup(string newName)
         {
             // The local name and the title change only when the service accepts the new name.
             if (mTraceFilterService.RenameFilterGroup(mAnalysisFilterGroupData.ID, newName))
             {
                 mAnalysisFilterGroupData.Name = newName;
                 mExpandablePanelIntern.TitleText = newName;
             }
         }

         /// <summary>
         /// Uses two indices for the group and its checkbox, then one or more per filter, and
         /// returns the next free index. Example: 5 gives the group 5, the checkbox 6, and the
         /// first filter starts at 7.
         /// </summary>
         internal int AdjustTabOrder(int index)
         {
             TabStop = true;  // only to give the focus to the control
             TabIndex = index;
             index++;
             mTitleCheckBox.TabIndex = index;  // to give the focus to the activation checkbox
             index++;
             foreach (AnalysisFilter filter in mFilters)
             {
                 index = filter.AdjustTabOrder(index);
             }
             return index;
         }

         /// <summary>
         /// internal method for adding a filter to the control
         /// </summary>
         /// <param name="filterData">filter data for the filter to be added. No action when null.></param>
         private void AddFilterInternal(AnalysisFilterData filterData)
         {
             // A null from the service adds nothing, and the caller still resizes the group.
             if (filterData != null)
             {
                 // create analysis filter user control
                 AnalysisFilter filter = new AnalysisFilter(filterData, this, mFilterView, mFilterContextMenu);

                 // anchor to top and fill horizontal available space
                 filter.Dock = DockStyle.Top;

                 //
                 // add control to group
                 //
                 mExpandablePanelIntern.SuspendLayout();

                 // Docking lays out children from the end of the collection, so moving each new
                 // filter to index 0 places it below the filters already added. Filters therefore
                 // appear top to bottom in the order they were added.
                 mExpandablePanelIntern.Controls.Add(filter);
                 // Set the z-order of the group control in order to have
                 // the groups sorted from the last to the first one.
                 mExpandablePanelIntern.Controls.SetChildIndex(filter, 0);

                 mExpandablePanelIntern.ResumeLayout();

                 // Any later height change of the filter, such as added or removed conditions,
                 // resizes the whole group.
                 filter.SizeChanged += new EventHandler(this.FilterSizeChanged);

                 // The list order matches the display order, which SelectFilter and AdjustTabOrder
                 // rely on for first, last and tab sequence.
                 mFilters.Add(filter);
             }
         }

         /// <summary>
         /// gets called after filter group expand state has been changed
         /// </summary>
         private void mExpandablePanelIntern_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
         {
             mTitleCheckBox.Visible = true;

             // During construction the expand state comes from the stored data, so it is not
             // stored again.
             if (mInitInProgress)
                 return;

             // adjust group panel to find elements
             if (mExpandablePanelIntern.Expanded)
                 AdjustPanelGroupSize();

             // store expand states
             mTraceFilterService.ExpandFilterGroup(true, mAnalysisFilterGroupData.ID, mExpandablePanelIntern.Expanded);
         }

         /// <summary>
         /// gets called after filter has changed its size
         /// </summary>
         private void FilterSizeChanged(object sender, EventArgs e)
         {
             AdjustPanelGroupSize();
         }

         private void mExpandablePanelIntern_SizeChanged(object sender, EventArgs e)
         {
             // The panel fills this control, so when it collapses to its title bar, this control
             // shrinks with it. Assigning the size it already has raises no further resize.
             Size = new System.Drawing.Size(mExpandablePanelIntern.Width, mExpandablePanelIntern.Height);
         }

         /// <summary>
         /// gets called after the condition title checkbox state has changed
         /// </summary>
         private void mTitleCheckBox_CheckedChanged(object sender, EventArgs e)
         {
             if (mInitInProgress)
                 return;

             // titlebox controls all filters so id = -1 is passed
             mTraceFilterService.EnableFilterCondition(mAnalysisFilterGroupData.ID, -1, mTitleCheckBox.Checked);
         }

         #endregion

         #region Public Interface

         /// <summary>
         /// changes the filter's group state
         /// </summary>
         internal void Activate()
         {
             // Toggling raises CheckedChanged, which sends the new state to the service.
             mTitleCheckBox.Checked = !mTitleCheckBox.Checked;
         }

         /// <summary>
         /// fetches the title condition state
         /// </summary>
         internal bool IsActive()
         {
             return mTitleCheckBox.Checked;
         }

         // jump to the first/last filter of the next/prior filter group
         internal void SelectNextFilterGroup(bool forward)
         {
             // Follows the view's tab order and returns null at either end. A neighbour that is
             // not a filter group is ignored.
             Control currentControl = mFilterView.GetNextControl(this, forward);

             if (currentControl != null)
             {
                 AnalysisFilterGroup selectedGroup = currentControl as AnalysisFilterGroup;
                 if (selectedGroup != null)
                     selectedGroup.SelectFilter(!forward /* jump to last instead*/);
             }
         }

         // jump to first/last filter of this filter group
         internal void SelectFilter(bool selectLast)
         {
             // An empty group selects nothing.
             if (mFilters.Count > 0)
                 mFilters[selectLast ? mFilters.Count - 1 : 0].SelectFilterCondition(selectLast);
         }

         #endregion

         #region helper

         /// <summary>
         /// adjusts group size to its contents
         /// </summary>
         private void AdjustPanelGroupSize()
         {
             // A collapsed group is left at its current size. Expanding it later runs this again
             // from the ExpandedChanged handler.
             if (mExpandablePanelIntern.Expanded)
             {
                 // Worked example: filters of 40 and 60 pixels and a TitleHeight of 23 give 100 +
                 // (int)27.6 = 127. The cast truncates toward zero.
                 int height = 0;

                 // sum up child control heights
                 foreach (AnalysisFilter filter in mFilters)
                     height += filter.Height;

                 // adjust group control height
                 this.Size = new System.Drawing.Size(this.Size.Width, height + (int)(1.2 * mExpandablePanelIntern.TitleHeight));
             }
         }
         #endregion

     }
}
