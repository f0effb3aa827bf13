using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using JaldaNex.Trace.ContextMenu;
using JaldaNex.Trace.TraceRecords;
using DevExpress.Utils;

namespace JaldaNex.Trace
{
  /// <summary>
  /// GUI class of an analysis filter. Creates and manages the GUI instance of a filter.
  /// Displays the filter conditions and offers GUI possibilities for parameter changes.
  /// </summary>
  internal class AnalysisFilter : UserControl
  {
    #region Internal Attributes
    /// <summary>
    /// The filter group managing the filter.
    /// </summary>
    internal AnalysisFilterGroup FilterGroup
    {
      get
      {
        return mFilterGroup;
      }
    }

    /// <summary>
    /// The ID of the filter.
    /// </summary>
    internal int FilterID
    {
      get
      {
        return mAnalysisFilterData.ID;
      }
    }

    /// <summary>
    /// The enabled state of the filter. Setting the state does not notify the filter service.
    /// </summary>
    internal bool FilterEnabled
    {
      get
      {
        return mFilterCheckBox.Checked;
      }
      set
      {
        // The flag makes mFilterCheckBox_CheckedChanged return early, so this setter changes only
        // the check box and not the service state.
        mInitInProgress = true;
        mFilterCheckBox.Checked = value;
        mInitInProgress = false;
      }
    }

    /// <summary>
    /// The condition nodes of the filter.
    /// </summary>
    internal TreeListNodes Conditions
    {
      get
      {
        return mFilterConditionsTreeView.RootNode.Nodes;
      }
    }

    /// <summary>
    /// The drag sender.
    /// </summary>
    internal static Control DragControl { get; set; }
    #endregion

    #region Private Attributes
    /// <summary>
    /// The filter group managing the filter.
    /// </summary>
    private AnalysisFilterGroup mFilterGroup = null;

    /// <summary>
    /// The filter data of the filter.
    /// </summary>
    private AnalysisFilterData mAnalysisFilterData = null;

    /// <summary>
    /// The filter view managing the filter group that manages this filter.
    /// </summary>
    private AnalysisFilterView mFilterView = null;

    /// <summary>
    /// This flag indicates, if a drag operation is running.
    /// </summary>
    private bool mDragInProgress = false;

    /// <summary>
    /// Indicates, if the initialization of the filter is still running. Used to reduce the
    /// number of table write acceses if adding a filter.
    /// </summary>
    private bool mInitInProgress = false;

    private System.ComponentModel.IContainer components = null;
    private CheckBox mFilterCheckBox;
    private Label mHintLabel;
    private AnalysisFilter.FilterConditionsTree mFilterConditionsTreeView;
    private TreeListColumn mFilterTreeColumn;
    private TraceToolTipController mDescrToolTipController;
    #endregion

    #region Construction/Destruction
    public AnalysisFilter(AnalysisFilterData filterData, AnalysisFilterGroup filterGroup,
      AnalysisFilterView filterView, ContextMenuStrip contextMenu)
    {
      // The flag is set before InitializeComponent wires CheckedChanged and stays set until the
      // end. Setting the check box from filterData therefore sends nothing back to the service.
      mInitInProgress = true;
      InitializeComponent();

      mAnalysisFilterData = filterData;
      mFilterGroup = filterGroup;
      mFilterView = filterView;

      ContextMenuStrip = contextMenu;
      mFilterConditionsTreeView.ContextMenuStrip = contextMenu;

      mHintLabel.Text = ResourcesTrace.DropLinesToFilter;

      mFilterConditionsTreeView.SelectImageList = AnalysisFilterView.mGlobalEventImages;
      // add the pass/stop node
      if (filterData.IsStopFilter)
        mFilterConditionsTreeView.RootNode.SetValue(0, ResourcesTrace.mStopFilterStr);
      else
        mFilterConditionsTreeView.RootNode.SetValue(0, ResourcesTrace.mPassFilterStr);

      mFilterCheckBox.Checked = filterData.Enabled;
      mFilterConditionsTreeView.FilterControl = this;

      // add the conditions with the given condition info
      AddConditions(filterData.Conditions, true, false);

      // reset the selection
      mFilterConditionsTreeView.Selection.Clear();
      mInitInProgress = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.mFilterCheckBox = new System.Windows.Forms.CheckBox();
      this.mHintLabel = new System.Windows.Forms.Label();
      this.mFilterConditionsTreeView = new AnalysisFilter.FilterConditionsTree();
      this.mFilterTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mDescrToolTipController = new TraceToolTipController(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.mFilterConditionsTreeView)).BeginInit();
      this.SuspendLayout();
      // 
      // mFilterCheckBox
      // 
      this.mFilterCheckBox.AutoSize = true;
      this.mFilterCheckBox.Location = new System.Drawing.Point(4, 4);
      this.mFilterCheckBox.Name = "mFilterCheckBox";
      this.mFilterCheckBox.Size = new System.Drawing.Size(15, 14);
      this.mFilterCheckBox.TabIndex = 0;
      this.mFilterCheckBox.TabStop = false;
      this.mFilterCheckBox.UseVisualStyleBackColor = true;
      this.mFilterCheckBox.CheckedChanged += new System.EventHandler(this.mFilterCheckBox_CheckedChanged);
      // 
      // mHintLabel
      // 
      this.mHintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.mHintLabel.AutoEllipsis = true;
      this.mHintLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.mHintLabel.Location = new System.Drawing.Point(18, 21);
      this.mHintLabel.Name = "mHintLabel";
      this.mHintLabel.Size = new System.Drawing.Size(161, 13);
      this.mHintLabel.TabIndex = 0;
      this.mHintLabel.Text = "mHintLabel";
      // 
      // mFilterConditionsTreeView
      // 
      this.mFilterConditionsTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.mFilterConditionsTreeView.Appearance.Row.BackColor = System.Drawing.SystemColors.Window;
      this.mFilterConditionsTreeView.Appearance.Row.Options.UseBackColor = true;
      this.mFilterConditionsTreeView.BestFitVisibleOnly = true;
      this.mFilterConditionsTreeView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.mFilterConditionsTreeView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
        this.mFilterTreeColumn});
      this.mFilterConditionsTreeView.Location = new System.Drawing.Point(20, 4);
      this.mFilterConditionsTreeView.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mFilterConditionsTreeView.LookAndFeel.UseWindowsXPTheme = true;
      this.mFilterConditionsTreeView.Name = "mFilterConditionsTreeView";
      this.mFilterConditionsTreeView.BeginUnboundLoad();
      this.mFilterConditionsTreeView.AppendNode(new object[] {
        null}, -1);
      this.mFilterConditionsTreeView.EndUnboundLoad();
      this.mFilterConditionsTreeView.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
      this.mFilterConditionsTreeView.OptionsBehavior.Editable = false;
      this.mFilterConditionsTreeView.OptionsMenu.EnableColumnMenu = false;
      this.mFilterConditionsTreeView.OptionsMenu.EnableFooterMenu = false;
      this.mFilterConditionsTreeView.OptionsSelection.MultiSelect = true;
      this.mFilterConditionsTreeView.OptionsView.ShowColumns = false;
      this.mFilterConditionsTreeView.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
      this.mFilterConditionsTreeView.OptionsView.ShowHorzLines = false;
      this.mFilterConditionsTreeView.OptionsView.ShowIndicator = false;
      this.mFilterConditionsTreeView.OptionsView.ShowRoot = false;
      this.mFilterConditionsTreeView.OptionsView.ShowVertLines = false;
      this.mFilterConditionsTreeView.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
      this.mFilterConditionsTreeView.Size = new System.Drawing.Size(152, 18);
      this.mFilterConditionsTreeView.TabIndex = 15;
      this.mFilterConditionsTreeView.ToolTipController = this.mDescrToolTipController;
      this.mFilterConditionsTreeView.UseDisabledStatePainter = false;
      this.mFilterConditionsTreeView.VertScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Never;
      this.mFilterConditionsTreeView.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.mFilterConditionsTreeView_BeforeDragNode);
      this.mFilterConditionsTreeView.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.mFilterConditionsTree_AfterExpand);
      this.mFilterConditionsTreeView.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.mFilterConditionsTree_AfterCollapse);
      this.mFilterConditionsTreeView.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.mFilterConditionsTreeView_CalcNodeDragImageIndex);
      this.mFilterConditionsTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.FilterControl_DragDrop);
      this.mFilterConditionsTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.FilterControl_DragEnter);
      this.mFilterConditionsTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.FilterControl_DragOver);
      this.mFilterConditionsTreeView.DoubleClick += new System.EventHandler(this.mFilterConditionsTree_DoubleClick);
      this.mFilterConditionsTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mFilterConditionsTreeView_MouseDown);
      this.mFilterConditionsTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mFilterConditionsTreeView_MouseMove);
      // 
      // mFilterTreeColumn
      // 
      this.mFilterTreeColumn.Caption = "treeListColumn1";
      this.mFilterTreeColumn.FieldName = "mConditionTreeColumn";
      this.mFilterTreeColumn.MinWidth = 33;
      this.mFilterTreeColumn.Name = "mFilterTreeColumn";
      this.mFilterTreeColumn.OptionsColumn.AllowEdit = false;
      this.mFilterTreeColumn.OptionsColumn.AllowFocus = false;
      this.mFilterTreeColumn.OptionsColumn.AllowMove = false;
      this.mFilterTreeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.mFilterTreeColumn.OptionsColumn.AllowSize = false;
      this.mFilterTreeColumn.OptionsColumn.AllowSort = false;
      this.mFilterTreeColumn.OptionsColumn.ReadOnly = true;
      this.mFilterTreeColumn.Visible = true;
      this.mFilterTreeColumn.VisibleIndex = 0;
      this.mFilterTreeColumn.Width = 106;
      // 
      // mDescrToolTipController
      // 
      this.mDescrToolTipController.Appearance.BackColor = System.Drawing.SystemColors.Info;
      this.mDescrToolTipController.Appearance.ForeColor = System.Drawing.SystemColors.InfoText;
      this.mDescrToolTipController.Appearance.Options.UseBackColor = true;
      this.mDescrToolTipController.Appearance.Options.UseForeColor = true;
      this.mDescrToolTipController.AppearanceTitle.BackColor = System.Drawing.SystemColors.Info;
      this.mDescrToolTipController.AppearanceTitle.ForeColor = System.Drawing.SystemColors.InfoText;
      this.mDescrToolTipController.AppearanceTitle.Options.UseBackColor = true;
      this.mDescrToolTipController.AppearanceTitle.Options.UseForeColor = true;
      this.mDescrToolTipController.AutoPopDelay = 300000;
      this.mDescrToolTipController.MaxWidth = 500;
      this.mDescrToolTipController.UseNativeLookAndFeel = true;
      this.mDescrToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.mDescrToolTipController_GetActiveObjectInfo);
      // 
      // AnalysisFilter
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.mFilterConditionsTreeView);
      this.Controls.Add(this.mFilterCheckBox);
      this.Controls.Add(this.mHintLabel);
      this.DoubleBuffered = true;
      this.ForeColor = System.Drawing.SystemColors.ControlText;
      this.Name = "AnalysisFilter";
      this.Size = new System.Drawing.Size(180, 40);
      this.Load += new System.EventHandler(this.FilterControl_Load);
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FilterControl_DragDrop);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FilterControl_DragEnter);
      this.DragOver += new System.Windows.Forms.DragEventHandler(this.FilterControl_DragOver);
      ((System.ComponentModel.ISupportInitialize)(this.mFilterConditionsTreeView)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region Public Interface
    /// <summary>
    /// Returns the conditions that are currently selected.
    /// </summary>
    internal List<AnalysisFilterCondition> SelectedConditions
    {
      get
      {
        return mFilterConditionsTreeView.SelectedConditions;
      }
    }

    /// <summary>
    /// Removes a list of conditions from the filter.
    /// </summary>
    /// <param name="filterConditionIDs">The condition IDs to delete.</param>
    internal void RemoveConditions(List<int> filterConditionIDs)
    {
      mFilterConditionsTreeView.RemoveConditions(filterConditionIDs);
    }

    /// <summary>
    /// Removes a list of conditions from the filter.
    /// </summary>
    /// <param name="filterConditions">The conditions to delete.</param>
    internal void RemoveConditions(List<AnalysisFilterCondition> filterConditions)
    {
      mFilterConditionsTreeView.RemoveConditions(filterConditions);
    }

    /// <summary>
    /// Adds new filter conditions to the filter at the specified position and initializes
    /// the conditions for editing.
    /// </summary>
    /// <param name="index">The filter index to add the condition.</param>
    internal void AddFilterConditions(int index)
    {
      FilterGroup.GUIUpdateLocked = true;

      List<AnalysisFilterConditionData> newConditions = new List<AnalysisFilterConditionData>();
      mFilterGroup.TraceFilterService.AddFilterConditions(
        this.FilterGroup.GroupID, mAnalysisFilterData.ID, index, newConditions);

      AddConditions(newConditions, false, true);
      FilterGroup.GUIUpdateLocked = false;
    }

    /// <summary>
    /// Adjusts the tab order of all filter instances of the filter.
    /// </summary>
    /// <param name="index">The start index for the tab order.</param>
    /// <returns>The next available tab order index.</returns>
    internal int AdjustTabOrder(int index)
    {
      // The control and its tree share one tab index, and one slot is used per filter. Example:
      // index 3 sets both to 3 and returns 4.
      TabIndex = index;
      mFilterConditionsTreeView.TabIndex = index;
      index++;

      return index;
    }

    /// <summary>
    /// Selects the next or previous filter of the group, or the next filter group.
    /// </summary>
    /// <param name="forward">Sets the selection direction.</param>
    /// <param name="stopOnGroupEnd">If true, no other filter group is selected.</param>
    internal bool SelectNextFilter(bool forward, bool stopOnGroupEnd)
    {
      Control control = mFilterGroup.GetNextControl(this, forward);
      if (control != null)
      {
        AnalysisFilter filterControl = control as AnalysisFilter;
        if (filterControl != null)
        {
          // Moving backward lands on the previous filter's last condition and moving forward lands
          // on its root, so arrow navigation reads as one continuous list.
          filterControl.SelectFilterCondition(!forward);
          return true;
        }
      }

      // When the group has no further filter, the next group is selected unless stopOnGroupEnd is
      // set. False is returned only in that stopped case.
      if (!stopOnGroupEnd)
      {
        mFilterGroup.SelectNextFilterGroup(forward);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Selects the root filter condition or the last filter condition. Drops the focus
    /// to the filter condition tree.
    /// </summary>
    /// <param name="selectLast">Select the last condition if true, otherwise root.</param>
    internal void SelectFilterCondition(bool selectLast)
    {
      // The last condition is chosen only if the root is expanded and has children. Otherwise the
      // root is selected.
      if (selectLast && mFilterConditionsTreeView.RootNode.Expanded && mFilterConditionsTreeView.RootNode.LastNode != null)
        mFilterConditionsTreeView.RootNode.LastNode.Selected = true;
      else
        mFilterConditionsTreeView.RootNode.Selected = true;

      mFilterConditionsTreeView.Select();
    }

    /// <summary>
    /// Cuts the selected filter conditions.
    /// </summary>
    internal void CutSelectedConditions()
    {
      InitializeFilterConditionExchange(false);
    }

    /// <summary>
    /// Copys the selected filter conditions.
    /// </summary>
    internal void CopySelectedConditions()
    {
      InitializeFilterConditionExchange(true);
    }

    /// <summary>
    /// Stores the IDs of the selected conditions in a new exchange object of the filter view.
    /// </summary>
    /// <param name="copy">True for copying, false for moving the conditions.</param>
    private void InitializeFilterConditionExchange(bool copy)
    {
      // Any previous exchange is replaced. A cut only records the condition IDs here and removes
      // nothing.
      mFilterView.FilterConditionExchange = new AnalysisFilterView.ConditionExchange(
        FilterGroup.GroupID, mAnalysisFilterData.ID, copy);

      foreach (AnalysisFilterCondition condition in mFilterConditionsTreeView.SelectedConditions)
        mFilterView.FilterConditionExchange.ConditionIDs.Add(condition.ConditionID);
    }

    /// <summary>
    /// Pastes the filter conditions.
    /// </summary>
    internal void PasteSelectedConditions()
    {
      if (mFilterGroup == null || mFilterView.FilterConditionExchange == null || mFilterGroup.TraceFilterService == null)
        return;

      FilterGroup.GUIUpdateLocked = true;

      mFilterView.StartFilterConditionExchange();
      AnalysisFilterView.ConditionExchange exchange = mFilterView.FilterConditionExchange;

      List<AnalysisFilterConditionData> newConditionInfos = new List<AnalysisFilterConditionData>();
      bool result = mFilterGroup.TraceFilterService.CopyFilterConditions(
        exchange.GroupID, exchange.FilterID, exchange.ConditionIDs, FilterGroup.GroupID, 
        mAnalysisFilterData.ID, newConditionInfos);

      if (result)
      {
        AddConditions(newConditionInfos, false, false);
        // The exchange is cleared with true only when the source filter or group differs from this
        // filter.
        mFilterView.ClearFilterConditionExchange((exchange.GroupID != FilterGroup.GroupID) || (exchange.FilterID != this.mAnalysisFilterData.ID));
      }

      mFilterView.StopFilterConditionExchange(result);
      mFilterConditionsTreeView.Focus();
      FilterGroup.GUIUpdateLocked = false;
    }

    /// <summary>
    /// Edits the first selected condition via a dialog.
    /// </summary>
    /// <returns>True, if successfull.</returns>
    private bool EditSelectedCondition(bool editValue)
    {
      // Only the first selected condition is edited. Nothing is done without a service or without
      // a selection.
      if (mFilterGroup == null || mFilterGroup.TraceFilterService == null || mFilterConditionsTreeView.SelectedConditions.Count == 0)
        return false;

      string edited = "";
      string editedDescr = "";
      bool isEventCondition = false;
      AnalysisFilterCondition filterCondition = mFilterConditionsTreeView.SelectedConditions[0];

      // release the mouse capture before the edit
      mFilterConditionsTreeView.Capture = false;

      if (mFilterGroup.TraceFilterService.EditFilterCondition(FilterGroup.GroupID,
        mAnalysisFilterData.ID, filterCondition.ConditionID, editValue, false, false, out edited, out editedDescr, ref isEventCondition))
      {
        // A name edit replaces the node text. A value edit changes only the image. The description
        // is updated in both cases.
        if (!editValue)
          filterCondition.SetValue(0, edited);
        else
          filterCondition.ResetImage(isEventCondition);

        filterCondition.CondDescription = editedDescr;
        mFilterConditionsTreeView.SelectSingleNode(filterCondition);

        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Edits the first selected condition via a dialog.
    /// </summary>
    /// <returns>True, if successfull.</returns>
    internal bool EditSelectedConditions()
    {
      return EditSelectedCondition(false);
    }

    /// <summary>
    /// Edits the first selected condition value via a dialog.
    /// </summary>
    /// <returns>True, if successfull.</returns>
    internal bool EditSelectedConditionsValue()
    {
      return EditSelectedCondition(true);
    }

    /// <summary>
    /// Adds a list of filterconditions to the filter.
    /// </summary>
    /// <param name="newConditionInfos">Contains a description of conditions to add.</param>
    /// <param name="initialization">Indicates, if the conditions are added due to an
    /// initialization of the filter.</param>
    /// <param name="condConfRequired">Indicates, that after adding the condition a
    /// dialog for configuring the condition is required.</param>
    private void AddConditions(IList<AnalysisFilterConditionData> newConditionInfos,
      bool initialization, bool condConfRequired)
    {
      // An empty list changes nothing, not even the selection or the focus.
      if (newConditionInfos.Count > 0)
      {
        mFilterConditionsTreeView.Selection.Clear();

        // add the conditions
        List<AnalysisFilterCondition> newFilterConditions = 
          new List<AnalysisFilterCondition>();

        // create all nodes first and switch off drawing
        mFilterConditionsTreeView.BeginUpdate();

        TreeListNode node;
        AnalysisFilterCondition filterCondition;
        foreach (AnalysisFilterConditionData newConditionInfo in newConditionInfos)
        {
          // add the filter as a node in the ConditionsTreeView, Root element
          node = mFilterConditionsTreeView.AppendNode(
            new object[] { newConditionInfo.Name }, mFilterConditionsTreeView.RootNode);

          filterCondition = node as AnalysisFilterCondition;
          if (filterCondition != null)
          {
            filterCondition.Initialize(newConditionInfo);

            // save the new node in the new filters list
            newFilterConditions.Add(filterCondition);

            // select the new condition
            if (!initialization)
              filterCondition.Selected = true;
          }
        }
        // ExpandAll runs after EndUpdate and raises AfterExpand, which also calls
        // AdjustControlSizeAndImage.
        mFilterConditionsTreeView.EndUpdate();

        // expand all conditions
        this.mFilterConditionsTreeView.ExpandAll();
        // adjust the size of the filter control
        AdjustControlSizeAndImage();

        if (condConfRequired)
        {
          string edited = "";
          string editedDescr = "";
          bool isEventCondition = false;
          
          // edit each added condition
          foreach (AnalysisFilterCondition condition in newFilterConditions)
          {
            // Each new condition opens its own configuration dialog in list order. It is selected
            // afterwards whether or not the edit succeeded, so the last added condition ends up
            // selected.
            if (mFilterGroup.TraceFilterService.EditFilterCondition(FilterGroup.GroupID,
              mAnalysisFilterData.ID, condition.ConditionID, true, false, true, out edited,
              out editedDescr, ref isEventCondition))
            {
              condition.ResetImage(isEventCondition);
              condition.CondDescription = editedDescr;
            }

            mFilterConditionsTreeView.Selection.Clear();
            condition.Selected = true;
          }
        }

        if (!initialization)
          mFilterConditionsTreeView.Select();

      }
    }

    /// <summary>
    /// Adjusts the sizes of the filter GUI controls to the current sizes of filter condition labels.
    /// </summary>
    private void mFilterConditionsTree_AfterExpand(object sender, NodeEventArgs e)
    {
      AdjustControlSizeAndImage();
    }

    /// <summary>
    /// Adjusts the sizes of the filter GUI controls to the current sizes of filter condition labels.
    /// </summary>
    private void mFilterConditionsTree_AfterCollapse(object sender, NodeEventArgs e)
    {
      AdjustControlSizeAndImage();
    }

    /// <summary>
    /// Adjusts the sizes of the filter GUI controls to the current sizes of filter condition labels.
    /// </summary>
    internal void AdjustControlSizeAndImage()
    {
      mFilterConditionsTreeView.SetBestFitHeight();

      mHintLabel.Visible = Conditions.Count == 0;

      int treeBottom, decorBottom, imageIndex;

      if (mHintLabel.Visible)
      {
        mHintLabel.Location =
          new Point(mHintLabel.Location.X, mFilterConditionsTreeView.Bottom + mFilterConditionsTreeView.Margin.Bottom);

        // AutoSize is switched on only to measure the label's natural height. It is then switched
        // off so the label can take the tree's width with that height.
        mHintLabel.AutoSize = true;
        Size size = mHintLabel.Size;
        decorBottom = size.Height;
        mHintLabel.AutoSize = false;
        mHintLabel.Size = new Size(mFilterConditionsTreeView.Size.Width, decorBottom);

        treeBottom = mHintLabel.Bottom;
      }
      else
      {
        treeBottom = mFilterConditionsTreeView.Bottom;
      }

      // The control ends at the hint label's bottom when the filter is empty and at the tree's
      // bottom otherwise.
      this.Size = new Size(this.Size.Width, treeBottom);

      // Image index: stop filters start at 0 and pass filters at 3. Add 1 when the filter has
      // conditions and 1 more when the root is expanded. Example: an expanded pass filter with
      // conditions uses 5, and an empty stop filter uses 0.
      imageIndex = mAnalysisFilterData.IsStopFilter ? 0 : 3;
      if (mFilterConditionsTreeView.RootNode.LastNode != null)
      {
        imageIndex++;
        if (mFilterConditionsTreeView.RootNode.Expanded)
          imageIndex++;
      }
      mFilterConditionsTreeView.RootNode.ImageIndex = imageIndex;
      mFilterConditionsTreeView.RootNode.SelectImageIndex = imageIndex;
    }

    /// <summary>
    /// Event handler for loading filter controls. Adjusts the sizes of the controls to the contents.
    /// </summary>
    private void FilterControl_Load(object sender, EventArgs e)
    {
      AdjustControlSizeAndImage();
    }
    #endregion

    #region Drag and Drop
    /// <summary>
    /// Adjust the drag drop effects depening on filterview and drag keys.
    /// </summary>
    /// <param name="e"></param>
    private void CalculateDragDropEffects(DragEventArgs e)
    {
      // An effect of None set by the service's FilterDragEnter or FilterDragOver is kept, so the
      // service decides whether a drop is possible at all.
      if (e.Effect == DragDropEffects.None)
      {
        return;
      }
      // Bit 4 of KeyState is Shift and bit 8 is Ctrl. Shift forces a move and Ctrl forces a copy
      // when allowed. Otherwise a drag from this view moves and any other drag copies.
      if (((e.KeyState & 4) == 4) && ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move))
      {
        e.Effect = DragDropEffects.Move;
      }
      else if (((e.KeyState & 8) == 8) && ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy))
      {
        e.Effect = DragDropEffects.Copy;
      }
      else if (AnalysisFilter.DragControl == mFilterView && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
      {
        e.Effect = DragDropEffects.Move;
      }
      else if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
      {
        e.Effect = DragDropEffects.Copy;
      }
      else
      {
        e.Effect = DragDropEffects.None;
      }
    }

    /// <summary>
    /// Drag drop event for the filter. Copies or moves the dragged condition IDs to the filter.
    /// </summary>
    private void FilterControl_DragDrop(object sender, DragEventArgs e)
    {
      // don't allow to reenter the drop while a drop is already running
      if (mDragInProgress)
        return;

      if (mFilterGroup != null && mFilterGroup.TraceFilterService != null)
      {
        FilterGroup.GUIUpdateLocked = true;

        AnalysisFilterView.ConditionExchange exchange = mFilterView.FilterConditionExchange;
        bool dragInProgress = exchange != null;

        if (dragInProgress)
          mFilterView.StartFilterConditionExchange();

        // add the dropped conditions to the fiter
        List<AnalysisFilterConditionData> newConditionInfos = new List<AnalysisFilterConditionData>();

        mFilterGroup.TraceFilterService.FilterDragDrop(mAnalysisFilterData.ID,
          FilterGroup.GroupID, e, newConditionInfos);

        // The exchange's Copy flag follows the final drop effect, so a Ctrl drop turns a cut into
        // a copy. It is cleared with true only when the target is a different filter or group.
        if (mFilterView != null && exchange != null)
        {
          // cancel moving filters if dropped to other filter view
          exchange.Copy = (e.Effect == DragDropEffects.Copy);
          mFilterView.ClearFilterConditionExchange((exchange.GroupID != FilterGroup.GroupID) || (exchange.FilterID != this.mAnalysisFilterData.ID));
        }

        // Dropped conditions go through AddConditions with condConfRequired set, so a
        // configuration dialog opens for each one.
        if (newConditionInfos.Count > 0)
          AddConditions(newConditionInfos, false, true);

        if (dragInProgress)
          mFilterView.StopFilterConditionExchange(true);

        FilterGroup.GUIUpdateLocked = false;
      }
    }

    /// <summary>
    /// Drag enter event for the filter.
    /// </summary>
    private void FilterControl_DragEnter(object sender, DragEventArgs e)
    {
      if (mFilterGroup == null || mFilterGroup.TraceFilterService == null)
        return;

      mFilterGroup.TraceFilterService.FilterDragEnter(e);
      this.CalculateDragDropEffects(e);
    }

    /// <summary>
    /// Drag over event for the filter.
    /// </summary>
    private void FilterControl_DragOver(object sender, DragEventArgs e)
    {
      if (mFilterGroup == null || mFilterGroup.TraceFilterService == null)
        return;

      mFilterGroup.TraceFilterService.FilterDragOver(e);
      this.CalculateDragDropEffects(e);
    }
    #endregion

    #region Enabled Hook

    void mFilterCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (mInitInProgress || mFilterGroup == null || mFilterGroup.TraceFilterService == null)
        return;

      mFilterGroup.TraceFilterService.EnableFilterCondition(FilterGroup.GroupID,
        mAnalysisFilterData.ID, mFilterCheckBox.Checked);
    }
    #endregion

    #region Shortcuts
    /// <summary>
    /// shortcut function for enabling/disabling (activating/deactivating) the filter
    /// </summary>
    internal void Activate()
    {
      // This toggle does not set mInitInProgress, so unlike FilterEnabled it reaches the filter
      // service through the CheckedChanged handler.
      mFilterCheckBox.Checked = !mFilterCheckBox.Checked;
    }

    /// <summary>
    /// returns if the filter is active
    /// </summary>
    internal bool IsActive()
    {
      // return the check box status
      return mFilterCheckBox.Checked;
    }

    /// <summary>
    /// Checks if filter is removable
    /// </summary>
    internal bool IsRemovable()
    {
      bool isStopFilter = FilterEnabled;
      if (mFilterGroup == null || mFilterGroup.TraceFilterService == null)
        return false;

      // This passes a null ID list and true, while RemoveConditions passes the IDs and false to
      // the same method.
      return mFilterGroup.TraceFilterService.RemoveFilterCondition(
        FilterGroup.GroupID, mAnalysisFilterData.ID, null, true, ref isStopFilter);
    }

    /// <summary>
    /// Checks if the selected condition is editable.
    /// </summary>
    /// <param name="editValue">Indicates, if the value of the condition should
    /// be checked for editability.</param>
    /// <returns></returns>
    private bool IsConditionEditable(bool editValue)
    {
      if (mFilterGroup == null || mFilterGroup.TraceFilterService == null)
        return false;

      if (mFilterConditionsTreeView.SelectedConditions.Count != 1)
        return false;

      string edited = "";
      string editedDescr = "";
      bool isEventCondition = false;

      // This passes true where EditSelectedCondition passes false, and it changes no node. It
      // requires exactly one selected condition.
      return mFilterGroup.TraceFilterService.EditFilterCondition(FilterGroup.GroupID,
        mAnalysisFilterData.ID, mFilterConditionsTreeView.SelectedConditions[0].ConditionID,
        editValue, true, false, out edited, out editedDescr, ref isEventCondition);
    }

    /// <summary>
    /// Checks if the selected condition is editable.
    /// </summary>
    /// <returns>Truem if editable</returns>
    internal bool IsEditable()
    {
      return IsConditionEditable(false);
    }

    /// <summary>
    /// Checks if the selected condition value is editable.
    /// </summary>
    /// <returns>True, if editable.</returns>
    internal bool IsValueEditable()
    {
      return IsConditionEditable(true);
    }

    /// <summary>
    /// Forwards the key down event to the containing filter or containing filter group if
    /// the events was not handled.
    /// </summary>
    /// <param name="keyCode">The Key Code of the key down event.</param>
    internal bool ProcessKeyDownEvent(int keyCode)
    {
      // 0x20 is the virtual key code for Space, which toggles the enabled check box through
      // Activate and so notifies the filter service.
      if (keyCode == 0x20)
      {
        Activate();
        return true;
      }
      // 0x2E is the virtual key code for Delete. If the root node is part of the selection, the
      // whole filter is removed and selected conditions are ignored.
      if (keyCode == 0x2E)
      {
        // delete conditions or filter
        if (mFilterConditionsTreeView != null)
        {
          if (mFilterConditionsTreeView.Selection.Contains(mFilterConditionsTreeView.RootNode))
          {
            if (mFilterGroup != null)
              mFilterGroup.RemoveFilter(this);
          }
          else
            RemoveConditions(mFilterConditionsTreeView.SelectedConditions);
        }
        // Delete is reported as handled even when nothing was removed, so the base tree never
        // processes it.
        return true;
      }

      return false;
    }
    #endregion

    #region Filter Tree Events
    /// <summary>
    /// Condition tree double click event handler.
    /// </summary>
    private void mFilterConditionsTree_DoubleClick(object sender, EventArgs e)
    {
      // Value editing takes precedence over condition editing when both are possible.
      if (IsValueEditable())
        EditSelectedConditionsValue();
      else if (IsEditable())
        EditSelectedConditions();
    }

    /// <summary>
    /// Drag event handler for the conditions tree. Initiates the drag operation by calling FilterStartDrag()
    /// </summary>
    private void mFilterConditionsTreeView_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
    {
      FilterConditionsTree tree = sender as FilterConditionsTree;
      if (tree != null && mFilterView != null && !tree.Selection.Contains(tree.RootNode))
      {
        // initialize the drag operation
        InitializeFilterConditionExchange(false);
        if (mFilterView.FilterConditionExchange != null && mFilterGroup != null && mFilterGroup.TraceFilterService != null)
        {
          // While this flag is set, FilterControl_DragDrop ignores drops. A drop onto this same
          // filter during FilterStartDrag therefore adds nothing.
          mDragInProgress = true;
          // DragControl is static and shared by all filters. A drop target compares it with its
          // own view to choose move as the default effect.
          AnalysisFilter.DragControl = mFilterView;
          mFilterGroup.TraceFilterService.FilterStartDrag(FilterGroup.GroupID,
            mAnalysisFilterData.ID, mFilterView.FilterConditionExchange.ConditionIDs);
          // if a drag drop source is lost, the exchange object must be cleared again

          if (mFilterView.FilterConditionExchange != null)
            mFilterView.ClearFilterConditionExchange(false);

          AnalysisFilter.DragControl = null;
          mDragInProgress = false;
        }
      }
      // Built-in node dragging is always cancelled. Any drag is run by FilterStartDrag instead,
      // and never when the root is selected.
      e.CanDrag = false;
    }

    /// <summary>
    /// Event handler for calculating the drag image index. Displays no drag image.
    /// </summary>
    private void mFilterConditionsTreeView_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
    {
      e.ImageIndex = -1;
    }

    void mFilterConditionsTreeView_MouseDown(object sender, MouseEventArgs e)
    {
      // select filter condition nodes on right mouse click
      if (e.Button == MouseButtons.Right)
      {
        // A right click selects only the node under the cursor before the context menu opens. A
        // click on empty space leaves nothing selected.
        mFilterConditionsTreeView.Focus();
        mFilterConditionsTreeView.Selection.Clear();
        TreeListHitInfo hitInfo = mFilterConditionsTreeView.CalcHitInfo(e.Location);
        if (hitInfo == null)
          return;

        TreeListNode node = hitInfo.Node;
        if (node != null)
        {
          node.Selected = true;
          mFilterConditionsTreeView.FocusedNode = node;
        }
      }
      else if (e.Button == MouseButtons.Left)
      {
        // The root's expand button is toggled here by hand, and only when the root has conditions.
        TreeListHitInfo hitInfo = mFilterConditionsTreeView.CalcHitInfo(e.Location);
        if (hitInfo == null || hitInfo.Node == null)
          return;

        // Expand/collapse the tree by mouse click
        if (mFilterConditionsTreeView.RootNode == hitInfo.Node &&
          hitInfo.HitInfoType == HitInfoType.ButtonObject &&
          hitInfo.Node.Nodes.Count > 0)
          hitInfo.Node.Expanded = !hitInfo.Node.Expanded;
      }
    }

    /// <summary>
    /// Event handler for showing the description tooltip.
    /// </summary>
    private void mDescrToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      TreeListHitInfo hitInfo = mFilterConditionsTreeView.CalcHitInfo(e.ControlMousePosition);
      if (hitInfo == null)
        return;

      // Tooltips show only over a node's cell and use the node as the object, so moving to another
      // node shows its own description.
      if (hitInfo.HitInfoType == HitInfoType.Cell)
      {
        TreeListNode node = hitInfo.Node;
        if (node == null)
          return;

        AnalysisFilterCondition filterCondition = node as AnalysisFilterCondition;
        if (filterCondition == null)
          return;

        e.Info = new ToolTipControlInfo(node, filterCondition.CondDescription);
      }
    }


    private void mFilterConditionsTreeView_MouseMove(object sender, MouseEventArgs e)
    {
      mDescrToolTipController.SetTooltip(sender, e);
    }

    #region FilterConditionsTree class
    /// <summary>
    /// Tree list representing the filter conditions.
    /// </summary>
    internal class FilterConditionsTree : TreeList
    {
      #region Protected Members
      /// <summary>
      /// The filter control owning the tree.
      /// </summary>
      private AnalysisFilter mFilterControl = null;

      /// <summary>
      /// The filter control containing the tree. Used for forwarding key events.
      /// </summary>
      internal AnalysisFilter FilterControl
      {
        get
        {
          return mFilterControl;
        }
        set
        {
          mFilterControl = value;
        }
      }
      #endregion

      #region Public Interface
      /// <summary>
      /// Gets the root filter node.
      /// </summary>
      internal TreeListNode RootNode
      {
        get
        {
          // The single node appended in InitializeComponent is the pass/stop root. All conditions
          // are its children, so this requires that node to exist.
          return Nodes[0];
        }
      }

      /// <summary>
      /// Create a new instance of TreeListNode.
      /// </summary>
      /// <param name="nodeID">The id of the new node containing the name and value list </param>
      /// <param name="owner">Owning TreeListNodes</param>
      /// <param name="tag">Optional tag.</param>
      /// <returns>New instance of AnalysisFilterCondition.</returns>
      protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
      {
        // Every node is created as an AnalysisFilterCondition, the pass/stop root included, so
        // node casts in this class succeed for all nodes.
        return new AnalysisFilterCondition(nodeID, owner, tag);
      }

      /// <summary>
      /// Returns all selected conditions.
      /// </summary>
      internal List<AnalysisFilterCondition> SelectedConditions
      {
        get
        {
          List<AnalysisFilterCondition> conditions = new List<AnalysisFilterCondition>();
          AnalysisFilterCondition filterCondition;
          foreach (TreeListNode node in Selection)
          {
            filterCondition = node as AnalysisFilterCondition;
            if (filterCondition != null)
              conditions.Add(filterCondition);
          }
          return conditions;
        }
      }

      /// <summary>
      /// Retrieves the last selected node.
      /// </summary>
      internal TreeListNode SelectedNode
      {
        get
        {
          if (Selection == null || Selection.Count == 0)
            return null;

          // The last entry of Selection is the most recently added node, which is used as the
          // keyboard anchor.
          return Selection[Selection.Count - 1];
        }
      }

      /// <summary>
      /// Selects a single node.
      /// </summary>
      /// <param name="node">The node to select. Clears the current selection.</param>
      internal void SelectSingleNode(TreeListNode node)
      {
        if (node == null)
          return;

        Selection.Clear();
        node.Selected = true;
      }
      #endregion

      #region Events

      #region Enabled Changed
      /// <summary>
      /// Sets color in accordance to the enabled state.
      /// </summary>
      protected override void OnEnabledChanged(EventArgs e)
      {
        base.OnEnabledChanged(e);

        SetColors(RootNode);

        foreach (TreeListNode node in RootNode.Nodes)
          SetColors(node);
      }
      #endregion // Enabled Changed

      #region Lost Focus
      /// <summary>
      /// Kills the selection on lost focus.
      /// </summary>
      protected override void OnLostFocus(EventArgs e)
      {
        // The selection is cleared before the base handler runs, so only the focused filter shows
        // selected conditions.
        Selection.Clear();

        base.OnLostFocus(e);
      }
      #endregion // Lost Focus

      #region Got Focus
      /// <summary>
      /// Handles Got Focus event to manage the focus conditions.
      /// </summary>
      /// <param name="e"></param>
      protected override void OnGotFocus(EventArgs e)
      {
        // When the tree gets focus without a selection, the root is selected so the keyboard
        // handlers always have a SelectedNode to work from.
        base.OnGotFocus(e);

        if (!(SelectedNode != null))
        {
          RootNode.Selected = true;
        }
      }
      #endregion // Got Focus

      #region Key Down
      /// <summary>
      /// Forwards selection to the parent filter control.
      /// </summary>
      protected override void OnKeyDown(KeyEventArgs e)
      {
        if (SelectedNode != null)
        {
          switch (e.KeyCode)
          {
            // Up without Ctrl on the topmost visible node moves to the previous filter, possibly
            // in another group, instead of scrolling the tree.
            case Keys.Up:
              // select prev filter if at top of list
              if (Control.ModifierKeys != Keys.Control && SelectedNode.PrevVisibleNode == null)
              {
                mFilterControl.SelectNextFilter(false, false);
                return;
              }
              break;
            case Keys.Down:
              // select next filter if at end of list
              if (Control.ModifierKeys != Keys.Control && SelectedNode.NextVisibleNode == null)
              {
                mFilterControl.SelectNextFilter(true, false);
                return;
              }
              break;
            case Keys.Left:
              if (Control.ModifierKeys == Keys.None)
              {
                if (SelectedNode.Expanded && SelectedNode.Nodes.Count > 0)
                {
                  SelectedNode.Expanded = false;
                }
                else
                {
                  // On the root, ParentNode is null and SelectSingleNode ignores it, so Left then
                  // changes nothing.
                  SelectSingleNode(SelectedNode.ParentNode);
                }
                return;
              }
              break;
            case Keys.Right:
              if (Control.ModifierKeys == Keys.None)
              {
                if (!SelectedNode.Expanded)
                {
                  SelectedNode.Expanded = true;
                  SelectSingleNode(SelectedNode);
                }
                else
                {
                  // With no children, FirstNode is null and the selection stays unchanged.
                  SelectSingleNode(SelectedNode.FirstNode);
                }
                return;
              }
              break;
          }
        }
        base.OnKeyDown(e);
      }
      #endregion // Key Down

      #region Methods
      /// <summary>
      /// Sets the row color depending on the enabled and the selected state.
      /// </summary>
      /// <param name="node">The filter condition node.</param>
      private void SetColors(TreeListNode node)
      {
        Appearance.Row.ForeColor = Enabled ? Selection.Contains(node) ? SystemColors.HighlightText : SystemColors.WindowText : SystemColors.GrayText;
        Appearance.Row.BackColor = Selection.Contains(node) ? Enabled ? SystemColors.Highlight : SystemColors.ControlLight : SystemColors.Window;
      }
      #endregion // Methods

      #region Window Message Proc

      /// <summary>
      /// Procedure for handling window messages sent by Windows
      /// </summary>
      /// <param name="m">Windows message.</param>
      protected override void WndProc(ref Message m)
      {
        // erase background message
        if (m.Msg == 0x014)
          return;
        // key down event
        else if (m.Msg == Constants.WM_KEYDOWN)
        {
          // forward the event to the filter control
          if (FilterControl != null && FilterControl.ProcessKeyDownEvent(m.WParam.ToInt32()))
            return;
        }
        // dialog code request
        else if (m.Msg == 0x0087)
        {
          // Space, Delete, Add and Subtract ask for all keys and every other key asks for the
          // arrows. Without this the containing form would use these keys for dialog navigation
          // and the tree would never see them.
          switch ((Keys)m.WParam)
          {
            case Keys.Space:
            case Keys.Delete:
            case Keys.Add:
            case Keys.Subtract:
              // request all keys
              m.Result = (IntPtr)0x04;
              break;
            default:
              // request the arrow keys
              m.Result = (IntPtr)0x01;
              break;
          }
          // Returning here skips the base handler, so the TreeList's own dialog-code answer cannot
          // replace the one set above.
          return;
        }

        // Only messages not returned above reach the base tree. The erase-background message is
        // always swallowed. A key down reaches the tree only when ProcessKeyDownEvent did not
        // handle it.
        base.WndProc(ref m);
      }
      #endregion 

      /// <summary>
      /// Returns the filter condition at the given mouse position. If the mouse position was
      /// over the filter root condition null is returned.
      /// </summary>
      /// <param name="p">The mouse position in screen coordinates.</param>
      /// <returns>The filter condition at the given mouse position.</returns>
      internal AnalysisFilterCondition ActivatedCondition(Point p)
      {
        // p is in screen coordinates. Hits on the root node return null.
        TreeListHitInfo hitInfo = CalcHitInfo(PointToClient(p));
        if (hitInfo != null)
        {
          AnalysisFilterCondition filterNode = hitInfo.Node as AnalysisFilterCondition;
          if (filterNode != RootNode)
            return filterNode;
        }
        return null;
      }
      #endregion

      #region Remove Conditions

      /// <summary>
      /// Removes the given condition from the filter.
      /// </summary>
      /// <param name="filterConditions">The filter conditions to remove.</param>
      internal void RemoveConditions(List<AnalysisFilterCondition> filterConditions)
      {
        List<int> filterConditionIDs = new List<int>();
        foreach (AnalysisFilterCondition condition in filterConditions)
        {
          filterConditionIDs.Add(condition.ConditionID);
        }

        RemoveConditions(filterConditions, filterConditionIDs);
      }

      internal void RemoveConditions(List<int> filterConditionIDs)
      {
        List<AnalysisFilterCondition> filterConditions = new List<AnalysisFilterCondition>();
        foreach (AnalysisFilterCondition condition in RootNode.Nodes)
        {
          // IDs that match no node are still passed to the service, while only matching nodes are
          // removed from the tree.
          if (filterConditionIDs.Contains(condition.ConditionID))
            filterConditions.Add(condition);
        }

        RemoveConditions(filterConditions, filterConditionIDs);
      }

      /// <summary>
      /// Removes the given filter conditions from the filter.
      /// </summary>
      /// <param name="filterConditions">The filter conditions to remove.</param>
      /// <param name="filterConditionIDs">The IDs of the filter conditions to remove.</param>
      private void RemoveConditions(List<AnalysisFilterCondition> filterConditions, 
        List<int> filterConditionIDs)
      {
        TreeListNode prevNode = null;
        TreeListNode nextNode = null;

        BeginUpdate();
        // The service may change this value by ref. It is written back through FilterEnabled,
        // which does not notify the service again.
        bool isStopFilter = mFilterControl.FilterEnabled;

        if (mFilterControl.FilterGroup != null && mFilterControl.FilterGroup.TraceFilterService != null)
        {
          // lock GUI updates while removing
          mFilterControl.FilterGroup.GUIUpdateLocked = true;

          // The same service call with true and a null ID list is used by IsRemovable. Here false
          // is passed with the IDs, and nodes are removed only when the call returns true.
          if (mFilterControl.FilterGroup.TraceFilterService.RemoveFilterCondition(
            mFilterControl.FilterGroup.GroupID, mFilterControl.FilterID,
            filterConditionIDs, false, ref isStopFilter))
          {
            foreach (AnalysisFilterCondition condition in filterConditions)
            {
              // The neighbours are read before removal and overwritten on each pass. After the
              // loop they belong to the last condition in the list.
              prevNode = condition.PrevVisibleNode;
              nextNode = condition.NextVisibleNode;

              // remove the node
              RootNode.Nodes.Remove(condition);
            }

            // resize the filter control
            FilterControl.AdjustControlSizeAndImage();
            mFilterControl.FilterEnabled = isStopFilter;
          }

          // Release the update lock
          mFilterControl.FilterGroup.GUIUpdateLocked = false;
        }

        // try to hold the focus in the filter control
        if (this.Focused)
        {
          // The selection moves to a neighbour only while the tree has focus. Otherwise it is
          // cleared, matching OnLostFocus.
          if (nextNode != null)
          {
            nextNode.Selected = true;
          }
          else if (prevNode != null)
          {
            prevNode.Selected = true;
          }
        }
        else
        {
          Selection.Clear();
        }

        // EndUpdate is reached on every path, including when no service is available, so
        // BeginUpdate is always balanced.
        EndUpdate();
      }
      #endregion // Remove Conditions

      #region Size & Image Adjustment
      internal void SetBestFitHeight()
      {
        // The tree is first made at least as tall as the screen, or 1.1 rows per node if that is
        // more, so the row calculation that follows covers every node. It is then shrunk to the
        // exact rows height. Example: 5 nodes at 18 px give 99 px, so a 1080 px screen wins and
        // the tree is set to 1080 px first.
        this.Height = Math.Max(Screen.FromControl(this).Bounds.Height, (int)(AllNodesCount * ViewInfo.RowHeight * 1.1));
        ViewInfo.CalcRowsInfo();
        // The final height is the rows plus the column and footer panel heights. The vertical
        // scroll bar is never shown, so every row must fit inside this height.
        this.Height = ViewInfo.ViewRects.RowsTotalHeight + ViewInfo.ColumnPanelHeight + ViewInfo.FooterPanelHeight;
      }
      #endregion // Size & Image Adjustment
    }
    #endregion 
    #endregion

  }
}
