/*
 * A base filter-view user control that holds a filter block's conditions and handles its
 * DevExpress grid, while subclasses supply the grid, title and hint text by overriding the virtual
 * members. Init stores the control and block, calls LoadConditions and BuildGrid, sets the static
 * Binding.IsHex from the application options and subscribes to option changes, and Dispose removes
 * that subscription. Context-menu, keyboard and double-click handlers act on the grid's selected
 * rows. Dropped or pasted data is first loaded into mDataExchangeClient and then handled by
 * AcceptDroppedOrPastedPackets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AFDXDataModel.NET;
using JaldaNex.AFDX.FilterBlock.Properties;
using JaldaNex.DataExchange;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex.AFDX;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Keys = System.Windows.Forms.Keys;

namespace JaldaNex.AFDX.FilterBlock
{
  public partial class LinkFilterView : UserControl, IFilterView
  {

    #region Properties

    #region Class variables

    /// <summary>
    /// Created in the constructor and filled by both drag-and-drop and clipboard paste before
    /// AcceptDroppedOrPastedPackets runs.
    /// </summary>
    protected AFDXDataExchangeClient     mDataExchangeClient;

    private FilterBlockControl              mControl;
    private FilterBlock                     mBlock;
    /// <summary>
    /// Created on first access through FilterConditions, so that property never returns null.
    /// </summary>
    private BindingList<FilterCondition>    mConditions;

    private bool                            mShowIPAddr;

    #endregion

    #region Instance variables

    protected BindingSource                  mBindingSource = new BindingSource();

    /// <summary>
    /// Set by the first DragOver of a drag so the drop effect is computed only once; DragDrop and
    /// DragLeave clear it.
    /// </summary>
    private bool mIsDragOverInProgress;

    #endregion

    #region Construction

    public LinkFilterView()
    {
      mDataExchangeClient = new AFDXDataExchangeClient();
    }

    ~LinkFilterView()
    {
      mConditions = null;
    }

    #endregion

    #region Properties
    
    public virtual string   Title                 { get { return ""; } }
    /// <summary>
    /// Returns empty whenever ConditionHintText is empty, which is the base-class value, so a
    /// subclass must override ConditionHintText to get the pass or stop label.
    /// </summary>
    public virtual string   PassStopInfo
    {
      get
      {
        if (string.IsNullOrEmpty(ConditionHintText))
        {
          return string.Empty;
        }
        else
        {
          if (FilterBlock.Configuration.OperationMode == OperationMode.PassFilter)
            return TextResources.TEXT_FILTER_PASS;
          else
            return TextResources.TEXT_FILTER_STOP;
        }
      }
    }
    public virtual string ConditionHintText
    { 
      get
      {
        return string.Empty;
      }
    }
    public FilterBlockControl Control         { get { return mControl; } }
    public FilterBlock        FilterBlock      { get { return mBlock; } }

    public BindingList<FilterCondition>  FilterConditions
    {
      get
      {
        if (mConditions == null)
        mConditions = new BindingList<FilterCondition>();
        return mConditions;
      }
    }
    public virtual FilterCondition SelectedCondition   { get { return null; } }

    protected virtual GridControl     GridControl       { get { return null; } }
    protected virtual GridView        GridView          { get { return null; } }

    protected bool                    ShowIPAddr        { get { return mShowIPAddr; } set { mShowIPAddr = value; } }

    #endregion

    #endregion
    
    #region Methods

    /// <summary>
    /// The options handler subscribed here is the one Dispose removes.
    /// </summary>
    public virtual void Init(FilterBlockControl control, FilterBlock block)
    {
      this.mControl = control;
      this.mBlock = block;

      LoadConditions();

      BuildGrid();

      Binding.IsHex = FilterBlock.Application.Options.HexadecimalNumberDisplay;
      FilterBlock.Application.Options.OptionsChanged += OnGlobalOptionsChanged;
    }

    /// <summary>
    /// Stores only the block and sets hex display; unlike the other overload it loads no
    /// conditions, builds no grid and does not subscribe to option changes.
    /// </summary>
    public virtual void Init(FilterBlock block)
    {
      this.mBlock = block;
      Binding.IsHex = FilterBlock.Application.Options.HexadecimalNumberDisplay;
    }

    public virtual void EnableAll(bool enable)
    {
    }

    /// <summary>
    /// Index 0 selects the wildcard channel and any positive index n maps to channel n-1, so index
    /// 3 gives channel 2. SetupFilterEvents then runs after every condition has been updated.
    /// </summary>
    public virtual void SetChannelNumber(int index)
    {
      uint channelNumber = ApplicationChannel.CHANNEL_WILDCARD;

      if (index > 0)
      {
        channelNumber = (uint)(index - 1);
      }

      foreach (var item in FilterConditions)
      {
        item.AppChannel.ChannelNumber = channelNumber;
      }

      FilterBlock.Configuration.SetupFilterEvents();
    }

    #endregion

    #region Event Handling Methods

    /// <summary>
    /// CheckEdit columns activate their editor on mouse down, and all other columns on mouse up.
    /// </summary>
    protected void GridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
    {
      //Not required when no CheckEdit controls are there
      if (e.FocusedColumn == null)
      {
        return;
      }

      RepositoryItemCheckEdit ri = e.FocusedColumn.ColumnEdit as RepositoryItemCheckEdit;

      if (ri != null)
      {
        GridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
      }
      else
      {
        GridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
      }

    }

    /// <summary>
    /// Every selected row's Binding gets the new Enabled value and is redrawn, and then the owning
    /// control's condition hints are updated.
    /// </summary>
    protected void SetFilterEnabled(bool enabled)
    {
      int[] selectedRows = GridView.GetSelectedRows();

      for (int i = 0; i < selectedRows.Length; i++)
      {
        Binding binding = GridView.GetRow(selectedRows[i]) as Binding;
        binding.Enabled = enabled;
        GridView.RefreshRow(selectedRows[i]);
      }

      if (Control != null)
      {
        Control.UpdateConditionHints();
      }

    }

    /// <summary>
    /// Writes the chosen direction only to the first selected row, then refreshes the whole grid.
    /// </summary>
    protected void InPlaceEditDirection_SelectedIndexChanged(object sender, EventArgs e)
    {
      var control = sender as ComboBoxEdit;
      int[] selectedRows = GridView.GetSelectedRows();
      Binding binding = GridView.GetRow(selectedRows[0]) as Binding;
      binding.Direction = (string)control.SelectedItem;
      GridView.RefreshData();
    }
    
    protected override void Dispose(bool disposing)
    {
      // The null checks skip unsubscribing for a view whose block or application was never set.
      if ((disposing) && (FilterBlock != null) && (FilterBlock.Application != null))
      {
        FilterBlock.Application.Options.OptionsChanged -= OnGlobalOptionsChanged;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both the grid text and the condition hints depend on Binding.IsHex, so both are refreshed
    /// after it changes.
    /// </summary>
    protected void OnGlobalOptionsChanged(object sender, EventArgs e)
    {
      if ((FilterBlock != null) && (FilterBlock.Application != null))
      {
        Binding.IsHex = FilterBlock.Application.Options.HexadecimalNumberDisplay;
        GridView.RefreshData();
        Control.UpdateConditionHints();
      }
    }

    protected void ActivateToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetFilterEnabled(true);
    }

    protected void DeactivateToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetFilterEnabled(false);
    }

    protected void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      GridView.SelectAll();
    }

    /// <summary>
    /// For 0x12345678 this returns 0x1234, and LowWord returns 0x5678.
    /// </summary>
    protected UInt16 HiWord(UInt32 ptr)
    {
      return ((UInt16)((ptr >> 16) & 0xffff));
    }

    protected UInt16 LowWord(UInt32 ptr)
    {
      return ((UInt16)(ptr & 0xffff));
    }

    protected void GridControl_DragDrop(object sender, DragEventArgs e)
    {
      mIsDragOverInProgress = false;

      // The data is cast to the concrete DataObject before being handed to the drop helper.
      IDataObject iData = (DataObject)e.Data;

      JaldaNex.DataExchange.DragAndDrop.Drop(iData, mDataExchangeClient);
      AcceptDroppedOrPastedPackets();
    }

    protected void GridControl_DragOver(object sender, DragEventArgs e)
    {
      if(mIsDragOverInProgress)
      {
        return;
      }

      mIsDragOverInProgress = true;

      IDataObject iData = (DataObject)e.Data;
      // check whether drop data is available
      e.Effect = mDataExchangeClient.IsFrameDropData(iData, false) ? DragDropEffects.Copy : DragDropEffects.None;
    }

    protected void GridControl_DragLeave(object sender, EventArgs e)
    {
      mIsDragOverInProgress = false;
    }

    protected void PasteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The client is reset before each paste, which the drop path does not do.
      mDataExchangeClient.Reset();
      JaldaNex.DataExchange.Clipboard.Paste(mDataExchangeClient);

      AcceptDroppedOrPastedPackets();
    }

    /// <summary>
    /// Delete remembers the smallest selected row handle, deletes, and then selects and focuses
    /// that position again, clamped to the last row. With 5 rows and handles 3 and 4 deleted, 3
    /// rows remain, so handle 3 is clamped to 2. With no selection the handle defaults to 0.
    /// </summary>
    protected void GridControl_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        int[] selectedRows = GridView.GetSelectedRows();
        int minRowHandle = 0;
        if (selectedRows.Length > 0)
        {
          minRowHandle = selectedRows.Min();          
        }

        DeleteSelectedRows();

        if ((minRowHandle >= GridView.DataRowCount) && (GridView.DataRowCount > 0))
        {
          minRowHandle = GridView.DataRowCount - 1;
        }

        if (GridView.DataRowCount > 0)
        {
          GridView.SelectRow(minRowHandle);
          GridView.MakeRowVisible(minRowHandle);
          GridView.FocusedRowHandle = minRowHandle;
        }
      }
      else
      {
        // Ctrl+V follows the same reset, paste and accept sequence as the Paste menu item.
        if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.V))
        {
          mDataExchangeClient.Reset();
          JaldaNex.DataExchange.Clipboard.Paste(mDataExchangeClient);
          AcceptDroppedOrPastedPackets();
        }
      }
    }

    /// <summary>
    /// On invalid input the edit is cancelled and the editor's previous value is restored.
    /// </summary>
    protected void InPlaceEditID_Validating(object sender, CancelEventArgs e)
    {
      var control = sender as BaseEdit;
      e.Cancel = !ParseID(control.Text);

      if (e.Cancel)
      {
        control.EditValue = control.OldEditValue;
      }
    }

    protected bool ParseID(string value)
    {
      uint id = 0;
      return ParseID(value, out id);
    }

    /// <summary>
    /// A case-insensitive "0x" prefix is removed before the hex parse, so "0X1f" gives 31. If that
    /// parse fails, the remaining text is tried as a current-culture decimal, which also fails for
    /// input such as "0xZZ". Plain "42" gives 42, and negative or overflowing values return false.
    /// </summary>
    protected bool ParseID(string value, out uint result)
    {
      if (value.StartsWith("0X", true, CultureInfo.InvariantCulture))
      {
        value = value.Remove(0, 2);
        if (uint.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result))
        {
          return true;
        }
      }

      if (uint.TryParse(value, out result))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Shows nothing when counter is 0. When counter and size are both 1, the message has no
    /// arguments. When counter is 1, only size - counter is passed. Otherwise counter, size and
    /// size - counter are passed, so size 5 and counter 2 give 2, 5 and 3.
    /// </summary>
    protected void DisplayMessage(int size, int counter)
    {
		if (counter != 0)
		{
			string errorMessage = string.Empty;

			if ((counter == 1) && (size == 1))
			{
				errorMessage = string.Format(Resources.MsgMessageExists);
			}
			else
			{
				if (counter == 1)
				{
					errorMessage = string.Format(Resources.MsgOneMessageExists, size - counter);
				}
				else
				{
					errorMessage = string.Format(Resources.MsgSeveralMessagesExists, counter, size, size - counter);
				}
			}
			MessageBox.Show(errorMessage, Resources.WindowTitle, MessageBoxButtons.OK);
		}
    }

    protected void GridView_DoubleClick(object sender, EventArgs e)
    {
      // The mouse position is in screen coordinates and must be converted to grid client
      // coordinates before DoRowDoubleClick uses it.
      Point pt = GridControl.PointToClient(System.Windows.Forms.Control.MousePosition);
      DoRowDoubleClick(pt);
    }

    #endregion
  }
}
