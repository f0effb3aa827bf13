/*
 * A DevExpress grid control that edits hardware source-address filters, with one HWBinding row per
 * IAFDXHWFilterBlockElement. BuildGrid keeps the elements from the caller's list that pass its
 * Field and mask checks, copies them into mHWFilterList, wraps each with AddBinding, and binds
 * mHWBindingList to the grid. The add, edit, paste and delete paths then change these lists and
 * the grid together. Most of these paths end by calling UpdateConditionHints on the dialog given
 * to Init, and the dialog reads ConditionHintText to get a summary of the enabled rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using AFDXDataModel.NET;
using JaldaNex.BasicTypes;

namespace JaldaNex.AFDX.FilterBlock
{
  public partial class HWSrcFilterView : LinkFilterView
  {
    #region member variables

    /// <summary>
    /// Elements shown in this view. It holds the subset BuildGrid accepted plus elements added
    /// here, and the add and edit paths search it for exact Field/Code/Mask duplicates.
    /// </summary>
    private ArrayList mHWFilterList = new ArrayList();
    /// <summary>
    /// Rows bound to the grid through mBindingSource. AddBinding appends one HWBinding per element.
    /// </summary>
    private List<HWBinding> mHWBindingList = new List<HWBinding>();
    /// <summary>
    /// Set by Init. AddBinding, DoRowDoubleClick, DeleteSelectedRows and the cell-change handler
    /// all call it, so Init must run before any of them.
    /// </summary>
    private HardwareFilterDlg mHardwareFilterDlg;

    #endregion

    #region properties

    /// <summary>
    /// Holds the list reference passed to BuildGrid. DeleteSelectedRows removes elements from it,
    /// so deletions reach the caller's list.
    /// </summary>
    public ArrayList mMainHWFilterList
    {
      get;
      set;
    }

    public List<HWBinding> HWBindingList
    {
      get { return mHWBindingList; }
    }

    public override string Title
    {
      get
      {
        return Properties.Resources.TxAppFilterTitle;
      }
    }

    public override string PassStopInfo
    {
      get { return string.Empty; }
    }
    
    public override string ConditionHintText
    {
      get
      {

        var sb = new StringBuilder();
        // Sorts a copy so the grid's bound list keeps its order.
        var hwBindingCopy = new List<HWBinding>(HWBindingList);

        hwBindingCopy.Sort(new HWAddressComparer());

        // The loop only starts a new group when Field differs from the previous enabled entry. For
        // example, enabled IP a, IP b, MAC c in that order give "IP (a, b); MAC (c)".
        // FilterCounter counts groups, not addresses. Disabled bindings are skipped, and with none
        // enabled the result is an empty string.
        int LastAddressType = -1;
        int FilterCounter = 0;
        
        foreach (var hwBinding in hwBindingCopy)
        {
          if (hwBinding.Enabled)
          {
            if (FilterCounter == 0)
            {
              LastAddressType = hwBinding.HWFilterBlockElement.Field;
              // Field 3 is labelled IP and any other Field value is labelled MAC.
              String sAddressType = hwBinding.HWFilterBlockElement.Field == 3 ? "IP" : "MAC";
              sb.Append(sAddressType);
              sb.Append(" (");
              FilterCounter++;
            }
            else
            {
              if (LastAddressType != hwBinding.HWFilterBlockElement.Field)
              {
                LastAddressType = hwBinding.HWFilterBlockElement.Field;
                String sAddressType = hwBinding.HWFilterBlockElement.Field == 3 ? "IP" : "MAC";
                sb.Append("); ");
                sb.Append(sAddressType);
                sb.Append(" (");
                FilterCounter++;
              }
              else
              {
                sb.Append(", ");
              }
            }
            sb.Append(hwBinding.SrcAddress);
          }
        }
        // Closes the last group only if at least one group was opened.
        if (FilterCounter > 0)
          sb.Append(")");

        return sb.ToString();
      }
    }

    /// <summary>
    /// returns the packet list's context menu strip
    /// </summary>
    public override ContextMenuStrip GetContextMenuPacketGrid()
    {
      return mContextMenu;
    }

    protected override DevExpress.XtraGrid.GridControl GridControl
    {
      get { return mGridControl; }
    }

    protected override DevExpress.XtraGrid.Views.Grid.GridView GridView
    {
      get { return mGridView; }
    }

    #endregion properties

    #region constructor & destructor

    /// <summary>
    /// Stores the dialog before base.Init runs. Call this before BuildGrid, because AddBinding uses
    /// the dialog.
    /// </summary>
    public void Init(HardwareFilterDlg control, FilterBlock filterBlock)
    {
      mHardwareFilterDlg = control;
      base.Init(filterBlock);
    }

    /// <summary>
    /// Wires the grid, drag-and-drop, key and menu events that the designer code does not wire.
    /// </summary>
    public HWSrcFilterView()
    {
      InitializeComponent();

      this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
      this.deactivateToolStripMenuItem.Click += new System.EventHandler(this.DeactivateToolStripMenuItem_Click);
      this.activateToolStripMenuItem.Click += new System.EventHandler(this.ActivateToolStripMenuItem_Click);
      this.GridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.GridView_FocusedColumnChanged);
      this.GridView.DoubleClick += new System.EventHandler(this.GridView_DoubleClick);

      this.GridControl.DragDrop += new DragEventHandler(this.GridControl_DragDrop);
      this.GridControl.DragOver += new DragEventHandler(this.GridControl_DragOver);
      this.GridControl.DragLeave += new EventHandler(this.GridControl_DragLeave);
      this.GridControl.KeyUp += new KeyEventHandler(this.GridControl_KeyUp);
      this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
    }

    #endregion constructor & destructor

    #region methods

    /// <summary>
    /// Build HW filter grid.
    /// </summary>
    /// <param name="mainHWFilterList">list of hardware filter fields</param>
    public void BuildGrid(ArrayList mainHWFilterList)
    {
      // A null list leaves the grid and all lists unchanged.
      if (mainHWFilterList != null)
      {
        foreach (IAFDXHWFilterBlockElement htf in mainHWFilterList)
        {
          if (htf.Field == 3)
          {
            // Together the two tests accept any mask whose bits 8 to 23 are all set. For example,
            // 0xFFFF00 and 0xFFFFFF pass and 0xFF0000 fails. Field 1 below uses the same test.
            if((htf.Mask & 0xFFFFFFL) == 0xFFFFFFL || (htf.Mask & 0xFFFF00L) == 0xFFFF00L)
            {
              mHWFilterList.Add(htf);
            }
          }
          else if (htf.Field == 1)
          {
            // NOTE: it doesn't make sense to add MAC = 000000000 filter
            // -> ignore these kind of filters
            if ((htf.Mask & 0xFFFF00L) == 0xFFFF00L)
            {
              mHWFilterList.Add(htf);
            }
          }
        }
        // Stores the reference itself, not a copy.
        mMainHWFilterList = mainHWFilterList;

        // Detaches the data source while bindings are appended, then rebinds the whole list and
        // refreshes the grid.
        mBindingSource.DataSource = null;
        foreach (IAFDXHWFilterBlockElement hwFilter in mHWFilterList)
        {
          AddBinding(hwFilter);
        }
        mBindingSource.DataSource = mHWBindingList;
        mGridControl.DataSource = mBindingSource;
        GridView.RefreshData();
      }
    }

    /// <summary>
    /// Edits each selected row in turn. The dialog gets a copy of the row's Field, Code and Mask,
    /// so cancelling leaves the element untouched. A cancel returns at once and skips the remaining
    /// selected rows.
    /// </summary>
    protected override void DoRowDoubleClick(Point pt)
    {
      DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = GridView.CalcHitInfo(pt);
      if (info.InRow || info.InRowCell)
      {
        System.Int32[] rows = this.GridView.GetSelectedRows();
        for (int i = 0; i < rows.Length; i++)
        {
          HWBinding hw = this.GridView.GetRow(rows[i]) as HWBinding;

          if (hw != null)
          {
            IAFDXHWFilterBlockElement currentHWFilterElement = new AFDXHWFilterBlockElement();
            IAFDXHWFilterBlockElement restoreHWFilterElement = new AFDXHWFilterBlockElement();
            // restoreHWFilterElement now refers to the row's own element, which is the same object
            // held in mHWFilterList and possibly in mMainHWFilterList. The writes below therefore
            // change it in place.
            restoreHWFilterElement = hw.HWFilterBlockElement;
            currentHWFilterElement.Field = restoreHWFilterElement.Field;
            currentHWFilterElement.Code = restoreHWFilterElement.Code;
            currentHWFilterElement.Mask = restoreHWFilterElement.Mask;

            AddRawFrameFilterWindow wnd = new AddRawFrameFilterWindow(ref currentHWFilterElement, FilterBlock.Application);
            if (wnd.ShowDialog() != DialogResult.OK)
            {
              return;
            }
            
            // If the edited values equal any element in the list, the row keeps its old values.
            // This includes the row's own element when nothing was changed.
            foreach (IAFDXHWFilterBlockElement tempHWFilter in mHWFilterList)
            {
              if (tempHWFilter.Field == currentHWFilterElement.Field && tempHWFilter.Code == currentHWFilterElement.Code && tempHWFilter.Mask == currentHWFilterElement.Mask )
              {
                currentHWFilterElement = restoreHWFilterElement;
                break;
              }
            }

            restoreHWFilterElement.Field = currentHWFilterElement.Field;
            restoreHWFilterElement.Code = currentHWFilterElement.Code;
            restoreHWFilterElement.Mask = currentHWFilterElement.Mask;
            // Recomputes Name and EndSystem because Code may have changed.
            SetParameters(restoreHWFilterElement, hw);
            hw.HWFilterBlockElement = restoreHWFilterElement;

            mGridView.RefreshData();
            mHardwareFilterDlg.UpdateConditionHints();
          }
        }
      }
    }

    /// <summary>
    /// Removes each selected row's element from the main and local lists, then lets the grid delete
    /// the selected rows. A row whose element is not in mHWFilterList is still deleted from the
    /// grid.
    /// </summary>
    protected override void DeleteSelectedRows()
    {
      System.Int32[] rows = this.GridView.GetSelectedRows();
      // search for selected row; if found remove binding from list
      for (int i = 0; i < rows.Length; i++)
      {
        HWBinding hw = this.GridView.GetRow(rows[i]) as HWBinding;
        if (hw != null && mHWFilterList.Contains(hw.HWFilterBlockElement))
        {
          if (mMainHWFilterList.Contains(hw.HWFilterBlockElement))
          {
            mMainHWFilterList.Remove(hw.HWFilterBlockElement);
          }
          mHWFilterList.Remove(hw.HWFilterBlockElement);
          hw = null;
        }
      }
      this.GridView.DeleteSelectedRows();
      mHardwareFilterDlg.UpdateConditionHints();
    }

    /// <summary>
    /// This method accepts the dropped packets from source.
    /// </summary>
    protected override void AcceptDroppedOrPastedPackets()
    {
      // Each dropped or pasted packet's ID is split into two 16-bit halves. These are used to look
      // up a message, and the message's source IP becomes an IP filter with mask 0xFFFFFF. Packets
      // with no matching message are neither added nor counted as ignored.
      int countOfIgnoredPackets = 0;

      GridView.ClearSelection();

      foreach (TracePacketData packet in mDataExchangeClient.ExternalData)
      {
        UInt32 combinedID = (UInt32)packet.PacketSymLink.ID;
        UInt16 vl = HiWord(combinedID);
        UInt16 sn = LowWord(combinedID);
        CVirtualLinkID vLID = new AFDXDataModel.NET.CVirtualLinkID(vl);
        IMessage msg = CSystemFactory.Instance.ActualSystem.Messages.FindMessage(vLID, sn, sn);
        if (msg != null)
        {
          UInt32 srcIP = (UInt32)msg.SrcIP;
          // An existing binding counts as a duplicate when its Code equals the source IP and its
          // Mask is 0xFFFFFF, whatever its Field.
          int ind = mHWBindingList.FindIndex(delegate(HWBinding x)
            {
              return ((x.HWFilterBlockElement.Code == srcIP)
                && (x.HWFilterBlockElement.Mask == 0xFFFFFFL));
            });
          if (ind == -1)
          {
            IAFDXHWFilterBlockElement hwFilter = new AFDXHWFilterBlockElement();
            hwFilter.Field = 3;
            hwFilter.Mask = 0xFFFFFFL;
            hwFilter.Code = srcIP;

            AddBinding(hwFilter);
            mHWFilterList.Add(hwFilter);
          }
          else
          {
            countOfIgnoredPackets++;
          }
        }
      }
      GridView.RefreshData();
      // Reports the total number of dropped items and how many were skipped as duplicates.
      DisplayMessage(mDataExchangeClient.ExternalData.Count, countOfIgnoredPackets);
    }

    /// <summary>
    /// Creates the row, fills in its display names and refreshes the hints. It does not add the
    /// element to mHWFilterList; callers that need that do it themselves.
    /// </summary>
    private void AddBinding(IAFDXHWFilterBlockElement hwFilter)
    {
      HWBinding hwb = new HWBinding(hwFilter);
      SetParameters(hwFilter, hwb);
      mHWBindingList.Add(hwb);

      mHardwareFilterDlg.UpdateConditionHints();
    }

    /// <summary>
    /// Resets the row to an empty end system and the minus text, then scans every application of
    /// every equipment. A match on source IP sets both names. The break leaves only the inner loop,
    /// so a later equipment can overwrite them. With no equipment or applications, the reset values
    /// stay.
    /// </summary>
    private void SetParameters(IAFDXHWFilterBlockElement hwFilter, HWBinding hwDestBinding)
    {
      hwDestBinding.EndSystem = string.Empty;
      hwDestBinding.Name = TextResources.TEXT_MINUS;

      ISystem aSys = CSystemFactory.Instance.ActualSystem;

      foreach (IEquipment equip in aSys.Equipments.Values)
      {
        foreach (AFDXDataModel.NET.IApplication appDef in equip.Applications.Values)
        {
          if (hwFilter.Code == appDef.SourceIPAddress)
          {
            hwDestBinding.Name = appDef.Name;
            hwDestBinding.EndSystem = equip.Name;
            break;
          }

          // The fallback builds the end-system name from bits 16–23 and 8–15 of Code. For example,
          // Code 0x0A1405 gives "ES_10.20". It only fills an empty value, so once set it is not
          // rebuilt, but a later matching application still replaces it.
          if (String.IsNullOrEmpty(hwDestBinding.EndSystem))
          {
            StringBuilder sb = new StringBuilder();
            sb.Append("ES_");
            sb.Append((hwFilter.Code >> 16) & 0xFF);
            sb.Append(".");
            sb.Append((hwFilter.Code >> 8) & 0xFF);
            hwDestBinding.EndSystem = sb.ToString();
          }

        }
      }
    }
    #endregion methods

    #region event handlers

    // Add new row to filter list
    private void AddToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The dialog fills the new element. An exact Field/Code/Mask duplicate in mHWFilterList is
      // dropped without notice.
      IAFDXHWFilterBlockElement hwFilter = new AFDXHWFilterBlockElement();
      AddRawFrameFilterWindow wnd = new AddRawFrameFilterWindow(ref hwFilter, FilterBlock.Application);
      if (wnd.ShowDialog() != DialogResult.OK)
      {
        return;
      }
      
      // filter already exist
      foreach (IAFDXHWFilterBlockElement tempHWFilter in mHWFilterList)
      {
        if (tempHWFilter.Field == hwFilter.Field && tempHWFilter.Code == hwFilter.Code && tempHWFilter.Mask == hwFilter.Mask)
        {
          return;
        }
      }
      
      AddBinding(hwFilter);
      mHWFilterList.Add(hwFilter);
      mGridView.RefreshData();
    }

    // Updates the row of "Use" and Active Radio Button column.
    private void GridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
      // Only the Active and UseMAC check columns are handled. The new value is copied into the
      // binding while the cell is still changing, so the hints refresh before the editor commits.
      // e.Value's text is parsed as a boolean.
      if ((e.Column.Name != mActiveColumn.Name) && (e.Column.Name != mUseMACColumn.Name))
      {
        return;
      }
      
      HWBinding hw = mGridView.GetRow(e.RowHandle) as HWBinding;
      bool value = Convert.ToBoolean(e.Value.ToString());
      if (e.Column.Name == mActiveColumn.Name)
      {
        hw.Enabled = value;
      }
      else if (e.Column.Name == mUseMACColumn.Name)
      {
        hw.UseMAC = value;
      }
      this.GridView.UpdateCurrentRow();
      mHardwareFilterDlg.UpdateConditionHints();
    }

    // Don't allow to edit the source address, end system, name, channel and partition column.
    private void GridView_ShowingEditor(object sender, CancelEventArgs e)
    {
      // Compares against the column Name strings set in the designer, so renaming a column there
      // stops it from being blocked here.
      if (mGridView.FocusedColumn.Name == "mSourceAddressColumn"
        || mGridView.FocusedColumn.Name == "mEndSystemColumn"
        || mGridView.FocusedColumn.Name == "mApplicationNameColumn"
        || mGridView.FocusedColumn.Name == "mChannelColumn"
        || mGridView.FocusedColumn.Name == "mPartitionColumn")
      {
        e.Cancel = true;
      }
    }

    // Opens the "Define filter for application" window.
    private void AddFromDBCToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The dialog fills abList. Entries that match an existing row on end system, name and source
      // address re-enable that row and are removed from abList. Only the remaining entries become
      // new IP filters with mask 0xFFFFFF.
      List<ApplicationBinding> abList = new List<ApplicationBinding>();
      AddDBCApplication wnd = new AddDBCApplication(ref abList, FilterBlock.Application);
      if (wnd.ShowDialog() != DialogResult.OK)
      {
        return;
      }

      foreach (ApplicationBinding apb in abList)
      {
        int ind = HWBindingList.FindIndex(delegate(HWBinding x)
          {
            return ((x.EndSystem == apb.EsName)
              && (x.Name == apb.ApplicationName)
              && (x.SrcAddress == apb.SourceIP));
          });
        if (ind != -1)
        {
          HWBindingList[ind].Enabled = true;
        }
      }

      foreach (HWBinding abMain in HWBindingList)
      {
        abList.RemoveAll(delegate(ApplicationBinding x)
          {
            return ((x.EsName == abMain.EndSystem)
              && (x.ApplicationName == abMain.Name)
              && (x.SourceIP == abMain.SrcAddress));
          });
      }

      foreach (ApplicationBinding apb in abList)
      {
        IAFDXHWFilterBlockElement hwFilter = new AFDXHWFilterBlockElement();
        hwFilter.Field = 3;
        hwFilter.Mask = 0xFFFFFFL;
        hwFilter.Code = apb.Tag.SourceIPAddress;
        AddBinding(hwFilter);
      }
      mGridView.RefreshData();
    }

    private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DeleteSelectedRows();
    }

    private void ContextMenu_Opening(object sender, CancelEventArgs e)
    {
      // Paste is enabled only while the exchange client reports frame data to drop.
      pasteToolStripMenuItem.Enabled = mDataExchangeClient.IsFrameDropData(null, true);
    }
    #endregion event handlers
  }
}
