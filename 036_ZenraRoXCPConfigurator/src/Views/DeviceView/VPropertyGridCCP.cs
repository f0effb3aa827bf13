/*
 * A DevExpress property grid that shows and edits a CCP device presenter, with custom editors,
 * colouring and path shortening. The constructor builds a true/false combo box, sets up the grid
 * and hooks the drawing and editor-showing handlers. SetPresenter then maps each sub-presenter
 * type to its editor, binds the presenter as the selected object and subscribes to
 * RefreshRequired, which repaints the grid. While a measurement is starting, values are drawn gray
 * and no editor opens. Dispose unhooks these handlers and disposes the grid, the combo box and the
 * presenter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using System.Drawing;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using DevExpress.XtraVerticalGrid.Events;
using Vector.Common;

namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
  /// <summary> 
  /// Shows the device properties in a Property grid control
  /// </summary>
  internal partial class VPropertyGridCCP : UserControl
  {
    /// <summary>
    /// One editor instance is shared by every bool row. It is registered as the Boolean default
    /// editor and is also assigned per row in ShowingEditor.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mDefaultBoolComboBox;
    /// <summary>
    /// This is the grid's selected object and the source of every sub-presenter editor. The view
    /// owns it and disposes it in Dispose.
    /// </summary>
    private VPropertyGridPresenterCCP mPresenter;

    #region Constructor/Destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="VPropertyGridCCP"/> class.
    /// </summary>
    /// <param name="presenter">The presenter.</param>
    public VPropertyGridCCP(VPropertyGridPresenterCCP presenter)
    {
      // This must run first because it creates mPropertyGrid, which every following line uses.
      InitializeComponent();

      mPresenter = presenter;
      Dock = DockStyle.Fill;

      #region default editors

      mDefaultBoolComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      // Text typing is disabled, so the value can only be set by picking true or false from the
      // list.
      mDefaultBoolComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      mDefaultBoolComboBox.Items.Add(true);
      mDefaultBoolComboBox.Items.Add(false);
      // Picking an item closes the editor at once, so a single selection completes the edit.
      mDefaultBoolComboBox.SelectedIndexChanged += new EventHandler(mDefaultBoolComboBox_SelectedIndexChanged);

      #endregion

      //needed to repaint the row
      mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;
      // The user can resize the header panel, but row headers and values keep fixed sizes.
      mPropertyGrid.OptionsBehavior.ResizeHeaderPanel = true;
      mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
      mPropertyGrid.OptionsBehavior.ResizeRowValues = false;
      // Read-only rows and values use normal window text colour, so they are not shown as
      // disabled.
      mPropertyGrid.Appearance.ReadOnlyRow.ForeColor = System.Drawing.SystemColors.WindowText;
      mPropertyGrid.Appearance.ReadOnlyRecordValue.ForeColor = System.Drawing.SystemColors.WindowText;
      mPropertyGrid.CustomDrawRowValueCell += new CustomDrawRowValueCellEventHandler(mPropertyGrid_CustomDrawRowValueCell);

      mPropertyGrid.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mPropertyGrid_ShowingEditor);

      // This comes last because it registers mDefaultBoolComboBox and needs the grid configured
      // above.
      SetPresenter();
    }
    
    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (mPropertyGrid != null)
        {
          // Handlers are removed before the grid is disposed so that no event reaches this view
          // afterwards.
          mPropertyGrid.CustomDrawRowValueCell -= new CustomDrawRowValueCellEventHandler(mPropertyGrid_CustomDrawRowValueCell);
          mPropertyGrid.ShowingEditor -= new System.ComponentModel.CancelEventHandler(this.mPropertyGrid_ShowingEditor);
          mPropertyGrid.Dispose();
          mPropertyGrid = null;
        }

        if (mDefaultBoolComboBox != null)
        {
          mDefaultBoolComboBox.SelectedIndexChanged -= mDefaultBoolComboBox_SelectedIndexChanged;
          mDefaultBoolComboBox.Dispose();
          mDefaultBoolComboBox = null; 
        }

        // The presenter passed to the constructor is disposed here as well, so the caller must not
        // use it after this view is disposed.
        if (mPresenter != null)
        {
          mPresenter.RefreshRequired -= mPresenter_RefreshRequired;
          mPresenter.Dispose();
          mPresenter = null;
        }

        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    #region properties
    /// <summary>
    /// Gets the property grid control.
    /// </summary>
    /// <value>The property grid control.</value>
    public PropertyGridControl PropertyGridControl
    {
      get
      {
        return mPropertyGrid;
      }
    }

    /// <summary>
    /// Gets the presenter.
    /// </summary>
    /// <value>The presenter.</value>
    public VPropertyGridPresenter Presenter
    {
      get
      {
        return mPresenter;
      }
    }
    #endregion

    #region private methods

    /// <summary>
    /// Runs for each value cell as it is painted. A starting measurement grays the cell and returns
    /// early, so none of the later rules apply then. Otherwise the Network row turns red when the
    /// selected network's bus is invalid, and RequestID and ResponseID turn red when the device is
    /// invalid. The three path rows show a shortened path instead of the full text.
    /// </summary>
    private void mPropertyGrid_CustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
    {
      if (VXcpConfigurator.IsMeasurementStarting)
      {
        e.Appearance.ForeColor = SystemColors.GrayText;
        return;
      }
      var selectedNetwork = mPresenter.Network.GetSelectedNetwork();
      if (selectedNetwork != null && (!selectedNetwork.Bus.Valid 
        && e.Row.Properties.FieldName == "Network"))
      {
        e.Appearance.ForeColor = Color.Red;
      }

      if (!mPresenter.IsDeviceValid())
      {
        if (e.Row.Properties.FieldName == "RequestID")
        {
          e.Appearance.ForeColor = Color.Red;
        }
        else if (e.Row.Properties.FieldName == "ResponseID")
        {
          e.Appearance.ForeColor = Color.Red;
        }
      }
      //Overrides the AutoWidth
      if (e.Row.Properties.FieldName == "Database")
      {
        int minWidth = 0;
        DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo viOb = null;
        // The width comes from the first EditorRowViewInfo in the grid, not necessarily from the
        // row being drawn. If no such view info exists, the cell text is left unchanged.
        if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
        {
          foreach (object objVi in mPropertyGrid.ViewInfo.RowsViewInfo)
          {
            if (objVi is DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)
            {
              viOb = (DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)objVi;
              if (viOb != null)
              {
                minWidth = viOb.ValuesRect.Width;
                // The Database presenter's ToString text is shortened to fit minWidth pixels in
                // the control's Font.
                e.CellText = PathUtil.GetShortenedPath(mPresenter.Database.ToString(), Font, minWidth, false, 30);
                break;
              }
            }
          }
        }
      }
      else if (e.Row.Properties.FieldName == "SeedAndKeyDAQ")
      {
        int minWidth = 0;
        DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo viOb = null;
        if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
        {
          foreach (object objVi in mPropertyGrid.ViewInfo.RowsViewInfo)
          {
            if (objVi is DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)
            {
              viOb = (DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)objVi;
              if (viOb != null)
              {
                minWidth = viOb.ValuesRect.Width;
                e.CellText = PathUtil.GetShortenedPath(mPresenter.SeedAndKeyDAQ.ToString(), Font, minWidth, false, 30);
                break;
              }
            }
          }
        }
      }
      else if (e.Row.Properties.FieldName == "SeedAndKeyCAL")
      {
        int minWidth = 0;
        DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo viOb = null;
        if (mPropertyGrid.ViewInfo.RowsViewInfo.Count > 0)
        {
          foreach (object objVi in mPropertyGrid.ViewInfo.RowsViewInfo)
          {
            if (objVi is DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)
            {
              viOb = (DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo)objVi;
              if (viOb != null)
              {
                minWidth = viOb.ValuesRect.Width;
                e.CellText = PathUtil.GetShortenedPath(mPresenter.SeedAndKeyCAL.ToString(), Font, minWidth, false, 30);
                break;
              }
            }
          }
        }
      }
    }

    private void mDefaultBoolComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      mPropertyGrid.CloseEditor();
    }

    /// <summary>
    /// The grid is refreshed as well, so the custom drawing runs again with the presenter's current
    /// state, such as colours and shortened paths.
    /// </summary>
    public override void Refresh()
    {
      base.Refresh();
      mPropertyGrid.Refresh();
    }

    /// <summary>
    /// Walks two levels below each top-level row: direct child rows and, for category children,
    /// their own children. Each property whose descriptor allows it is reset to its default.
    /// Top-level rows themselves and deeper levels are not reset. A repaint follows.
    /// </summary>
    public void Reset()
    {
      foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow row in mPropertyGrid.Rows)
      {
        foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow childRow in row.ChildRows)
        {
          if (childRow is DevExpress.XtraVerticalGrid.Rows.CategoryRow)
          {
            foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow subRow in childRow.ChildRows)
            {
              object obj = null;
              PropertyDescriptor property = mPropertyGrid.GetPropertyDescriptor(subRow, out obj);
              // A row with no descriptor or no owning object is skipped.
              if (property != null && obj != null && property.CanResetValue(obj))
              {
                property.ResetValue(obj);
              }
            }
          }
          else
          {
            object obj = null;
            PropertyDescriptor property = mPropertyGrid.GetPropertyDescriptor(childRow, out obj);
            if (property != null && obj != null && property.CanResetValue(obj))
            {
              property.ResetValue(obj);
            }
          }
        }
      }

      Refresh();
    }

    private void SetPresenter()
    {
      // Clearing first means only the mappings below apply. Any row whose value has one of these
      // types gets that presenter's editor.
      mPropertyGrid.DefaultEditors.Clear();
      mPropertyGrid.DefaultEditors.Add(typeof(Boolean), mDefaultBoolComboBox);
      // Each Editor is read once here. A presenter that later replaces its Editor is picked up
      // only through ShowingEditor's IEditorHolder path.
      mPropertyGrid.DefaultEditors.Add(typeof(General.VParameterListPresenter), mPresenter.ParameterList.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VNetworkPresenter), mPresenter.Network.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VDatabasePresenter), mPresenter.Database.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VSeedAndKeyDAQPresenter), mPresenter.SeedAndKeyDAQ.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VSeedAndKeyCALPresenter), mPresenter.SeedAndKeyCAL.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VConnectionAttemptsPresenter), mPresenter.ConnectionAttempts.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VCcpVersionPresenter), mPresenter.CcpVersion.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VDaqTimeoutPresenter), mPresenter.DAQTimeout.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VPartialIdentifiersPresenter), mPresenter.UsePartialIdentifiers.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VOptionalCommandsPresenter), mPresenter.OptionalCommands.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VAutoConnectPresenter), mPresenter.AutoConnect.Editor);
      mPropertyGrid.DefaultEditors.Add(typeof(General.VDaqConfigurationPresenter), mPresenter.DaqConfiguration.Editor);

      // Binding happens after the editors are registered, so the rows are built with them.
      mPropertyGrid.SelectedObject = mPresenter;

      // The matching unsubscribe is in Dispose.
      mPresenter.RefreshRequired += mPresenter_RefreshRequired;
    }

    /// <summary>
    /// Raised by the presenter when its state changes, so colours and texts are redrawn.
    /// </summary>
    private void mPresenter_RefreshRequired()
    {
      Refresh();
    }
    /// <summary>
    /// Runs just before the grid opens an editor on the focused row. A starting measurement cancels
    /// any edit, and the Protocol row's edit is also cancelled. Bool values get the shared combo
    /// box instead of the standard check editor. Values that carry their own editor get it assigned
    /// at this point.
    /// </summary>
    private void mPropertyGrid_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (VXcpConfigurator.IsMeasurementStarting)
      {
        e.Cancel = true;
        return;
      }

      if ((mPropertyGrid.FocusedRow.Properties.FieldName == "Protocol"))
      {
        e.Cancel = true;
      }

      if (mPropertyGrid.FocusedRow.Properties.Value is bool)
      { // replace standard Boolean CheckEditor by combobox for bool-editing 
        mPropertyGrid.FocusedRow.Properties.RowEdit = mDefaultBoolComboBox;
        return;
      }
      // set the row editor before the grid shows it
      var eh = mPropertyGrid.FocusedRow.Properties.Value as IEditorHolder;
      // When the holder has no editor, the row keeps whatever editor it already has.
      if (eh != null && eh.Editor != null)
      {
        mPropertyGrid.FocusedRow.Properties.RowEdit = eh.Editor;
      }
    }
    #endregion
  }
}
