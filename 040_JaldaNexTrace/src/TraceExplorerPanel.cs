/*
 * Hosts one explorer view at a time inside the panel. OpenTraceExplorerContent and
 * AddNestedControl swap that view, while the detail, difference and statistic views are requested
 * from the controller as commands and are not hosted here. The active content is read from the
 * controller's GUI configuration in the constructor. It is written back when the controller raises
 * SerializeData and when the handle is destroyed, and it is reopened once the handle exists. Key
 * messages are previewed and forwarded to the controller. The shared context menu is rebuilt on
 * every opening from the controller's hit test and command UI state, and its clicks are sent back
 * as control commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using JaldaNex.Trace.Properties;
using Vector.CommonUtilities;

namespace JaldaNex.Trace
{
  /// <summary>
  /// Provides a view on trace records that groups trace information in certain
  /// content and provides handling of the control flow.
  /// Nearly each TraceExplorerContent which has to provide functionality
  /// on a main trace layout is implemented as a single control, which can
  /// be embed with this control as container. This approach reduces the
  /// needed memory, because only the visible controls must be loaded at a time.
  /// 
  /// TraceExplorerContent      TraceExplorerPanel    TraceView
  /// TraceControl     ------>  AddNestedControl ----> Conatins all TraceControls in a Stack
  /// SearchView       ------>  AddNestedControl ----> Can be added and removed with Stack-Operator functions
  /// AnalysisView     ------------SpecialHandling------------------------
  /// DifferenceView   ------------SpecialHandling-------> Each Datagrid is loaded at a specific tab
  /// FilterView       ------------SpecialHandeling 
  /// AnalysisView&FilterView supply AddNestedControlFunctionalty.
  /// 
  /// The bold path shows a normal trace control, which supply nested control functionality.
  /// For this case following Implementation has to be completed:
  /// - Create new ControlTraceExplorerContent which includes a TraceControl (for example \SearchView\SearchView.cs)
  /// - Add TraceExplorerPanel.mTraceExplorerCtrl.AddNestedControlFunctionality to 
  ///   TraceExplorerPanel.mTraceExplorerView_ValueChanged()
  /// - Important: Name of control and of resource control must exact comply with TraceExplorerContent enum!
  ///              Else Component Designer of Visual Studio does not load the resource for the control.
  /// </summary>
  internal class TraceExplorerPanel : UserControl
  {

    #region private members

    /// <summary>
    /// Controller shared with every nested view; it supplies the GUI configuration, receives all
    /// commands and raises SerializeData.
    /// </summary>
    private TraceViewController    mTraceViewController;
    /// <summary>
    /// Seeded from the GUI configuration before any view exists, and changed only by
    /// OpenTraceExplorerContent.
    /// </summary>
    private TraceExplorerContent     mActiveExplorerContent;
        
    /// <summary>
    /// The single hosted view, or null when none is hosted; AddNestedControl replaces it and
    /// RemoveNestedControl disposes it.
    /// </summary>
    private Control                mNestedControl;

    #endregion

    #region ctor, dtor
    internal TraceExplorerPanel(TraceViewController traceViewController)
    {
      mTraceViewController = traceViewController;
      mTraceViewController.SerializeData += new EventHandler(mTraceViewController_SerializeData);
      InitializeComponent();
      // Only the stored enum is read here; the matching view is created later, in OnHandleCreated.
      RestoreSerializedData();
    }

    protected override void Dispose(bool disposing)
    {
      // Runs before the disposing check, so the controller is notified on every Dispose call,
      // including Dispose(false).
      mTraceViewController.OnTraceExplorerContentChanging();
      if (disposing && (components != null))
      {
        components.Dispose();
        // Detaching here stops the controller from calling StoreSerializedData on a disposed
        // panel.
        mTraceViewController.SerializeData -= mTraceViewController_SerializeData;
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Override functions

    /// <summary>
    /// WParam of a key message carries the virtual key code; the controller's return value decides
    /// whether the message counts as handled, and all other messages go to the base implementation.
    /// </summary>
    protected override bool ProcessKeyPreview(ref Message m)
    {
      if (m.Msg == Constants.WM_KEYDOWN)
      {
        Int32 wParam = (Int32)m.WParam;
        return mTraceViewController.PreviewKeyDownEvent(wParam);
      }
      else if (m.Msg == Constants.WM_KEYUP)
      {
        Int32 wParam = (Int32)m.WParam;
        return mTraceViewController.PreviewKeyUpEvent(wParam);
      }
      return base.ProcessKeyPreview(ref m);
    }

    #endregion

    #region internal functions

    /// <summary>
    /// This function must be used for stack operations.
    /// </summary>
    /// <param name="nestedControl">control of viewcontent, which must be added</param>
    internal void AddNestedControl(Control nestedControl, Boolean addContextMenu)
    {
      // Passing the already hosted control returns early, so it is not disposed by the
      // RemoveNestedControl call below.
      if ((nestedControl == null) || (nestedControl.Equals(mNestedControl)))
        return;

      // The previous view is disposed before the new one is docked, so at most one view lives in
      // Controls.
      RemoveNestedControl();          // removes nested control and sets attribute to null
      mNestedControl = nestedControl;
      mNestedControl.Dock = DockStyle.Fill;
      if (addContextMenu)
      {
        // Only when requested is the panel's shared menu attached; every call in this class passes
        // false.
        mNestedControl.ContextMenuStrip = mContextMenuStrip;
      }
      Controls.Add(mNestedControl);
      // Index 0 puts the view at the front of the z-order, and WinForms docks that control last,
      // so it fills whatever space remains.
      Controls.SetChildIndex(mNestedControl, 0);
    }

    /// <summary>
    /// Unlike RemoveNestedControl, this detaches without disposing, so the caller keeps ownership
    /// of the control.
    /// </summary>
    internal void UnadviseNativeNestedControl()
    {
      if (mNestedControl != null)
      {
        mNestedControl.Parent = null;
        mNestedControl = null;
      }
    }

    internal void OpenExplorerView(TraceExplorerContent content)
    {
      OpenTraceExplorerContent(content);
    }

    internal TraceExplorerContent ActiveExplorerContent
    {
      get
      {
        return this.mActiveExplorerContent;
      }
    }

    /// <summary>
    /// Sets the focus to search text box and selects the whole content.
    /// </summary>
    internal void FocusSearchText()
    {
      // The as-cast yields null when another view is hosted, and the null-conditional call then
      // does nothing.
      SearchView search = mNestedControl as SearchView;
      search?.FocusSearchText();
    }

    internal void EnableTextMarkerInSearchView(Boolean enable)
    {
      SearchView search = mNestedControl as SearchView;
      search?.EnableTextMarker(enable);
    }
    #endregion

    #region private functions

    /// <summary>
    /// This function removes current nested control and sets it to null.
    /// </summary>
    private void RemoveNestedControl()
    {
      // Parent.Focus moves focus off the disposed view; Parent is used without a check, so the
      // panel must already be parented.
      if (mNestedControl != null)
      {
        Controls.Remove(mNestedControl);
        mNestedControl.Dispose();
        mNestedControl = null;
        Parent.Focus();
      }
    }

    private void RestoreSerializedData()
    {
      mActiveExplorerContent = mTraceViewController.GUIConfiguration.ActiveExplorerView;
    }

    private void StoreSerializedData()
    {
      mTraceViewController.GUIConfiguration.ActiveExplorerView = mActiveExplorerContent;
    }

    /// <summary>
    /// Rebuilds when the content changes or nothing is hosted. The second condition lets the stored
    /// content open on first handle creation even though mActiveExplorerContent already equals it.
    /// Example: stored SearchView with mNestedControl null gives true, a new SearchView is hosted,
    /// and the active content stays SearchView.
    /// </summary>
    private void OpenTraceExplorerContent(TraceExplorerContent newContent)
    {
      if ((mActiveExplorerContent != newContent) || (mNestedControl == null))
      {
        // Raised before the branch, so the controller sees the change for command-based views too.
        mTraceViewController.OnTraceExplorerContentChanging();
        if (newContent == TraceExplorerContent.DetailView)
        {
          mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.ViewDetailView));
        }
        else if (newContent == TraceExplorerContent.DifferenceView)
        {
          mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.ViewDifferenceView));
        }
        else if (newContent == TraceExplorerContent.StatisticView)
        {
          mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.ViewStatisticView));
        }
        else if (newContent == TraceExplorerContent.PredefinedFilterView)
        {
          AddNestedControl(new PredefinedFilterView(mTraceViewController), false);
        }
        else if (newContent == TraceExplorerContent.AnalysisFilterView)
        {
          AddNestedControl(new AnalysisFilterView(mTraceViewController), false);
        }
        else if (newContent == TraceExplorerContent.SearchView)
        {
          AddNestedControl(new SearchView(mTraceViewController), false);
        }
        else
        {
          AddNestedControl(new PredefinedFilterView(mTraceViewController), false);
          // Unknown values fall back to the predefined filter view, and this records that fallback
          // so the saved configuration names the view actually shown.
          newContent = TraceExplorerContent.PredefinedFilterView;
        }
        mActiveExplorerContent = newContent;
      }
    }

    /// <summary>
    /// Called if trace controller save is triggered! So last configuration is saved.
    /// </summary>
    private void mTraceViewController_SerializeData(object sender, EventArgs e)
    {
      StoreSerializedData();
    }

    /// <summary>
    /// Opens the stored explorer content once the handle exists, so that it is created after TraceView Resources were loaded
    /// </summary>
    /// <param name="e">EventArgs of HandleCreated</param>
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      // On a recreated handle the existing view is kept, because mNestedControl is not null and
      // the content is unchanged.
      OpenTraceExplorerContent(this.mActiveExplorerContent);
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
      // Saving before the base call stores the active content even when the panel goes away
      // without a SerializeData event.
      StoreSerializedData();
      base.OnHandleDestroyed(e);
    }

    private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      if (mNestedControl == null)
      {
        return;
      }

      // The mouse position is converted to the nested view's coordinates so the controller can
      // hit-test against that view.
      Point pointClient = mNestedControl.PointToClient(Control.MousePosition);
      ContextMenuPosArgs contextArgs = new ContextMenuPosArgs(pointClient, ControlCommand.AnalysisContextMenu, true);
      // The controller fills HitTestTracePart in contextArgs, which is read after this call
      // returns.
      mTraceViewController.OnShowMainContextMenu(contextArgs);

      // The menu is cleared every time and rebuilt, which drops the designer's initial item list.
      // A header hit gets only the column width item, an output hit gets the copy items plus
      // controller-driven ones, and any other part leaves the menu empty.
      mContextMenuStrip.Items.Clear();

      switch (contextArgs.HitTestTracePart)
      {
        case HitTestPart.eHeader:
          UpdateHeaderContextMenu();
          break;
        case HitTestPart.eOutput:
          UpdateOutputContextMenu();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Update context menu for header
    /// </summary>
    private void UpdateHeaderContextMenu()
    {
      mContextMenuStrip.Items.AddRange(new ToolStripItem[] {
           this.mColumnWidthAnalysisViewToolStripMenuItem
           });
    }

    /// <summary>
    /// Update context menu for output area
    /// </summary>
    private void UpdateOutputContextMenu()
    {
      mContextMenuStrip.Items.AddRange(new ToolStripItem[] {
           this.mCopyFromAnalysisViewToolStripMenuItem,
           this.mCopyAllFromAnalysisViewToolStripMenuItem
           });

      // Asks the controller for the visible and enabled state of these five commands.
      UpdateCommandUIArgs update = new UpdateCommandUIArgs(ControlCommand.ExpandAnalysisTree,
      ControlCommand.MinValueAnalysisView,
      ControlCommand.MaxValueAnalysisView,
      ControlCommand.CopyAnalysisViewSelection,
      ControlCommand.CopyAllAnalysisView);

      mTraceViewController.OnUpdateUICommand(update);

      foreach (CommandUI commandUI in update.CommandUIs)
      {
        if (commandUI.ControlCommand == ControlCommand.ExpandAnalysisTree)
        {
          if (commandUI.Visible == true)
          {
            // Added only when visible; unlike min and max, its Enabled state is never changed
            // here.
            mContextMenuStrip.Items.Add(mExpandAnalysisTree);
          }
        }
        else if (commandUI.ControlCommand == ControlCommand.MinValueAnalysisView)
        {
          if (commandUI.Visible == true)
          {
            mContextMenuStrip.Items.Add(mMinValueAnalysisViewToolStripMenuItem);
            mMinValueAnalysisViewToolStripMenuItem.Enabled = commandUI.Enabled;
          }
        }
        else if (commandUI.ControlCommand == ControlCommand.MaxValueAnalysisView)
        {
          if (commandUI.Visible == true)
          {
            mContextMenuStrip.Items.Add(mMaxValueAnalysisViewToolStripMenuItem);
            mMaxValueAnalysisViewToolStripMenuItem.Enabled = commandUI.Enabled;
          }
        }
        else if (commandUI.ControlCommand == ControlCommand.CopyAnalysisViewSelection)
        {
          // The copy items are always shown for the output area, so only their Enabled state
          // follows the controller.
          mCopyFromAnalysisViewToolStripMenuItem.Enabled = commandUI.Enabled;
        }
        else if (commandUI.ControlCommand == ControlCommand.CopyAllAnalysisView)
        {
          mCopyAllFromAnalysisViewToolStripMenuItem.Enabled = commandUI.Enabled;
        }
      }
    }

    /// <summary>
    /// Event on click item in context menu
    /// </summary>
    private void mContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // Items are matched by reference; the expand submenu's children are handled by
      // mContextMenu_SubItemClicked, and a click on mExpandAnalysisTree itself matches no branch.
      if (e.ClickedItem == this.mCopyFromAnalysisViewToolStripMenuItem)
      {
        mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.CopyAnalysisViewSelection));
      }
      else if (e.ClickedItem == this.mCopyAllFromAnalysisViewToolStripMenuItem)
      {
        mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.CopyAllAnalysisView));
      }
      else if (e.ClickedItem == this.mColumnWidthAnalysisViewToolStripMenuItem)
      {
        mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.AdaptColumnWidthAnalysisView));
      }
      else if (e.ClickedItem == this.mMinValueAnalysisViewToolStripMenuItem)
      {
        mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.MinValueAnalysisView));
      }
      else if (e.ClickedItem == this.mMaxValueAnalysisViewToolStripMenuItem)
      {
        mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.MaxValueAnalysisView));
      }
    }

    /// <summary>
    /// Event on click item in context menu
    /// </summary>
    private void mContextMenu_SubItemClicked(Object sender, EventArgs e)
    {
      // Both expand submenu items share this Click handler, and sender tells them apart.
      if (sender == this.mAnalysisExpandAllSelected)
      {
        mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.AnalysisExpandSelected));
      }
      else if (sender == this.mAnalysisCollapseAll)
      {
        mTraceViewController.OnControlCommandClicked(new ControlCommandEventArgs(ControlCommand.AnalysisCollapseAll));
      }
    }
    #endregion

    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    // Linking to help as described in the detail concept
    private void TraceExplorerPanel_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Help is shown only when a host application exists; any content without its own topic, such
      // as the command-based views, falls back to the general explorer topic.
      if (this.mTraceViewController.TraceHostApplication != null)
      {
        if (this.ActiveExplorerContent == TraceExplorerContent.PredefinedFilterView)
        {
          this.mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.PredefinedFilterView);
        }
        else if (this.ActiveExplorerContent == TraceExplorerContent.SearchView)
        {
          this.mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.SearchView);
        }
        else if (this.ActiveExplorerContent == TraceExplorerContent.AnalysisFilterView)
        {
          this.mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.AnalysisFilterView);
        }
        else
        {
          this.mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.TraceExplorer);
        }
      }
    }

    /// <summary>
    /// Creates the menu items that the context menu code reuses on every opening and wires the menu
    /// and help events to their handlers.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceExplorerPanel));
      mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
      mCopyFromAnalysisViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      mCopyAllFromAnalysisViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      mExpandAnalysisTree = new System.Windows.Forms.ToolStripMenuItem();
      mAnalysisExpandAllSelected = new System.Windows.Forms.ToolStripMenuItem();
      mAnalysisCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
      mColumnWidthAnalysisViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      mMinValueAnalysisViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      mMaxValueAnalysisViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      mContextMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // mContextMenuStrip
      // 
      mContextMenuStrip.Items.AddRange(new ToolStripItem[] { this.mCopyFromAnalysisViewToolStripMenuItem, this.mCopyAllFromAnalysisViewToolStripMenuItem, this.mExpandAnalysisTree, this.mColumnWidthAnalysisViewToolStripMenuItem, this.mMinValueAnalysisViewToolStripMenuItem, this.mMaxValueAnalysisViewToolStripMenuItem });
      mContextMenuStrip.Name = "mViewContextMenuStrip";
      resources.ApplyResources(mContextMenuStrip, "mContextMenuStrip");
      mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
      mContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mContextMenu_ItemClicked);
      // 
      // mCopyFromAnalysisViewToolStripMenuItem
      // 
      mCopyFromAnalysisViewToolStripMenuItem.Name = "mCopyFromAnalysisViewToolStripMenuItem";
      resources.ApplyResources(mCopyFromAnalysisViewToolStripMenuItem, "mCopyFromAnalysisViewToolStripMenuItem");
      // 
      // mCopyAllFromAnalysisViewToolStripMenuItem
      // 
      mCopyAllFromAnalysisViewToolStripMenuItem.Name = "mCopyAllFromAnalysisViewToolStripMenuItem";
      resources.ApplyResources(mCopyAllFromAnalysisViewToolStripMenuItem, "mCopyAllFromAnalysisViewToolStripMenuItem");
      // 
      // mExpandAnalysisTree
      // 
      mExpandAnalysisTree.DropDownItems.AddRange(new ToolStripItem[] { this.mAnalysisExpandAllSelected, this.mAnalysisCollapseAll });
      mExpandAnalysisTree.Name = "mExpandAnalysisTree";
      resources.ApplyResources(mExpandAnalysisTree, "mExpandAnalysisTree");
      // 
      // mAnalysisExpandAllSelected
      // 
      mAnalysisExpandAllSelected.Name = "mAnalysisExpandAllSelected";
      resources.ApplyResources(mAnalysisExpandAllSelected, "mAnalysisExpandAllSelected");
      mAnalysisExpandAllSelected.Click += new System.EventHandler(this.mContextMenu_SubItemClicked);
      // 
      // mAnalysisCollapseAll
      // 
      mAnalysisCollapseAll.Name = "mAnalysisCollapseAll";
      resources.ApplyResources(mAnalysisCollapseAll, "mAnalysisCollapseAll");
      mAnalysisCollapseAll.Click += new System.EventHandler(this.mContextMenu_SubItemClicked);
      // 
      // mColumnWidthAnalysisViewToolStripMenuItem
      // 
      mColumnWidthAnalysisViewToolStripMenuItem.Name = "mColumnWidthAnalysisViewToolStripMenuItem";
      resources.ApplyResources(mColumnWidthAnalysisViewToolStripMenuItem, "mColumnWidthAnalysisViewToolStripMenuItem");
      // 
      // mMinValueAnalysisViewToolStripMenuItem
      // 
      mMinValueAnalysisViewToolStripMenuItem.Name = "mMinValueAnalysisViewToolStripMenuItem";
      resources.ApplyResources(mMinValueAnalysisViewToolStripMenuItem, "mMinValueAnalysisViewToolStripMenuItem");
      // 
      // mMaxValueAnalysisViewToolStripMenuItem
      // 
      mMaxValueAnalysisViewToolStripMenuItem.Name = "mMaxValueAnalysisViewToolStripMenuItem";
      resources.ApplyResources(mMaxValueAnalysisViewToolStripMenuItem, "mMaxValueAnalysisViewToolStripMenuItem");
      // 
      // TraceExplorerPanel
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "TraceExplorerPanel";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TraceExplorerPanel_HelpRequested);
      mContextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// These items are created once and reused; only their menu membership and Enabled state change
    /// between openings.
    /// </summary>
    private ContextMenuStrip mContextMenuStrip;
    private ToolStripMenuItem mCopyFromAnalysisViewToolStripMenuItem;
    private ToolStripMenuItem mCopyAllFromAnalysisViewToolStripMenuItem;
    private ToolStripMenuItem mColumnWidthAnalysisViewToolStripMenuItem;
    private ToolStripMenuItem mExpandAnalysisTree;
    private ToolStripMenuItem mAnalysisExpandAllSelected;
    private ToolStripMenuItem mAnalysisCollapseAll;
    private ToolStripMenuItem mMinValueAnalysisViewToolStripMenuItem;
    private ToolStripMenuItem mMaxValueAnalysisViewToolStripMenuItem;

  }
}
