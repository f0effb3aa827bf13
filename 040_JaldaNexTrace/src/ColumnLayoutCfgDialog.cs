/*
 * Shows column layouts from four sources (own, predefined, a default user layout and foreign
 * layouts) in one grouped list, and shows the visible columns of the selected one. The flat list
 * index is mapped back to its source collection by GetColumnLayout, so FillLayoutsList must add
 * items in the same order. The caller sets the layout collections before the form loads; if any is
 * null the list stays empty. Name edits are written back to the own layout when the selection
 * moves or OK closes the form. A duplicate own name sets a flag that blocks selection changes,
 * creating, saving as standard and closing with OK until the name is changed. Changed records any
 * edit for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
  public class ColumnLayoutCfgDialog : Form
  {
    /// <summary>
    /// Upper limit on own layouts, checked before a new one is added and put into the warning text.
    /// </summary>
    static private int kNumberOfTemplates = 100;

    internal ITraceHostApplication TraceHostApplication { get; set; }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel mMainPanel;
    private Vector.Common.Forms.TitledGroup mAvailableLayoutsGroup;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Button mSaveAsStandard;
    private System.Windows.Forms.Button mDelete;
    private System.Windows.Forms.Button mNewFromTemplate;
    private ColumnLayoutListView mLayouts;
    private System.Windows.Forms.ColumnHeader columnHeader;
    private System.Windows.Forms.Button mHelp;
    private System.Windows.Forms.Button mCancel;
    private System.Windows.Forms.Button mOK;
    private System.Windows.Forms.TextBox mLayoutName;
    private System.Windows.Forms.Label mLayoutNameLabel;
    private System.Windows.Forms.ImageList mLayoutImages;
    private System.Windows.Forms.Label mHintLabel;
    private Vector.Common.Forms.TitledGroup mDetailsGroup;
    private ColumnLayoutListView mColumns;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;

    /// <summary>
    /// Own layouts come first in the list. Only they have an editable name, and only they and the
    /// default user layout can be deleted.
    /// </summary>
    internal List<ColumnLayout> OwnLayouts { get; set; }
    internal List<ColumnLayout> PredefinedLayouts { get; set; }
    /// <summary>
    /// Keyed by the text shown for the item. FillLayoutsList and GetColumnLayout both walk it in
    /// enumeration order, so it must not change between filling and lookup.
    /// </summary>
    internal Dictionary<string, ColumnLayout> ForeignLayouts { get; set; }

    /// <summary>
    /// Shown as one entry between predefined and foreign layouts; null means no entry.
    /// </summary>
    internal ColumnLayout DefaultUserLayout { get; set; }
    internal bool DefaultUserLayoutEnabled { get; set; }
    /// <summary>
    /// Gives the second column text in the details list, matched by column index; when null the
    /// details list stays empty.
    /// </summary>
    internal ColumnLayout DefaultLayout { get; set; }

    /// <summary>
    /// Set on any change to names, own layouts or the default user layout; never cleared here.
    /// </summary>
    internal bool Changed;

    /// <summary>
    /// Item whose layout fills the details area; receives the edited name and is reselected while a
    /// duplicate is pending.
    /// </summary>
    private LayoutListViewItem mCurrentColumnLayout;
    /// <summary>
    /// Right margin of the available layouts group, measured on load and kept by AdjustLayout.
    /// </summary>
    private int mOffsetRightX;
    /// <summary>
    /// Keeps AdjustLayout from running on size and font events raised during InitializeComponent.
    /// </summary>
    private bool mInitialized;
    /// <summary>
    /// Set by CheckForDuplicates when the edited name equals another own layout's name.
    /// </summary>
    private bool mDuplicateLayoutNames;

    #region Init & Exit
    public ColumnLayoutCfgDialog(ITraceHostApplication hostApplication)
    {
      TraceHostApplication = hostApplication;

      InitializeComponent();

      // The designer size is the minimum; the form may grow to twice that in each direction.
      MinimumSize = Size;
      MaximumSize = new Size(2 * Width, 2 * Height);

      mInitialized = true;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      FillLayoutsList();

      // Selecting raises SelectedIndexChanged, which fills the details for the first layout.
      if (mLayouts.Items.Count > 0)
      {
        mLayouts.Items[0].Selected = true;
      }

      AdjustLayoutsListsWidth();
      AdjustColumnListsWidth();

      mSaveAsStandard.Visible = DefaultUserLayoutEnabled;

      // Taken after load so the laid-out positions are used; AdjustLayout subtracts it from the
      // panel width.
      mOffsetRightX = mMainPanel.Width - mDetailsGroup.Left - mDetailsGroup.Group.Location.X;
    }

    private void AdjustLayoutsListsWidth()
    {
      if (mLayouts.Columns.Count == 1)
      {
        int width = mLayouts.ClientSize.Width;

        mLayouts.Columns[0].Width = width;
      }
    }

    private void AdjustColumnListsWidth()
    {
      if (mColumns.Columns.Count == 2)
      {
        // Integer division; a client width of 301 gives two columns of 150.
        int width = mColumns.ClientSize.Width / 2;

        mColumns.Columns[0].Width = width;
        mColumns.Columns[1].Width = width;
      }
    }

    /// <summary>
    /// While a duplicate is pending, restores the current selection and warns if the click landed
    /// on another item.
    /// </summary>
    private void mLayouts_MouseUp(object sender, MouseEventArgs e)
    {
      if (mDuplicateLayoutNames)
      {
        if (mCurrentColumnLayout != null)
        {
          mCurrentColumnLayout.Selected = true;
        }

        ListViewItem item = mLayouts.GetItemAt(e.X, e.Y);

        if (item != null && item != mCurrentColumnLayout)
        {
          WarnOnDuplicate();
        }
      }
    }

    private void mLayouts_SelectedIndexChanging(object sender, ColumnLayoutListView.ItemChangingEventArgs e)
    {
      // Cancels a move to another item while a duplicate is pending; index -1 (clearing the
      // selection) is let through.
      if (mDuplicateLayoutNames && mCurrentColumnLayout != null && e.Index != -1 && mLayouts.Items[e.Index] != mCurrentColumnLayout)
      {
        mCurrentColumnLayout.Selected = true;  // reset the selected item
        e.Cancel = true;
      }
    }

    private void mLayouts_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (mDuplicateLayoutNames) return;

      // Must run before mCurrentColumnLayout is replaced below, so the edited text goes to the
      // layout shown until now.
      SetLayoutName();

      int currentIndex = mLayouts.SelectedIndices.Count > 0 ? mLayouts.SelectedIndices[0] : -1;
      bool ownLayout = false;
      bool defaultLayout = false;
      ColumnLayout columnLayout = GetColumnLayout(currentIndex, out ownLayout, out defaultLayout);

      if (columnLayout != null)
      {
        // The default user layout hides the name box and shows the hint instead; predefined and
        // foreign layouts show the name read-only.
        mLayoutName.Visible = !defaultLayout;

        mLayoutName.Enabled = ownLayout;
        mLayoutNameLabel.Visible = !defaultLayout;
        mHintLabel.Visible = !mLayoutNameLabel.Visible;
        mLayoutName.Text = columnLayout.LayoutName;
        // Delete is allowed for own layouts and the default user layout only.
        mDelete.Enabled = ownLayout ? true : defaultLayout;
        mSaveAsStandard.Enabled = !defaultLayout;

        FillVisibleColumns(columnLayout);

        mCurrentColumnLayout = mLayouts.Items[currentIndex] as LayoutListViewItem;
      }
    }

    private void SetLayoutName()
    {
      // Only an own layout shows an enabled, visible name box, so only own names are written back.
      if (mCurrentColumnLayout != null && mLayoutName.Visible && mLayoutName.Enabled)
      {
        int selectedIndex = mLayouts.Items.IndexOf(mCurrentColumnLayout);
        bool ownLayout = false;
        bool defaultLayout = false;
        ColumnLayout columnLayout = GetColumnLayout(selectedIndex, out ownLayout, out defaultLayout);

        // Changed is set only when the text really differs; the item text is refreshed either way.
        if (columnLayout != null && columnLayout.LayoutName.CompareTo(mLayoutName.Text) != 0)
        {
          columnLayout.LayoutName = mLayoutName.Text;

          Changed = true;
        }

        mCurrentColumnLayout.Text = mLayoutName.Text;
        mCurrentColumnLayout.ToolTipText = mLayoutName.Text;
      }
    }

    private void WarnOnDuplicate()
    {
      MessageBox.Show(ResourcesTrace.EqualLayoutName, ResourcesTrace.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

      mLayoutName.Focus();
    }

    /// <summary>
    /// Order here must match GetColumnLayout: own, predefined, default user, foreign. Image 0 is
    /// the editable icon and 1 the locked one; groups 0 to 3 come from the designer resources.
    /// </summary>
    private void FillLayoutsList()
    {
      mLayouts.Items.Clear();

      if (OwnLayouts == null || PredefinedLayouts == null || ForeignLayouts == null)
      {
        return;
      }

      foreach (ColumnLayout layout in OwnLayouts)
      {
        mLayouts.Items.Add(new LayoutListViewItem(layout.LayoutName, layout.LayoutDescription, 0, mLayouts.Groups[0]));
      }

      foreach (ColumnLayout layout in PredefinedLayouts)
      {
        mLayouts.Items.Add(new LayoutListViewItem(layout.LayoutName + " " + ResourcesTrace.Layout, layout.LayoutDescription, 1, mLayouts.Groups[1]));
      }

      if (DefaultUserLayout != null)
      {
        mLayouts.Items.Add(new LayoutListViewItem(ResourcesTrace.DefaultLayout, DefaultUserLayout.LayoutDescription, 0, mLayouts.Groups[2]));
      }

      foreach (KeyValuePair<string, ColumnLayout> pair in ForeignLayouts)
      {
        mLayouts.Items.Add(new LayoutListViewItem(pair.Key, pair.Value.LayoutDescription, 1, mLayouts.Groups[3]));
      }
    }

    private void FillVisibleColumns(ColumnLayout layout)
    {
      if (layout == null)
      {
        return;
      }

      mColumns.Items.Clear();

      // Maps ColumnPosition to column index, sorted by position. Positions 2, -1, 0 give {0:2,
      // 2:0}: column 2 is listed first, then column 0, and column 1 is hidden.
      SortedDictionary<int, int> visibleColumns = new SortedDictionary<int, int>();
      int column = 0;

      foreach (Column col in layout.Columns)
      {
        if (col.ColumnPosition >= 0)
        {
          visibleColumns.Add(col.ColumnPosition, column);
        }

        ++column;
      }

      if (DefaultLayout != null)
      {
        foreach (int position in visibleColumns.Keys)
        {
          // Pairs the layout's column name with the name of the column at the same index in
          // DefaultLayout.
          mColumns.Items.Add(new ColumnListViewItem(
            layout.Columns[visibleColumns[position]].ColumnName,
            DefaultLayout.Columns[visibleColumns[position]].ColumnName,
            -1,
            visibleColumns[position],
            false));
        }
      }

      AdjustColumnListsWidth();
    }

    /// <summary>
    /// Reverses the list order to find the source layout. Take 2 own, 3 predefined, a default user
    /// layout and 2 foreign. Index 4 gives predefined[2]. Index 5 becomes 0 after both subtractions
    /// and gives the default. Index 6 becomes 1, is decremented to 0 and gives the first foreign
    /// layout.
    /// </summary>
    private ColumnLayout GetColumnLayout(int index, out bool ownLayout, out bool defaultLayout)
    {
      defaultLayout = false;
      ownLayout = false;

      if (index < 0)
      {
        return null;
      }

      if (index < OwnLayouts.Count)
      {
        ownLayout = true;
        return OwnLayouts[index];
      }

      index = index - OwnLayouts.Count;
      if (index < PredefinedLayouts.Count)
      {
        return PredefinedLayouts[index];
      }

      index = index - PredefinedLayouts.Count;
      if (DefaultUserLayout != null)
      {
        if (index == 0)
        {
          defaultLayout = true;
          return DefaultUserLayout;
        }

        --index;
      }

      // Walks the dictionary in the order FillLayoutsList used.
      int count = 0;
      foreach (KeyValuePair<string, ColumnLayout> pair in ForeignLayouts)
      {
        if (count == index)
        {
          return pair.Value;
        }

        ++count;
      }

      return null;
    }

    private void mNewFromTemplate_Click(object sender, EventArgs e)
    {
      if (mDuplicateLayoutNames)
      {
        WarnOnDuplicate();
        return;
      }

      int currentIndex = mLayouts.SelectedIndices.Count > 0 ? mLayouts.SelectedIndices[0] : -1;
      bool ownLayout = false;
      bool defaultLayout = false;
      ColumnLayout columnLayout = GetColumnLayout(currentIndex, out ownLayout, out defaultLayout);

      if (columnLayout != null)
      {
        // New layouts are refused once the own list holds kNumberOfTemplates entries.
        if (OwnLayouts.Count < kNumberOfTemplates)
        {
          ColumnLayout newTemplate = columnLayout.Clone();

          // Find new name
          string newName = "";
          bool validName = false;
          int number = 1;

          // Tries 1, 2, … in the LayoutName format until no own layout has that name; if the names
          // for 1 and 2 are taken, 3 is used.
          while (!validName)
          {
            newName = String.Format(ResourcesTrace.LayoutName, number);

            bool duplicateString = false;

            foreach (ColumnLayout columnLayoutIter in OwnLayouts)
            {
              if (newName.CompareTo(columnLayoutIter.LayoutName) == 0)
              {
                duplicateString = true;
                break;
              }
            }

            validName = !duplicateString;

            ++number;
          }

          newTemplate.LayoutName = newName;

          OwnLayouts.Add(newTemplate);

          FillLayoutsList();

          // The new layout is the last own layout, and own layouts lead the list, so its item
          // index is OwnLayouts.Count - 1.
          mLayouts.Items[OwnLayouts.Count - 1].Selected = true;

          AdjustColumnListsWidth();

          Changed = true;
        }
        else
        {
          MessageBox.Show(String.Format(ResourcesTrace.MaxLayoutNumberReached, kNumberOfTemplates), ResourcesTrace.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

    private void mDelete_Click(object sender, EventArgs e)
    {
      // Cleared because the duplicate may be the layout being deleted; it is recomputed after
      // reselection.
      mDuplicateLayoutNames = false;

      int currentIndex = mLayouts.SelectedIndices.Count > 0 ? mLayouts.SelectedIndices[0] : -1;
      bool ownLayout = false;
      bool defaultLayout = false;
      GetColumnLayout(currentIndex, out ownLayout, out defaultLayout);

      if (ownLayout)
      {
        // At least one own layout must remain.
        if (OwnLayouts.Count == 1)
        {
          MessageBox.Show(ResourcesTrace.LastColumnLayout, ResourcesTrace.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

          return;
        }

        // Own layouts lead the list, so the list index is also the OwnLayouts index.
        OwnLayouts.RemoveAt(currentIndex);
      }
      else if (defaultLayout)
      {
        DefaultUserLayout = null;
      }
      else
      {
        return;
      }

      // With no current item, the SetLayoutName call raised by the reselection below writes
      // nothing, so the old name text cannot land on another layout.
      mCurrentColumnLayout = null;

      FillLayoutsList();

      // Keeps the index in range; deleting the last of five items selects the new last one.
      int index = currentIndex < mLayouts.Items.Count ? currentIndex : mLayouts.Items.Count - 1;
      mLayouts.Items[index].Selected = true;

      CheckForDuplicates();

      Changed = true;
    }

    private void mSaveAsStandard_Click(object sender, EventArgs e)
    {
      if (mDuplicateLayoutNames)
      {
        WarnOnDuplicate();
        return;
      }

      int currentIndex = mLayouts.SelectedIndices.Count > 0 ? mLayouts.SelectedIndices[0] : -1;
      bool ownLayout = false;
      bool defaultLayout = false;
      ColumnLayout columnLayout = GetColumnLayout(currentIndex, out ownLayout, out defaultLayout);

      if (columnLayout != null)
      {
        if (DefaultUserLayout != null)
        {
          // If a default user layout already exists, selecting that entry does nothing; otherwise
          // the user must confirm replacing it.
          if (defaultLayout || MessageBox.Show(ResourcesTrace.UserDefinedLayoutAvailable, ResourcesTrace.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
          {
            return;
          }
        }

        DefaultUserLayout = columnLayout.Clone();

        FillLayoutsList();

        // Own and predefined entries keep their indices because the default entry comes after
        // them.
        mLayouts.Items[currentIndex].Selected = true;

        Changed = true;
      }
    }

    private void mHelp_Click(object sender, EventArgs e)
    {
      ShowHelp();
    }

    private void mHelp_HelpRequested(object hsender, HelpEventArgs hlpevent)
    {
      ShowHelp();
    }

    private void ShowHelp()
    {
      if (TraceHostApplication != null)
      {
        TraceHostApplication.ShowHelp(TraceHelpID.ConfigDlgManageColumnLayouts);
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      base.OnFormClosing(e);

      // On OK, duplicates are checked again and the close is cancelled if one remains; otherwise
      // the pending name edit is committed.
      if (DialogResult == DialogResult.OK)
      {
        CheckForDuplicates();

        if (mDuplicateLayoutNames)
        {
          WarnOnDuplicate();
          e.Cancel = true;
        }
        else
        {
          SetLayoutName();
        }
      }
    }

    #endregion

    #region Design

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);

      if (mInitialized == false)
      {
        return;
      }

      AdjustLayout();
    }

    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);

      if (mInitialized == false)
      {
        return;
      }

      AdjustLayout();
    }

    private void AdjustLayout()
    {
      mAvailableLayoutsGroup.SuspendLayout();
      mMainPanel.SuspendLayout();
      SuspendLayout();

      // Only the width changes; the group keeps the right margin measured on load.
      mAvailableLayoutsGroup.Size = new Size(mMainPanel.Width - mOffsetRightX, mAvailableLayoutsGroup.Height);

      mAvailableLayoutsGroup.ResumeLayout(true);
      mMainPanel.ResumeLayout(true);
      ResumeLayout(true);
    }

    #endregion

    #region Dependencies

    private void mLayoutName_Leave(object sender, EventArgs e)
    {
      CheckForDuplicates();
    }

    private void CheckForDuplicates()
    {
      // With no current item, IndexOf gives -1, so the text is compared with every own layout.
      int index = mLayouts.Items.IndexOf(mCurrentColumnLayout);

      if (index < OwnLayouts.Count)
      {
        for (int layoutIndex = 0; layoutIndex < OwnLayouts.Count; ++layoutIndex)
        {
          if (layoutIndex != index)
          {
            // Only the layout at the current index is skipped; any other own layout with the same
            // name sets the flag.
            if (OwnLayouts[layoutIndex].LayoutName.CompareTo(mLayoutName.Text) == 0)
            {
              mDuplicateLayoutNames = true;
              return;
            }
          }
        }
      }

      mDuplicateLayoutNames = false;
    }
    #endregion

    #region Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnLayoutCfgDialog));
      this.mMainPanel = new System.Windows.Forms.Panel();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.mAvailableLayoutsGroup = new Vector.Common.Forms.TitledGroup();
      this.mSaveAsStandard = new System.Windows.Forms.Button();
      this.mDelete = new System.Windows.Forms.Button();
      this.mNewFromTemplate = new System.Windows.Forms.Button();
      this.mLayouts = new JaldaNex.Trace.ColumnLayoutListView();
      this.columnHeader = new System.Windows.Forms.ColumnHeader();
      this.mLayoutImages = new System.Windows.Forms.ImageList(this.components);
      this.panel2 = new System.Windows.Forms.Panel();
      this.mDetailsGroup = new Vector.Common.Forms.TitledGroup();
      this.mHintLabel = new System.Windows.Forms.Label();
      this.mColumns = new JaldaNex.Trace.ColumnLayoutListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.mLayoutName = new System.Windows.Forms.TextBox();
      this.mLayoutNameLabel = new System.Windows.Forms.Label();
      this.mHelp = new System.Windows.Forms.Button();
      this.mCancel = new System.Windows.Forms.Button();
      this.mOK = new System.Windows.Forms.Button();
      this.mMainPanel.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.mAvailableLayoutsGroup.SuspendLayout();
      this.panel2.SuspendLayout();
      this.mDetailsGroup.SuspendLayout();
      this.SuspendLayout();
      // 
      // mMainPanel
      // 
      resources.ApplyResources(this.mMainPanel, "mMainPanel");
      this.mMainPanel.BackColor = System.Drawing.SystemColors.Window;
      this.mMainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.mMainPanel.Controls.Add(this.tableLayoutPanel1);
      this.mMainPanel.Name = "mMainPanel";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.mAvailableLayoutsGroup);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // mAvailableLayoutsGroup
      // 
      this.mAvailableLayoutsGroup.AllowDrop = true;
      this.mAvailableLayoutsGroup.AutoSizeGroup = true;
      this.mAvailableLayoutsGroup.BackColor = System.Drawing.SystemColors.Window;
      this.mAvailableLayoutsGroup.Controls.Add(this.mSaveAsStandard);
      this.mAvailableLayoutsGroup.Controls.Add(this.mDelete);
      this.mAvailableLayoutsGroup.Controls.Add(this.mNewFromTemplate);
      this.mAvailableLayoutsGroup.Controls.Add(this.mLayouts);
      resources.ApplyResources(this.mAvailableLayoutsGroup, "mAvailableLayoutsGroup");
      this.mAvailableLayoutsGroup.Image = null;
      this.mAvailableLayoutsGroup.Name = "mAvailableLayoutsGroup";
      // 
      // mSaveAsStandard
      // 
      resources.ApplyResources(this.mSaveAsStandard, "mSaveAsStandard");
      this.mSaveAsStandard.BackColor = System.Drawing.SystemColors.Control;
      this.mSaveAsStandard.Name = "mSaveAsStandard";
      this.mSaveAsStandard.UseVisualStyleBackColor = true;
      this.mSaveAsStandard.Click += new System.EventHandler(this.mSaveAsStandard_Click);
      // 
      // mDelete
      // 
      resources.ApplyResources(this.mDelete, "mDelete");
      this.mDelete.BackColor = System.Drawing.SystemColors.Control;
      this.mDelete.Name = "mDelete";
      this.mDelete.UseVisualStyleBackColor = true;
      this.mDelete.Click += new System.EventHandler(this.mDelete_Click);
      // 
      // mNewFromTemplate
      // 
      resources.ApplyResources(this.mNewFromTemplate, "mNewFromTemplate");
      this.mNewFromTemplate.BackColor = System.Drawing.SystemColors.Control;
      this.mNewFromTemplate.Name = "mNewFromTemplate";
      this.mNewFromTemplate.UseVisualStyleBackColor = true;
      this.mNewFromTemplate.Click += new System.EventHandler(this.mNewFromTemplate_Click);
      // 
      // mLayouts
      // 
      resources.ApplyResources(this.mLayouts, "mLayouts");
      this.mLayouts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader});
      this.mLayouts.FullRowSelect = true;
      this.mLayouts.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("mLayouts.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("mLayouts.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("mLayouts.Groups2"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("mLayouts.Groups3")))});
      this.mLayouts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.mLayouts.HideSelection = false;
      this.mLayouts.MultiSelect = false;
      this.mLayouts.Name = "mLayouts";
      this.mLayouts.ShowItemToolTips = true;
      this.mLayouts.SmallImageList = this.mLayoutImages;
      this.mLayouts.UseCompatibleStateImageBehavior = false;
      this.mLayouts.View = System.Windows.Forms.View.Details;
      this.mLayouts.SelectedIndexChanging += new JaldaNex.Trace.ColumnLayoutListView.SelectedIndexChangingEventHandler(this.mLayouts_SelectedIndexChanging);
      this.mLayouts.SelectedIndexChanged += new System.EventHandler(this.mLayouts_SelectedIndexChanged);
      this.mLayouts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mLayouts_MouseUp);
      // 
      // columnHeader
      // 
      resources.ApplyResources(this.columnHeader, "columnHeader");
      // 
      // mLayoutImages
      // 
      this.mLayoutImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mLayoutImages.ImageStream")));
      this.mLayoutImages.TransparentColor = System.Drawing.Color.Transparent;
      this.mLayoutImages.Images.SetKeyName(0, "ColumnView.png");
      this.mLayoutImages.Images.SetKeyName(1, "ColumnViewLocked.png");
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.mDetailsGroup);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // mDetailsGroup
      // 
      this.mDetailsGroup.AllowDrop = true;
      this.mDetailsGroup.AutoSizeGroup = true;
      this.mDetailsGroup.BackColor = System.Drawing.SystemColors.Window;
      this.mDetailsGroup.Controls.Add(this.mHintLabel);
      this.mDetailsGroup.Controls.Add(this.mColumns);
      this.mDetailsGroup.Controls.Add(this.mLayoutName);
      this.mDetailsGroup.Controls.Add(this.mLayoutNameLabel);
      resources.ApplyResources(this.mDetailsGroup, "mDetailsGroup");
      this.mDetailsGroup.Image = null;
      this.mDetailsGroup.Name = "mDetailsGroup";
      // 
      // mHintLabel
      // 
      resources.ApplyResources(this.mHintLabel, "mHintLabel");
      this.mHintLabel.Name = "mHintLabel";
      // 
      // mColumns
      // 
      resources.ApplyResources(this.mColumns, "mColumns");
      this.mColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
      this.mColumns.FullRowSelect = true;
      this.mColumns.Name = "mColumns";
      this.mColumns.ShowItemToolTips = true;
      this.mColumns.UseCompatibleStateImageBehavior = false;
      this.mColumns.View = System.Windows.Forms.View.Details;
      // 
      // columnHeader1
      // 
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      // 
      // columnHeader2
      // 
      resources.ApplyResources(this.columnHeader2, "columnHeader2");
      // 
      // mLayoutName
      // 
      resources.ApplyResources(this.mLayoutName, "mLayoutName");
      this.mLayoutName.Name = "mLayoutName";
      this.mLayoutName.Leave += new System.EventHandler(this.mLayoutName_Leave);
      // 
      // mLayoutNameLabel
      // 
      resources.ApplyResources(this.mLayoutNameLabel, "mLayoutNameLabel");
      this.mLayoutNameLabel.Name = "mLayoutNameLabel";
      // 
      // mHelp
      // 
      resources.ApplyResources(this.mHelp, "mHelp");
      this.mHelp.Name = "mHelp";
      this.mHelp.UseVisualStyleBackColor = true;
      this.mHelp.Click += new System.EventHandler(this.mHelp_Click);
      this.mHelp.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.mHelp_HelpRequested);
      // 
      // mCancel
      // 
      resources.ApplyResources(this.mCancel, "mCancel");
      this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mCancel.Name = "mCancel";
      this.mCancel.UseVisualStyleBackColor = true;
      // 
      // mOK
      // 
      resources.ApplyResources(this.mOK, "mOK");
      this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mOK.Name = "mOK";
      this.mOK.UseVisualStyleBackColor = true;
      // 
      // ColumnLayoutCfgDialog
      // 
      this.AcceptButton = this.mOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mCancel;
      this.Controls.Add(this.mOK);
      this.Controls.Add(this.mCancel);
      this.Controls.Add(this.mHelp);
      this.Controls.Add(this.mMainPanel);
      this.DoubleBuffered = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ColumnLayoutCfgDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.mMainPanel.ResumeLayout(false);
      this.mMainPanel.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.mAvailableLayoutsGroup.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.mDetailsGroup.ResumeLayout(false);
      this.mDetailsGroup.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }

  internal class LayoutListViewItem : ListViewItem
  {
    /// <summary>
    /// Holds the int description passed in by FillLayoutsList.
    /// </summary>
    internal int LayoutDescription;

    internal LayoutListViewItem(string text, int descr, int imageIndex, ListViewGroup group)
    {
      LayoutDescription = descr;

      Text = text;

      ToolTipText = text;
      ImageIndex = imageIndex;

      Group = group;
    }
  }
}
