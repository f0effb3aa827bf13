using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
  internal class PredefinedFilterView : UserControl
  {
    private TestTraceViewController mTraceViewController;
    private IDictionary<Int32, PredefFilterGroup> mPredefFilterGroups;
    private IContainer components;
    private Panel mHintPanel;
    private Label mHintLabel;
    private Panel mPredefFilterPanel;

    #region CTor, DTor, dispose hlpers

    /// <summary>
    /// This constructor leaves the controller null, which is why Dispose checks it.
    /// </summary>
    internal PredefinedFilterView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Subscribes before the first fill so later filter changes are not missed.
    /// </summary>
    internal PredefinedFilterView(TestTraceViewController traceViewController)
    {
      mTraceViewController = traceViewController;
      mTraceViewController.ExplorerUpdateRequired += new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ExplorerUpdateRequired);
      InitializeComponent();
      mPredefFilterGroups = new SortedDictionary<Int32, PredefFilterGroup>();

      // Layout is suspended so that adding many groups triggers a single layout pass on resume.
      mPredefFilterPanel.SuspendLayout();
      SuspendLayout();
      UpdatePredefinedFilters();
      mPredefFilterPanel.ResumeLayout();
      ResumeLayout();

      mHintLabel.Visible = mTraceViewController.IsSystemBufferAvailable;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

        if (mTraceViewController != null)
        {
          // A new delegate for the same target and method compares equal, so this removes the
          // handler added in the constructor.
          mTraceViewController.ExplorerUpdateRequired -= new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ExplorerUpdateRequired);
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Event handler for incoming updated requests
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTraceViewController_ExplorerUpdateRequired(Object sender, UIUpdateInfoArgs e)
    {
      mPredefFilterPanel.SuspendLayout();
      SuspendLayout();

      // Undefined is treated as a full refresh.
      if ((e.ControlCommand == ControlCommand.PredefFilterChanged) ||
              (e.ControlCommand == ControlCommand.Undefined))
      {
        UpdatePredefinedFilters();
      }

      mPredefFilterPanel.ResumeLayout();
      ResumeLayout();
    }

    /// <summary>
    /// Auxiliary function to update predefined filters from trace filter service
    /// </summary>
    private void UpdatePredefinedFilters()
    {
      // Get the predefined filters
      if(mTraceViewController.TraceFilterService == null)
      {
        // Without a filter service the groups are left unchanged.
        return;
      }

      IDictionary<Int32, PredefFilterGroupData> filterGrpData = new SortedDictionary<Int32, PredefFilterGroupData>();
      // Get all predefined filters from cache
      if (!mTraceViewController.TraceFilterService.GetPredefFilter(filterGrpData))
      {
        return;
      }

      // Show or remove predefined filter groups

      // Detect if predef filter groups to remove/add was found
      Boolean isChanged = false;
      // Filter Group ids to remove
      IList<Int32> lGroupsToRemove = new List<Int32>();

      // Update existing groups for new entries, and find filter group candidates to remove
      foreach (KeyValuePair<Int32, PredefFilterGroup> lEntry in mPredefFilterGroups)
      {
        if (filterGrpData.ContainsKey(lEntry.Key))
        {
          // Group was already created, just update them
          lEntry.Value.UpdateFilterGroup(filterGrpData[lEntry.Key]);
          // Matched entries are removed from the fresh data, so the add loop below only sees
          // groups that don't exist yet.
          filterGrpData.Remove(lEntry.Key);
        }
        else
        {
          // Removals are only collected here; changing mPredefFilterGroups while enumerating it
          // would throw.
          lGroupsToRemove.Add(lEntry.Key);
        }
      }

      // Remove filter groups which are not listed anymore in trace filter service
      foreach (Int32 lGroupId in lGroupsToRemove)
      {
        PredefFilterGroup lFilterGroup = mPredefFilterGroups[lGroupId];
        mPredefFilterGroups.Remove(lGroupId);
        // The group leaves the panel before it is disposed, so the panel never holds a disposed
        // child.
        mPredefFilterPanel.Controls.Remove(lFilterGroup);
        lFilterGroup.Dispose();

        // found changes
        isChanged = true;
      }

      // Add all remaining filter groups
      foreach (KeyValuePair<Int32, PredefFilterGroupData> lEntry in filterGrpData)
      {
        PredefFilterGroup lNewFilterGroup = new PredefFilterGroup(lEntry.Value, mTraceViewController);
        lNewFilterGroup.UpdateFilterGroup(lEntry.Value);
        // Go over all filter groups. For new filter groups, we have to assign trace filter service
        lNewFilterGroup.TraceFilterService = mTraceViewController.TraceFilterService;
        lNewFilterGroup.Dock = DockStyle.Top;

        mPredefFilterGroups.Add(lEntry.Value.ID, lNewFilterGroup);
        mPredefFilterPanel.Controls.Add(lNewFilterGroup);

        // found changes
        isChanged = true;
      }

      // Make sure otder of the filter groups is correct: Sort by index.
      if (isChanged)
      {
        foreach (KeyValuePair<Int32, PredefFilterGroup> lEntry in mPredefFilterGroups)
        {
          // Since layout depends on position in windows forms controls collection hosting the UI controls.
          mPredefFilterPanel.Controls.SetChildIndex(lEntry.Value, 0);
        }
      }

      // Update the hint label. Do not show hint label for empty CANoe configurations.
      mPredefFilterPanel.Controls.SetChildIndex(mHintPanel, 0);

      // The hint is hidden when there are no groups, e.g. an empty configuration.
      mHintPanel.Visible = mPredefFilterGroups.Count != 0;
    }

    /// <summary>
    /// Event handler which ensures that the label in the panel is always at its minimum height
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mHintPanel_SizeChanged(object sender, EventArgs e)
    {
      // Capping the label at the panel size makes the text wrap inside the panel.
      mHintLabel.MaximumSize = mHintPanel.Size;
    }

    /// <summary>
    /// Event handler to switch the active control in case when resizing occurs
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FilterView_Resize(object sender, EventArgs e)
    {
      // On resize, focus moves from a group or checkbox to the panel.
      if (this.ActiveControl != mPredefFilterPanel)
      {
        if ((this.ActiveControl is PredefFilterGroup) ||
            (this.ActiveControl is System.Windows.Forms.CheckBox))
        {
          this.ActiveControl = mPredefFilterPanel;
        }
      }
    }
    private void PredefinedFilterView_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      if(mTraceViewController.TraceHostApplication != null)
      {
        mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.PredefinedFilterView);
      }
    }
    #endregion

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PredefinedFilterView));
      mHintPanel = new Panel();
      mHintLabel = new Label();
      mPredefFilterPanel = new Panel();
      mHintPanel.SuspendLayout();
      mPredefFilterPanel.SuspendLayout();
      SuspendLayout();
      //
      // mHintPanel
      //
      resources.ApplyResources(mHintPanel, "mHintPanel");
      mHintPanel.Controls.Add(mHintLabel);
      mHintPanel.Name = "mHintPanel";
      mHintPanel.SizeChanged += new EventHandler(mHintPanel_SizeChanged);
      //
      // mHintLabel
      //
      resources.ApplyResources(mHintLabel, "mHintLabel");
      mHintLabel.Name = "mHintLabel";
      //
      // mPredefFilterPanel
      //
      resources.ApplyResources(mPredefFilterPanel, "mPredefFilterPanel");
      mPredefFilterPanel.BackColor = SystemColors.Window;
      mPredefFilterPanel.Controls.Add(mHintPanel);
      mPredefFilterPanel.Name = "mPredefFilterPanel";
      //
      // PredefinedFilterView
      //
      resources.ApplyResources(this, "$this");
      AllowDrop = true;
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = SystemColors.Control;
      Controls.Add(mPredefFilterPanel);
      DoubleBuffered = true;
      ForeColor = SystemColors.ControlText;
      MinimumSize = new Size(98, 0);
      Name = "PredefinedFilterView";
      HelpRequested += new HelpEventHandler(PredefinedFilterView_HelpRequested);
      Resize += new EventHandler(FilterView_Resize);
      mHintPanel.ResumeLayout(false);
      mHintPanel.PerformLayout();
      mPredefFilterPanel.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
