/*
 * Lists filter views in a grid, one row per view, showing its title as a link, a pass/stop value
 * and a condition hint. Views added through AddControlView go into a binding list that backs the
 * grid, and each change refreshes the grid and refits its columns. Clicking a title link raises
 * ViewSelected, after which callers read SelectedView or SelectedIndex from the focused row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace JaldaNex.AFDX.FilterBlock
{
  public partial class OverviewControl : UserControl
  {
    private IFilterView mActiveView = null;
    private BindingList<IFilterView> mViews = new BindingList<IFilterView>();

    public event EventHandler<EventArgs> ViewSelected;

    public OverviewControl()
    {
      InitializeComponent();

      mGridControl.DataSource = mViews;
      mGridControl.ForceInitialize();
      mGridView.BestFitColumns();
    }

    public IFilterView SelectedView
    {
      get
      {
        // Gives null when the focused row holds no IFilterView.
        return mGridView.GetRow(mGridView.FocusedRowHandle) as IFilterView;
      }
    }

    public int SelectedIndex
    {
      get
      {
        // Gives -1 when no view is focused.
        return mViews.IndexOf(SelectedView);
      }
    }

    public void SetPassStopColor(OperationMode filter)
    {
      if (filter == OperationMode.PassFilter)
        mPassStopColumn.AppearanceCell.ForeColor = Color.Green;
      else
        mPassStopColumn.AppearanceCell.ForeColor = Color.Red;
    }

    public void RefreshConditionHints(IFilterView view)
    {
      mActiveView = view;
      mGridControl.RefreshDataSource();
      mGridView.BestFitColumns();
    }

    public int GetFirstCondition()
    {
      // Returns the first row whose hint text is non-empty, or -1 if none.
      for (int i = 0; i < mGridView.RowCount; i++)
      {
        var text = mGridView.GetRowCellValue(i, mConditionHintColumn) as string;
        if (!string.IsNullOrEmpty(text))
          return i;
      }

      return -1;
    }

    internal void AddControlView(IFilterView view)
    {
      mViews.Add(view);
      mGridControl.RefreshDataSource();
      mGridView.BestFitColumns();
    }

    internal int GetDesiredHeight()
    {
      using (var graphics = CreateGraphics())
      {
        // 96 DPI gives 1.0; at 144 DPI, 1.5 turns 160 into 240 pixels.
        double scaleFactor = graphics.DpiY / 96f;

        var scaleDesign = 5 * 32;
        return (int)Math.Ceiling(scaleDesign * scaleFactor);
      }
    }

    private void OnOpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs args)
    {
      // Marks the click handled so the link editor does no default processing.
      args.Handled = true;
      ViewSelected(this, new EventArgs());
    }
  }
}
