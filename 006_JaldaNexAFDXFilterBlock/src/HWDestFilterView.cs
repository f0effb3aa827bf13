/*
 * Shows a filter block's hardware destination filter entries as an editable grid, one HWBinding
 * row per IAFDXHWFilterBlockElement, with an enable checkbox, end-system name, ID and VL name.
 * BuildGrid copies the Field 0 elements of a shared list into mHWFilterList and wraps each in a
 * binding. Rows can then be added by dialog, drag/drop or paste, edited by double-click or
 * in-place ID entry, toggled, and deleted. mHWFilterList and mHWBindingList are updated together,
 * and deletions also leave the shared list. Changes call UpdateConditionHints on the dialog set by
 * Init, so Init must run before rows are added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AFDXDataModel.NET;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace JaldaNex.AFDX.FilterBlock
{
	/// <summary>
	/// Summary description for HWDestFilterView.
	/// </summary>
	public class HWDestFilterView : LinkFilterView
	{
	    #region privates
		/// <summary>
		/// Elements this view owns: the Field 0 elements taken from the shared list plus any added
		/// here; delete and duplicate checks test membership here.
		/// </summary>
		private ArrayList mHWFilterList = new System.Collections.ArrayList();
        /// <summary>
        /// One binding per grid row; handed to mBindingSource as the grid's data source in
        /// BuildGrid.
        /// </summary>
        private List<HWBinding> mHWBindingList = new List<HWBinding>();
		/// <summary>
		/// Set by Init; told to refresh its condition hints after every add, edit, toggle or
		/// delete.
		/// </summary>
		private HardwareFilterDlg mHardwareFilterDlg;
		private System.ComponentModel.IContainer mComponents;
		private DevExpress.XtraGrid.GridControl mGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
		private DevExpress.XtraGrid.Columns.GridColumn mActiveColumn;
		private DevExpress.XtraGrid.Columns.GridColumn mEsNameColumn;
		private DevExpress.XtraGrid.Columns.GridColumn mVLIDColumn;
		private DevExpress.XtraGrid.Columns.GridColumn mNameColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabled;
		private ContextMenuStrip mContextMenu;
		private ToolStripMenuItem addToolStripMenuItem;
		private System.ComponentModel.IContainer components;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem activateToolStripMenuItem;
		private ToolStripMenuItem deactivateToolStripMenuItem;
		private ToolStripMenuItem selectAllToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private ToolStripMenuItem pasteToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mInPlaceEditID;
        #endregion privates

		public HWDestFilterView()
		{
			InitializeComponent();

			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
			this.deactivateToolStripMenuItem.Click += new System.EventHandler(this.DeactivateToolStripMenuItem_Click);
			this.activateToolStripMenuItem.Click += new System.EventHandler(this.ActivateToolStripMenuItem_Click);

			//registration of additional events
			GridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(GridView_FocusedColumnChanged);
			GridView.DoubleClick += new EventHandler(GridView_DoubleClick);

			GridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.GridControl_DragDrop);
			GridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.GridControl_DragOver);
			GridControl.DragLeave += new EventHandler(GridControl_DragLeave);
			GridControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GridControl_KeyUp);
			
			this.pasteToolStripMenuItem.Click += new EventHandler(PasteToolStripMenuItem_Click);
		}

		#region public_methods
        /// <summary>
        /// The shared list last passed to BuildGrid; DeleteSelectedRows removes deleted elements
        /// from it too.
        /// </summary>
        public ArrayList mMainHWFilterList { get; set; }

		/// <summary>
		/// gets the list of configured Virtual Link Bindings
		/// </summary>
		public List<HWBinding> HWBindingList 
		{
            get { return mHWBindingList; }
		}

		public override string Title
		{
			get { return Properties.Resources.RxAppFilterTitle; }
		}

        public override string PassStopInfo
        {
            //empty does nothing,but overrides the default pass stop hint display in upper area
            get { return string.Empty; }
        }

        public override string ConditionHintText
        {
            get
            {
                // Builds text such as "<ID caption> (5, 12)" from the SrcAddress of enabled
                // bindings only, or an empty string when none is enabled.
                StringBuilder strb = new StringBuilder();
                // Sorts a copy so the grid's bound list keeps its own order.
                List<HWBinding> orderedList = new List<HWBinding>(HWBindingList);
                orderedList.Sort(new HWAddressComparer());

                int count = 0;
                foreach (HWBinding hwBind in orderedList)
                {
                    if (hwBind.Enabled)
                    {
                        // count only marks whether the caption and opening bracket were written;
                        // it never goes above 1.
                        if (count == 0)
                        {
                            strb.Append(mVLIDColumn.Caption);
                            strb.Append(" (");
                            count++;
                        }
                        else
                        {
                            strb.Append(", ");
                        }

                        var srcAddr = hwBind.SrcAddress;
                        strb.Append(srcAddr);
                    }
                }
                if (count > 0)
                {
                    strb.Append(")");
                }
                return strb.ToString();
            }
        }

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

		public void Init(HardwareFilterDlg control, FilterBlock filterBlock)
		{
			// The dialog is stored first because adding rows calls back into it.
			mHardwareFilterDlg = control;
			base.Init(filterBlock);
		}

        /// <summary>
        /// load the received list of hardware filter elements into the grid
        /// </summary>
        /// <param name="mainHWFilterList">ArrayList of existing HW filter in global filter</param>
        public void BuildGrid(ArrayList mainHWFilterList)
        {
            // A null list leaves the grid and all lists untouched.
            if (mainHWFilterList != null)
            {
                foreach (IAFDXHWFilterBlockElement hwFilterElement in mainHWFilterList)
                {
                    // Only elements with Field 0 are shown; the others stay in the shared list.
                    if (hwFilterElement.Field == 0)
                    {
                        mHWFilterList.Add(hwFilterElement);
                    }
                }

                mMainHWFilterList = mainHWFilterList;
                // The data source is detached while bindings are appended and reattached
                // afterwards.
                mBindingSource.DataSource = null;
                foreach (IAFDXHWFilterBlockElement hwFilterElement in mHWFilterList)
                {
                    AddBinding(hwFilterElement);
                }

                mBindingSource.DataSource = mHWBindingList;
                mGridControl.DataSource = mBindingSource;
                mGridView.RefreshData();
            }
        }
		#endregion public_methods

		#region FilterViewBase_implementation
		
	    /// <summary>
	    /// Opens the edit dialog for each selected row in turn, but only when the double-click hit
	    /// a row; cancelling one dialog stops the loop, and rows already edited keep their changes.
	    /// </summary>
	    protected override void DoRowDoubleClick(Point pt) 
		{
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = GridView.CalcHitInfo(pt);
			if(info.InRow || info.InRowCell)
			{ 
				int[] selRows = GridView.GetSelectedRows();
                for (int selectionIndex = 0; selectionIndex < selRows.Length; selectionIndex++)
                {
                    HWBinding binding = GridView.GetRow(selRows[selectionIndex]) as HWBinding;
                    if (binding != null)
                    {
                        IAFDXHWFilterBlockElement selFilterEle = new AFDXHWFilterBlockElement();
                        // The fresh element is replaced at once, so the dialog edits the binding's
                        // own element through the ref argument and may hand back another one,
                        // which is stored.
                        selFilterEle = binding.HWFilterBlockElement;
                        AddVLMessageFilterWindow addMessageFilterWindow = new AddVLMessageFilterWindow(ref selFilterEle, this.FilterBlock.Application);
                        if (addMessageFilterWindow.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        binding.HWFilterBlockElement = selFilterEle;
                        this.FindESName(binding);
                        mGridView.RefreshData();
                        mHardwareFilterDlg.UpdateConditionHints();
                    }
                }
			}
		}

		/// <summary>
		/// Only rows whose element is in mHWFilterList are removed from the lists; the element also
		/// leaves the shared list when present there.
		/// </summary>
		protected override void DeleteSelectedRows()
		{
			int[] selRows = GridView.GetSelectedRows();

			for (int selectionIndex = 0; selectionIndex < selRows.Length; selectionIndex++)
			{
                HWBinding binding = GridView.GetRow(selRows[selectionIndex]) as HWBinding;
                if ((binding == null) || !mHWFilterList.Contains(binding.HWFilterBlockElement))
				     continue;

                if (mMainHWFilterList.Contains(binding.HWFilterBlockElement))
                {
                    mMainHWFilterList.Remove(binding.HWFilterBlockElement);
                }
                mHWFilterList.Remove(binding.HWFilterBlockElement);
                binding = null;
			}
			GridView.DeleteSelectedRows();
			mHardwareFilterDlg.UpdateConditionHints();
		}

		/// <summary>
		/// Each dropped or pasted packet becomes a new element with mask 0xFFFF unless a binding
		/// with the same code exists; the number skipped is passed to DisplayMessage.
		/// </summary>
		protected override void AcceptDroppedOrPastedPackets()
		{
			int filterAlreadyPresent = 0;
			GridView.ClearSelection();
			foreach( TracePacketData tracePacketData in mDataExchangeClient.ExternalData)
			{
				// Same offset as the in-place ID edit uses, so both paths give equal codes for
				// equal IDs; e.g. if HiWord returns 0x12 the code is 0x0000030000000012.
				long ethernetCode = 0x0000030000000000;
				uint frameId = (uint)tracePacketData.PacketSymLink.ID;
				long code = ( HiWord( frameId ) + ethernetCode);
			    // AddBinding appends to mHWBindingList inside this loop, so a second packet with
			    // the same code in one drop counts as already present.
			    int pos =
			        mHWBindingList.FindIndex(
			            delegate(HWBinding x) { return ( x.HWFilterBlockElement.Code == code); });

				if(pos == -1)
				{
					IAFDXHWFilterBlockElement hwFilterEle = new AFDXHWFilterBlockElement();
					hwFilterEle.Mask = 0xFFFF;
					hwFilterEle.Code = code;
					AddBinding(hwFilterEle);
					mHWFilterList.Add(hwFilterEle);
				}
				else
				{
					filterAlreadyPresent ++;
				}
			}
			GridView.RefreshData();
			DisplayMessage(mDataExchangeClient.ExternalData.Count, filterAlreadyPresent);
		}
		#endregion FilterViewBase_implementation

		#region Event handlers
		protected void InPlaceEditValidating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs the shared ID check first; the range check below only runs if it did not
			// cancel.
			InPlaceEditID_Validating(sender, e);
			if(!e.Cancel)
			{
				DevExpress.XtraEditors.BaseEdit editor = sender as DevExpress.XtraEditors.BaseEdit;
				string stValue = editor.Text;
				uint uiValue = 0;

				if(ParseID(stValue, out uiValue))
				{
					// Values above 0xFFFF, e.g. 70000, restore the previous value and keep focus
					// in the editor.
					if(uiValue > 0xFFFF)
					{
						editor.EditValue = editor.OldEditValue;
						e.Cancel = true;
						return;
					}

					// A parsed value is written back as decimal text of the number.
					editor.EditValue = uiValue.ToString();
				}
			}
		}

		/// <summary>
		/// Bindings start enabled. Callers must add the element to mHWFilterList themselves.
		/// </summary>
		private void AddBinding(IAFDXHWFilterBlockElement hwFilter)
		{
			HWBinding  binding = new HWBinding(hwFilter);
			binding.Enabled = true;

			this.FindESName(binding);

			mHWBindingList.Add(binding);
			mHardwareFilterDlg.UpdateConditionHints();
		}


		private void FindESName(HWBinding vlBind)
		{
			// Both fields default to TEXT_MINUS so a code with no matching virtual link shows a
			// dash.
			vlBind.EndSystem = TextResources.TEXT_MINUS;
			vlBind.Name = TextResources.TEXT_MINUS;

			AFDXDataModel.NET.ISystem actualSystem = AFDXDataModel.NET.CSystemFactory.Instance.ActualSystem;

			// Matches virtual links whose Identifier equals the low 16 bits of Code, e.g.
			// 0x0000030000000012 gives 18. The query is lazy and re-runs at each use below.
			var virtualCards = from vl in actualSystem.VirtualLinks where ((long)vl.Value.Identifier) == (vlBind.HWFilterBlockElement.Code & 0xFFFF) select vl;
		    
			foreach (IEquipment equipment in actualSystem.Equipments.Values)
			{
				foreach (var aVL in virtualCards)
				{
					// A match needs an application of the equipment listing the link as Rx or Tx;
					// when several match, the last one checked wins.
					if (equipment.Applications.Values.Where(x => (x.RxVirtualLinks.Keys.Contains(aVL.Key) || x.TxVirtualLinks.Keys.Contains(aVL.Key))).Count() > 0)
					{
						vlBind.Name = aVL.Value.Name;
						vlBind.EndSystem = equipment.Name;
					}
				}
			}

			// Without any owning equipment, the first matching link's name is still shown.
			if (vlBind.Name.Equals(TextResources.TEXT_MINUS) && vlBind.EsName.Equals(TextResources.TEXT_MINUS) && virtualCards.Count() > 0)
			{
				vlBind.Name = virtualCards.First().Value.Name;
			}
		}

		private void AddToolStripMenuItem_Click(object sender, EventArgs e)
		{
			IAFDXHWFilterBlockElement hwFilterElement = new AFDXHWFilterBlockElement();
			// The dialog may also raise ApplyHardwareFilterEvent, so the element can reach
			// ApplyHardwareFilter twice; the duplicate-code check there keeps it from being added
			// again.
			AddVLMessageFilterWindow addMessageFilterWindow = new AddVLMessageFilterWindow(ref hwFilterElement, this.FilterBlock.Application);
            addMessageFilterWindow.ApplyHardwareFilterEvent += new AddVLMessageFilterWindow.ApplyHardwareFilterEventHandler(ApplyHardwareFilter);
            if (addMessageFilterWindow.ShowDialog() != DialogResult.OK)
			{
				return;
			}
            ApplyHardwareFilter(null, hwFilterElement);
        }

        /// <summary>
        /// Ignores null and any element whose Code is already in mHWFilterList.
        /// </summary>
        public void ApplyHardwareFilter(Object sender, IAFDXHWFilterBlockElement hwFilter)
        {
            if (hwFilter != null)
            {
                foreach (IAFDXHWFilterBlockElement hwFilterElement in mHWFilterList)
                {
                    if (hwFilterElement.Code == hwFilter.Code)
                    {
                        return;
                    }
                }

                AddBinding(hwFilter);

                mHWFilterList.Add(hwFilter);
                mGridView.RefreshData();
            }
        }

        private void GridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Keeps name columns read-only; they are filled by FindESName.
			if(mGridView.FocusedColumn.Name == "mEsNameColumn"
                || mGridView.FocusedColumn.Name == "mNameColumn"
		        || mGridView.FocusedColumn.Name == "mChannelColumn")
			{
				e.Cancel = true;
			}
		}

        private void GridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Only the Active checkbox column is handled here.
			if(e.Column.Name != mActiveColumn.Name)
			{
				return;
			}

            HWBinding hwbind = mGridView.GetRow(e.RowHandle) as HWBinding;
            // e.Value is converted through its string form, e.g. "True" gives true.
            bool chk = Convert.ToBoolean(e.Value.ToString());

			if(e.Column.Name == mActiveColumn.Name)
			{
                hwbind.Enabled = chk;
			}

			// Commits the row at once so the hints reflect the new state without leaving the cell.
			GridView.UpdateCurrentRow();

			mHardwareFilterDlg.UpdateConditionHints();
		}
		private void GridView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
		{
			// Orders the ID column by the full Code; the grid sorts ascending on it from the
			// start. The difference is cast to int.
			if(e.Column.Name == mVLIDColumn.Name && ((HWBinding)(e.RowObject1)).HWFilterBlockElement != null && ((HWBinding)(e.RowObject2)).HWFilterBlockElement != null)
			{
                e.Result = (int)(((HWBinding)(e.RowObject1)).HWFilterBlockElement.Code - ((HWBinding)(e.RowObject2)).HWFilterBlockElement.Code);
				e.Handled = true;
			}
		}
		private void DeleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedRows();
		}
		private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Paste is enabled only when the exchange client reports frame data to accept.
			pasteToolStripMenuItem.Enabled = mDataExchangeClient.IsFrameDropData(null, true);
		}

		/// <summary>
		/// Update VL binding Name(MAC) 
		/// </summary>
		private void GridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if(e.Column.Name != mVLIDColumn.Name)
			{
				return; 
			}
            HWBinding editedBindObject = GridView.GetFocusedRow() as HWBinding;
            if (editedBindObject !=null)
			{
				long ethernetCode = 0x0000030000000000;
			ushort frameId = 0;
			
			// The text being edited is parsed as ushort, so input outside 0 to 65535 or
			// non-numeric text leaves Code unchanged; e.g. 18 gives 0x0000030000000012.
			string frameIDString = GridView.EditingValue as string;

			if(ushort.TryParse(frameIDString, out frameId))
                {
                    editedBindObject.HWFilterBlockElement.Code = frameId + ethernetCode;
                    // Names are looked up again because the ID now points to a different virtual
                    // link.
                    this.FindESName(editedBindObject);
				}
			}
			GridView.RefreshData();
			mHardwareFilterDlg.UpdateConditionHints();
		}

		#endregion Event handlers

		///// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// Disposes only mComponents before the base cleanup.
				if (mComponents != null)
				{
					mComponents.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWDestFilterView));
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.activateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deactivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mActiveColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mEsNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mVLIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditID = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            this.mContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditID)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControl
            // 
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.ContextMenuStrip = this.mContextMenu;
            this.mGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("mGridControl.EmbeddedNavigator.AccessibleDescription");
            this.mGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("mGridControl.EmbeddedNavigator.AccessibleName");
            this.mGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.mGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGridControl.EmbeddedNavigator.Anchor")));
            this.mGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGridControl.EmbeddedNavigator.BackgroundImage")));
            this.mGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("mGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.mGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGridControl.EmbeddedNavigator.ImeMode")));
            this.mGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("mGridControl.EmbeddedNavigator.TextLocation")));
            this.mGridControl.EmbeddedNavigator.ToolTip = resources.GetString("mGridControl.EmbeddedNavigator.ToolTip");
            this.mGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.mGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("mGridControl.EmbeddedNavigator.ToolTipTitle");
            this.mGridControl.LookAndFeel.SkinName = "Caramel";
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.mInPlaceEditEnabled,
            this.mInPlaceEditID});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mContextMenu
            // 
            resources.ApplyResources(this.mContextMenu, "mContextMenu");
            this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.toolStripSeparator1,
            this.activateToolStripMenuItem,
            this.deactivateToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.mContextMenu.Name = "mContextMenuStrip";
            this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            // 
            // addToolStripMenuItem
            // 
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // activateToolStripMenuItem
            // 
            resources.ApplyResources(this.activateToolStripMenuItem, "activateToolStripMenuItem");
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            // 
            // deactivateToolStripMenuItem
            // 
            resources.ApplyResources(this.deactivateToolStripMenuItem, "deactivateToolStripMenuItem");
            this.deactivateToolStripMenuItem.Name = "deactivateToolStripMenuItem";
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // mGridView
            // 
            this.mGridView.ActiveFilterEnabled = false;
            this.mGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.EvenRow.BackColor")));
            this.mGridView.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.EvenRow.GradientMode")));
            this.mGridView.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.EvenRow.Image")));
            this.mGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.FocusedRow.BackColor")));
            this.mGridView.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.FocusedRow.GradientMode")));
            this.mGridView.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.FocusedRow.Image")));
            this.mGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.BackColor")));
            this.mGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.ForeColor")));
            this.mGridView.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.HideSelectionRow.GradientMode")));
            this.mGridView.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.HideSelectionRow.Image")));
            this.mGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HorzLine.BackColor")));
            this.mGridView.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.HorzLine.GradientMode")));
            this.mGridView.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.HorzLine.Image")));
            this.mGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.VertLine.BackColor")));
            this.mGridView.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.VertLine.GradientMode")));
            this.mGridView.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.VertLine.Image")));
            this.mGridView.Appearance.VertLine.Options.UseBackColor = true;
            resources.ApplyResources(this.mGridView, "mGridView");
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mActiveColumn,
            this.mEsNameColumn,
            this.mVLIDColumn,
            this.mNameColumn});
            this.mGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mGridView.OptionsLayout.StoreAllOptions = true;
            this.mGridView.OptionsLayout.StoreAppearance = true;
            this.mGridView.OptionsMenu.EnableColumnMenu = false;
            this.mGridView.OptionsMenu.EnableFooterMenu = false;
            this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridView.OptionsNavigation.UseTabKey = false;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.ShowDetailButtons = false;
            this.mGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.PaintStyleName = "WindowsXP";
            this.mGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
            this.mGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mVLIDColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
            this.mGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_CellValueChanged);
            this.mGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_CellValueChanging);
            this.mGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GridView_CustomColumnSort);
            // 
            // mActiveColumn
            // 
            resources.ApplyResources(this.mActiveColumn, "mActiveColumn");
            this.mActiveColumn.ColumnEdit = this.mInPlaceEditEnabled;
            this.mActiveColumn.FieldName = "Enabled";
            this.mActiveColumn.Name = "mActiveColumn";
            this.mActiveColumn.OptionsColumn.AllowSize = false;
            this.mActiveColumn.OptionsColumn.FixedWidth = true;
            this.mActiveColumn.OptionsFilter.AllowAutoFilter = false;
            this.mActiveColumn.OptionsFilter.AllowFilter = false;
            this.mActiveColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.mActiveColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.mActiveColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // mInPlaceEditEnabled
            // 
            resources.ApplyResources(this.mInPlaceEditEnabled, "mInPlaceEditEnabled");
            this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
            // 
            // mEsNameColumn
            // 
            resources.ApplyResources(this.mEsNameColumn, "mEsNameColumn");
            this.mEsNameColumn.FieldName = "EndSystem";
            this.mEsNameColumn.Name = "mEsNameColumn";
            // 
            // mVLIDColumn
            // 
            resources.ApplyResources(this.mVLIDColumn, "mVLIDColumn");
            this.mVLIDColumn.ColumnEdit = this.mInPlaceEditID;
            this.mVLIDColumn.FieldName = "SrcAddress";
            this.mVLIDColumn.Name = "mVLIDColumn";
            this.mVLIDColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // mInPlaceEditID
            // 
            resources.ApplyResources(this.mInPlaceEditID, "mInPlaceEditID");
            this.mInPlaceEditID.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mInPlaceEditID.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("mInPlaceEditID.Mask.AutoComplete")));
            this.mInPlaceEditID.Mask.BeepOnError = ((bool)(resources.GetObject("mInPlaceEditID.Mask.BeepOnError")));
            this.mInPlaceEditID.Mask.EditMask = resources.GetString("mInPlaceEditID.Mask.EditMask");
            this.mInPlaceEditID.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("mInPlaceEditID.Mask.IgnoreMaskBlank")));
            this.mInPlaceEditID.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("mInPlaceEditID.Mask.MaskType")));
            this.mInPlaceEditID.Mask.PlaceHolder = ((char)(resources.GetObject("mInPlaceEditID.Mask.PlaceHolder")));
            this.mInPlaceEditID.Mask.SaveLiteral = ((bool)(resources.GetObject("mInPlaceEditID.Mask.SaveLiteral")));
            this.mInPlaceEditID.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("mInPlaceEditID.Mask.ShowPlaceHolders")));
            this.mInPlaceEditID.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("mInPlaceEditID.Mask.UseMaskAsDisplayFormat")));
            this.mInPlaceEditID.Name = "mInPlaceEditID";
            this.mInPlaceEditID.Validating += new System.ComponentModel.CancelEventHandler(this.InPlaceEditValidating);
            // 
            // mNameColumn
            // 
            resources.ApplyResources(this.mNameColumn, "mNameColumn");
            this.mNameColumn.FieldName = "Name";
            this.mNameColumn.Name = "mNameColumn";
            this.mNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // HWDestFilterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGridControl);
            this.Name = "HWDestFilterView";
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            this.mContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditID)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion Component Designer generated code
	}
}
