/*
 * Builds a two-column table with one check box and five labelled number boxes for the system
 * buffer settings. UpdateBufferSettings fills the controls from a TraceBufferSettings. The
 * internal properties read them back as bool, int or UInt64, so the page controller can compare
 * them with the stored settings and copy them over.
 */
using System;
using System.Windows.Forms;

using Vector.Common.Forms;

namespace JaldaNex.Trace
{
  /// <summary>
  /// View of the buffer page: the system buffer's client priority, memory and swap file modes and
  /// the sizes of the history, view and non-paged buffers.
  /// </summary>
  public class PageBufferCfgView : ConfigurationPageView
  {
    private CheckBox mHighPriority;
    private NumericUpDown mMemoryMode;
    private NumericUpDown mSwapFileMode;
    private NumericUpDown mMaxHistorySize;
    private NumericUpDown mViewBufferSize;
    private NumericUpDown mNPBufferSize;

    public PageBufferCfgView()
    {
      TableLayoutPanel table = new TableLayoutPanel();
      table.Dock = DockStyle.Fill;
      table.ColumnCount = 2;
      table.AutoSize = true;
      mHighPriority = new CheckBox();
      mHighPriority.Text = "HighPrioritySBClient";
      mHighPriority.AutoSize = true;
      table.Controls.Add(mHighPriority);
      // The check box has no label beside it, so it spans both columns, and the first AddRow row
      // starts in the first column.
      table.SetColumnSpan(mHighPriority, 2);
      mMemoryMode = AddRow(table, "SBMemoryMode");
      mSwapFileMode = AddRow(table, "SBSwapFileMode");
      mMaxHistorySize = AddRow(table, "MaxHistorySize");
      mViewBufferSize = AddRow(table, "ViewBufferSize");
      mNPBufferSize = AddRow(table, "NPBufferSize");
      Controls.Add(table);
    }

    internal bool HighPrioritySBClient { get { return mHighPriority.Checked; } }
    internal int SBMemoryMode { get { return (int)mMemoryMode.Value; } }
    internal int SBSwapFileMode { get { return (int)mSwapFileMode.Value; } }
    internal UInt64 MaxHistorySize { get { return (UInt64)mMaxHistorySize.Value; } }
    internal UInt64 ViewBufferSize { get { return (UInt64)mViewBufferSize.Value; } }
    internal UInt64 NPBufferSize { get { return (UInt64)mNPBufferSize.Value; } }

    internal void UpdateBufferSettings(TraceBufferSettings settings)
    {
      mHighPriority.Checked = settings.HighPrioritySBClient;
      // Each value must lie between Minimum (default 0) and decimal.MaxValue, or NumericUpDown
      // throws ArgumentOutOfRangeException, so a negative mode fails here.
      mMemoryMode.Value = settings.SBMemoryMode;
      mSwapFileMode.Value = settings.SBSwapFileMode;
      mMaxHistorySize.Value = settings.MaxHistorySize;
      mViewBufferSize.Value = settings.ViewBufferSize;
      mNPBufferSize.Value = settings.NPBufferSize;
    }

    /// <summary>
    /// Adds the label first and then the box, so in the two-column table each call fills one row.
    /// The box's name is the label text with "m" in front, so "ViewBufferSize" gives
    /// "mViewBufferSize". Its Maximum is raised from the default 100 so that large buffer sizes
    /// fit.
    /// </summary>
    private static NumericUpDown AddRow(TableLayoutPanel table, string name)
    {
      Label label = new Label();
      label.Text = name;
      label.AutoSize = true;
      NumericUpDown value = new NumericUpDown();
      value.Name = "m" + name;
      value.Maximum = decimal.MaxValue;
      value.Width = 160;
      table.Controls.Add(label);
      table.Controls.Add(value);
      return value;
    }
  }
}
