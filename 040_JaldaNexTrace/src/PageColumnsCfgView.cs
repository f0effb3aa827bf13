using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Vector.Common.Forms;

namespace JaldaNex.Trace
{
  /// <summary>
  /// View of the column layout page: lists the layouts of the window (own, predefined, from other
  /// windows) and opens the column layout dialog to manage them. The dialog works on copies, which
  /// are taken over when it is closed with OK and changed something.
  /// </summary>
  public class PageColumnsCfgView : ConfigurationPageView
  {
    private ListView mLayoutList;
    private Button mManageButton;

    public PageColumnsCfgView()
    {
      mLayoutList = new ListView();
      mLayoutList.Name = "mLayoutList";
      mLayoutList.View = View.Details;
      mLayoutList.HeaderStyle = ColumnHeaderStyle.None;
      mLayoutList.FullRowSelect = true;
      mLayoutList.MultiSelect = false;
      mLayoutList.HideSelection = false;
      mLayoutList.Columns.Add("Layout");
      mLayoutList.Dock = DockStyle.Fill;

      mManageButton = new Button();
      mManageButton.Name = "mManageButton";
      mManageButton.Text = ResourcesTrace.LayoutConfiguration;
      mManageButton.Dock = DockStyle.Bottom;
      mManageButton.Click += new EventHandler(mManageButton_Click);

      Controls.Add(mLayoutList);
      Controls.Add(mManageButton);
    }

    internal List<ColumnLayout> OwnLayouts { get; set; }
    internal List<ColumnLayout> PredefinedLayouts { get; set; }
    internal Dictionary<string, ColumnLayout> ForeignLayouts { get; set; }
    internal ColumnLayout DefaultLayout { get; set; }
    internal ColumnLayout DefaultUserLayout { get; set; }
    internal bool DefaultUserLayoutEnabled { get; set; }
    internal int CurrentColumnLayoutIndex { get; set; }
    internal ITraceHostApplication TraceHostApplication { get; set; }

    /// <summary>
    /// Set when the layouts were changed on this page.
    /// </summary>
    internal bool Changed { get; private set; }

    /// <summary>
    /// The layouts are taken over when the dialog closes, so nothing is pending here.
    /// </summary>
    internal void SaveCurrentSettings()
    {
    }

    /// <summary>
    /// Fills the list and fits its column to the page.
    /// </summary>
    internal void AdjastDialogLayout()
    {
      FillLayoutList();
      mLayoutList.Columns[0].Width = mLayoutList.ClientSize.Width;
    }

    /// <summary>
    /// Opens the column layout dialog on copies of the layouts.
    /// </summary>
    internal void ManageLayouts()
    {
      List<ColumnLayout> ownLayouts = new List<ColumnLayout>();
      if (OwnLayouts != null)
      {
        foreach (ColumnLayout layout in OwnLayouts)
        {
          ownLayouts.Add(layout.Clone());
        }
      }
      using (ColumnLayoutCfgDialog dialog = new ColumnLayoutCfgDialog(TraceHostApplication))
      {
        dialog.OwnLayouts = ownLayouts;
        dialog.PredefinedLayouts = PredefinedLayouts ?? new List<ColumnLayout>();
        dialog.ForeignLayouts = ForeignLayouts ?? new Dictionary<string, ColumnLayout>();
        dialog.DefaultLayout = DefaultLayout;
        dialog.DefaultUserLayout = DefaultUserLayout == null ? null : DefaultUserLayout.Clone();
        dialog.DefaultUserLayoutEnabled = DefaultUserLayoutEnabled;
        if (dialog.ShowDialog(this) == DialogResult.OK && dialog.Changed)
        {
          OwnLayouts = dialog.OwnLayouts;
          DefaultUserLayout = dialog.DefaultUserLayout;
          Changed = true;
          FillLayoutList();
        }
      }
    }

    private void FillLayoutList()
    {
      mLayoutList.Items.Clear();
      AddLayouts(OwnLayouts);
      AddLayouts(PredefinedLayouts);
      if (ForeignLayouts != null)
      {
        foreach (KeyValuePair<string, ColumnLayout> pair in ForeignLayouts)
        {
          mLayoutList.Items.Add(pair.Key);
        }
      }
      if (CurrentColumnLayoutIndex >= 0 && CurrentColumnLayoutIndex < mLayoutList.Items.Count)
      {
        mLayoutList.Items[CurrentColumnLayoutIndex].Selected = true;
      }
    }

    private void AddLayouts(List<ColumnLayout> layouts)
    {
      if (layouts != null)
      {
        foreach (ColumnLayout layout in layouts)
        {
          mLayoutList.Items.Add(layout.LayoutName);
        }
      }
    }

    private void mManageButton_Click(object sender, EventArgs e)
    {
      ManageLayouts();
    }
  }
}
