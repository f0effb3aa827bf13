using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using JaldaNex.AFDX.Extensions;
using JaldaNex.AFDX.FilterBlock.Properties;
using JaldaNex.DataExchange;
using JaldaNex.IP;
using JaldaNex.IP.Protocols;
using ZenraRo.SystemVariables;
using AFDXDataModel.NET;

namespace JaldaNex.AFDX.FilterBlock
{
    /// <summary>
    /// UI class for implementing the behavior of the AFDX Receive Application Message Filters grid.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is derived from <see cref="JaldaNex.AFDX.FilterBlock.LinkFilterView"/> class and contains
    /// specific behavior for a Application Message Filters grid regarding Receive direction. It is responsible for
    /// loading and saving filter configuration.
    /// </para>
    /// </remarks>
    public partial class RxAppFilterView : LinkFilterView
    {
        #region members

        /// <summary>
        /// Filter virtual link bindings.
        /// </summary>
        protected List<VLBinding> mVLBindingList;

        /// <summary>
        /// Gets or sets the filter binding list.
        /// </summary>
        /// <value>
        /// The filter binding list.
        /// </value>
        protected List<VLBinding> VLBindingList
        {
            get
            {
                // The list is created on first access, so callers never receive null unless a
                // setter stores null.
                if (this.mVLBindingList == null)
                {
                    this.mVLBindingList = new List<VLBinding>();
                }

                return this.mVLBindingList;
            }

            set
            {
                this.mVLBindingList = value;
            }
        }

        #endregion // members


        #region constructor & destructor

        /// <summary>
        /// Initializes a new instance of the 
        /// class.
        /// </summary>
        public RxAppFilterView()
            : base()
        {
            // Required for Windows Form Designer support
            this.InitializeComponent();
            // These handlers are attached after InitializeComponent, because the menu items, grid
            // and in-place editor only exist from that point on.
            this.selectAllToolStripMenuItem.Click += new EventHandler(this.SelectAllToolStripMenuItem_Click);
            this.deactivateToolStripMenuItem.Click += new EventHandler(this.DeactivateToolStripMenuItem_Click);
            this.activateToolStripMenuItem.Click += new EventHandler(this.ActivateToolStripMenuItem_Click);
            this.GridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.GridView_FocusedColumnChanged);
            this.GridView.DoubleClick += new EventHandler(this.GridView_DoubleClick);
            this.GridControl.DragDrop += new DragEventHandler(this.GridControl_DragDrop);
            this.GridControl.DragOver += new DragEventHandler(this.GridControl_DragOver);
            this.GridControl.DragLeave += new EventHandler(this.GridControl_DragLeave);
            this.GridControl.KeyUp += new KeyEventHandler(this.GridControl_KeyUp);
            this.pasteToolStripMenuItem.Click += new EventHandler(this.PasteToolStripMenuItem_Click);
            // mInPlaceEditID.Validating is also wired in the designer to InPlaceEditValidating,
            // which itself calls this handler first.
            this.mInPlaceEditID.Validating += new CancelEventHandler(this.InPlaceEditID_Validating);
        }

        /// <summary>
        /// Finalizes an instance of the 
        /// class.
        /// </summary>
        /// <remarks>
        /// See Dispose method.
        /// </remarks>
        ~RxAppFilterView()
        {
        }

        #endregion // constructor & destructor


        #region properties

        /// <summary>
        /// Gets the current titel.
        /// </summary>
        /// <value>
        /// The current title.
        /// </value>
        public override string Title
        {
            // Title text comes from the resources, so it follows the UI language.
            get { return Resources.RxAppFilterTitle; }
        }

        /// <summary>
        /// Gets a string for the relevant stop conditions.
        /// </summary>
        /// <value>
        /// The filter condition hint.
        /// </value>
        public override string PassStopInfo
        {
            get
            {
                // At a first-condition value of 2 or more no stop hint is shown for this grid.
                // Below that, the base class supplies the text.
                if (Control.GetFirstCondition() >= 2)
                {
                    return string.Empty;
                }

                return base.PassStopInfo;
            }
        }

        /// <summary>
        /// Gets a string for the relevant pass conditions.
        /// </summary>
        /// <value>
        /// The filter condition hint.
        /// </value>
        public override string ConditionHintText
        {
            get
            {
                StringBuilder filterConditionText = new StringBuilder();
                // Sorting a copy by channel keeps FilterConditions in its order. It also makes all
                // conditions of one channel adjacent, so each channel opens exactly one group.
                // Without the sort a channel could show up in several groups.
                List<FilterCondition> sorted = new List<FilterCondition>(FilterConditions);
                sorted.Sort(new ChannelComparer());
                FilterChannel currentChannel = new FilterChannel();

                // j counts the channel groups opened so far. Zero means no enabled condition has
                // been written yet.
                int j = 0;
                // Disabled conditions are skipped entirely. With two enabled entries on one
                // channel and one on another, the text reads "A (5, 7); B (9)".
                foreach (FilterCondition fc in sorted)
                {
                    if (fc.Enabled == true)
                    {
                        if (j == 0)
                        {
                            currentChannel = fc.AppChannel;
                            filterConditionText.Append(currentChannel.ToString());
                            filterConditionText.Append(" (");
                            j++;
                        }
                        else
                        {
                            // A channel change closes the open group with "); " before the next
                            // channel name is written.
                            if (currentChannel.CompareTo(fc.AppChannel) != 0)
                            {
                                currentChannel = fc.AppChannel;
                                filterConditionText.Append("); ");
                                filterConditionText.Append(currentChannel.ToString());
                                filterConditionText.Append(" (");
                                j++;
                            }
                            else
                            {
                                filterConditionText.Append(", ");
                            }
                        }

                        filterConditionText.Append(fc.Identifier);
                    }
                }

                // The last group is closed here. If nothing was enabled, the result is an empty
                // string with no stray bracket.
                if (j > 0)
                {
                    filterConditionText.Append(")");
                }

                return filterConditionText.ToString();
            }
        }
        #endregion // properties


        #region methods

        /// <summary>
        /// Gets the grid control.
        /// </summary>
        /// <value>
        /// The grid control.
        /// </value>
        protected override DevExpress.XtraGrid.GridControl GridControl { get { return this.mGridControl; } }

        /// <summary>
        /// Gets the grid view.
        /// </summary>
        /// <value>
        /// The grid view.
        /// </value>
        protected override DevExpress.XtraGrid.Views.Grid.GridView GridView { get { return this.mGridView; } }

        /// <summary>
        /// Initializes the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="block">The block.</param>
        public override void Init(FilterBlockControl control, FilterBlock block)
        {
            // MainView is assigned before base.Init, so the base class already sees this grid view
            // when it sets up the grid.
            this.GridControl.MainView = this.GridView;
            base.Init(control, block);
        }

        /// <summary>
        /// Enables or disables all grid rows.
        /// </summary>
        /// <param name="enable">The state for all entries.</param>
        public override void EnableAll(bool enable)
        {
            // first, select all rows in grid view
            this.GridView.SelectAll();

            // change the filter enabled state
            this.SetFilterEnabled(enable);
        }

        /// <summary>
        /// Gets the context menu packet grid depending of this instance.
        /// </summary>
        /// <returns>
        /// context menu packet grid
        /// </returns>
        public override ContextMenuStrip GetContextMenuPacketGrid()
        {
            return this.mContextMenu;
        }

        /// <summary>
        /// Do actions on a row double click on a specific point.
        /// </summary>
        /// <param name="pt">The point from where actions come from.</param>
        protected override void DoRowDoubleClick(Point pt)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = this.GridView.CalcHitInfo(pt);
            // Only a double click on a row or cell acts, and then it works on every selected row,
            // not just the clicked one.
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                int[] selectedRowHandles = this.GridView.GetSelectedRows();

                for (int j = 0; j < selectedRowHandles.Length; j++)
                {
                    VLBinding bind = this.GridView.GetRow(selectedRowHandles[j]) as VLBinding;
                    FilterCondition fc = new FilterCondition(this.FilterBlock.Configuration);
                    fc = bind.FilterCondition;

                    // The dialog gets fc by reference, and fc already points at the row's own
                    // condition. Edits made in the dialog therefore land on that row's condition.
                    AddVLMessageFilterWindow form = new AddVLMessageFilterWindow(ref fc, this.FilterBlock.Application);
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        // Cancelling the dialog for one row also skips all remaining selected
                        // rows.
                        return;
                    }

                    // The row being edited is excluded by reference, so keeping its own identifier
                    // does not count as a duplicate.
                    int count = this.VLBindingList.Where(x => (x.FilterCondition.Identifier == fc.Identifier) && (x != bind)).Count();

                    if (count >= 1)
                    {
                        // no duplicate are allowed
                        // try to restore the original Identifier
                        try
                        {
                            // The displayed VL_ID text still holds the value from before the edit.
                            // It is used to put the old identifier back. If conversion fails, the
                            // exception is swallowed and the identifier stays as the dialog left
                            // it.
                            VLBinding vlTmpBind = this.GridView.GetRow(selectedRowHandles[j]) as VLBinding;
                            ushort tmpVLID = Convert.ToUInt16(vlTmpBind.VL_ID);
                            bind.FilterCondition.Identifier = tmpVLID;
                        }
                        catch (Exception)
                        {
                            // nothing to do
                        }

                        fc.Identifier = bind.FilterCondition.Identifier;
                        // Reported as one entry, one of them a duplicate.
                        DisplayMessage(1, 1);
                        return;
                    }

                    // transfer edit info to filter list
                    bind.FilterCondition = fc;
                    this.FindESName(bind);
                    this.GridView.RefreshData();

                    // update hints                
                    this.Control.UpdateConditionHints();
                }
            }
        }

        /// <summary>
        /// Loads the conditions.
        /// </summary>
        protected override void LoadConditions()
        {
            // create the list of conditions from scratch
            Dictionary<ushort, FilterCondition> dict = new Dictionary<ushort, FilterCondition>();

            // take all RX VL conditions from the filter block (not only the contained ones)
            foreach (BaseCondition cond in this.FilterBlock.Configuration.FilterConditions)
            {
                if (cond is FilterCondition)
                {
                    FilterCondition fc = cond as FilterCondition;

                    // Only conditions with a virtual-link (MAC) address whose first byte is 3 belong
                    // in this grid. SetAddress writes that same first byte, so conditions created
                    // here are found again on reload.
                    if ((fc.Address != null) &&
                        (fc.Address.Type == AddressType.MacId) &&
                        (fc.Address.ToArray()[0] == 3))
                    {
                        CVirtualLinkID vl = new CVirtualLinkID(fc.Identifier);

                        // Conditions are merged by VL identifier. The first one seen is kept and
                        // shown. Each further condition with the same identifier only raises its
                        // ReferenceCount, so three stored conditions for VL 10 give one row with
                        // count 3.
                        if (dict.ContainsKey((ushort)vl))
                        {
                            dict[(ushort)vl].ReferenceCount++;
                        }
                        else
                        {
                            fc.ReferenceCount = 1;
                            dict.Add((ushort)vl, fc);
                        }
                    }
                }
            }

            // FilterConditions receives only the kept conditions, one per identifier. Dictionary
            // enumeration order is not guaranteed, but the grid sorts by VL_ID anyway.
            foreach (FilterCondition fc in dict.Values)
            {
                FilterConditions.Add(fc);
            }
        }

        /// <summary>
        /// Builds the grid.
        /// </summary>
        protected override void BuildGrid()
        {
            VLBinding vlBind;

            foreach (FilterCondition fc in this.FilterConditions)
            {
                // Each row gets its names looked up once here. Later identifier changes go through
                // FindESName again.
                vlBind = new VLBinding(fc);
                this.FindESName(vlBind);
                this.VLBindingList.Add(vlBind);
            }

            GridView.RefreshData();
            // The binding source wraps the same list instance, so later Add calls on VLBindingList
            // show up after RefreshData without rebinding.
            this.mBindingSource.DataSource = this.VLBindingList;
            this.GridControl.DataSource = this.mBindingSource;
        }

        /// <summary>
        /// Determines whether the virtual link is contained in the specified application.
        /// </summary>
        /// <param name="app">The application to look in.</param>
        /// <returns>
        /// <c>true</c> if the virtual link is contained in the specified application; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsContained(AFDXDataModel.NET.IApplication app)
        {
            // Handles both receive and transmit message filters.
            foreach (var fc in this.FilterConditions)
            {
                // A condition whose address maps to no virtual link is ignored. It neither makes
                // the application count as containing a link nor fails.
                CVirtualLinkID vl = fc.Address.ToVirtualLink();

                if ((vl != null) && 
                    (app.RxVirtualLinks.ContainsKey(vl) || 
                     app.TxVirtualLinks.ContainsKey(vl)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets a value indicating whether filter rows can be added or not.
        /// </summary>
        /// <param name="app">The application to check.</param>
        /// <returns>
        /// <c>true</c> if filter rows can be added; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsAddAllowed(AFDXDataModel.NET.IApplication app)
        {
            // Adding needs at least one receive or transmit virtual link in the application.
            return (((app.RxVirtualLinks.Count > 0) || 
                     (app.TxVirtualLinks.Count > 0)));
        }

        /// <summary>
        /// Deletes selected rows.
        /// </summary>
        protected override void DeleteSelectedRows()
        {
            int[] selectedRowHandles = this.GridView.GetSelectedRows();

            for (int j = 0; j < selectedRowHandles.Length; j++)
            {
                // A condition is disposed and removed only when it is present in both the view
                // list and the block configuration. The grid rows are deleted in any case.
                VLBinding vlBind = this.GridView.GetRow(selectedRowHandles[j]) as VLBinding;

                if ((vlBind != null) &&
                     this.FilterBlock.Configuration.FilterConditions.Contains(vlBind.FilterCondition) &&
                     this.FilterConditions.Contains(vlBind.FilterCondition))
                {
                    vlBind.FilterCondition.Dispose();
                    this.FilterConditions.Remove(vlBind.FilterCondition);
                    this.FilterBlock.Configuration.FilterConditions.Remove(vlBind.FilterCondition);
                    vlBind = null;
                }
            }

            // Row handles are read before any deletion, because deleting rows would shift the
            // handles.
            this.GridView.DeleteSelectedRows();
        }

        /// <summary>
        /// Validations for senders.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="System.ComponentModel.CancelEventArgs"/> that supplies the event data.</param>
        protected void InPlaceEditValidating(object sender, CancelEventArgs e)
        {
            // The base identifier check runs first, and the range check only follows if it
            // accepted the input.
            this.InPlaceEditID_Validating(sender, e);
            if (!e.Cancel)
            {
                // Prüfen, ob die Eingabe ein gültiger Wert ist
                DevExpress.XtraEditors.BaseEdit be = sender as DevExpress.XtraEditors.BaseEdit;
                string text = be.Text;
                UInt32 val = 0;

                // Konvertieren als UInt32 wegen korrektem Über- bzw. Unterlauf
                if (this.ParseID(text, out val) == true)
                {
                    // Überprüfen, ob der Wert innerhalb vom UInt16 Wertebereich liegt
                    if (val > UInt16.MaxValue)
                    {
                        // ungültig! Wert nicht übernehmen und alten Wert wiederherstellen
                        be.EditValue = be.OldEditValue;
                        e.Cancel = true;
                    }
                    else
                    {
                        // String transformiert in einen Wert
                        be.EditValue = val.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the dropped or pasted packets.
        /// </summary>
        protected override void AcceptDroppedOrPastedPackets()
        {
            int duplicates = 0;

            // deselect all entries in grid view
            this.GridView.ClearSelection();

            // Packets are added to VLBindingList immediately, so a second packet with the same VL
            // in the same drop also counts as a duplicate.
            foreach (TracePacketData dropPkg in this.mDataExchangeClient.ExternalData)
            {
                // The VL identifier is the high 16 bits of the packet ID. For 0x00120034 it is
                // 0x0012.
                int index = this.VLBindingList.FindIndex(x => x.FilterCondition.Identifier == HiWord((uint)dropPkg.PacketSymLink.ID));

                if (index == -1)
                {
                    // create condition
                    FilterCondition filterCondition = new FilterCondition(this.FilterBlock.Configuration);
                    filterCondition.Enabled = true;

                    ushort paketId = HiWord((uint)dropPkg.PacketSymLink.ID);
                    SetAddress(filterCondition, paketId);

                    FilterConditions.Add(filterCondition);
                    this.FilterBlock.Configuration.FilterConditions.Add(filterCondition);

                    // create binding
                    VLBinding vlBind = new VLBinding(filterCondition);
                    this.FindESName(vlBind);
                    this.VLBindingList.Add(vlBind);
                }
                else
                {
                    duplicates++;
                }
            }

            this.GridView.RefreshData();

            // show log message of added packets
            this.DisplayMessage(this.mDataExchangeClient.ExternalData.Count, duplicates);
        }

        /// <summary>
        /// Finds the name of the equipment switch.
        /// </summary>
        /// <param name="vlBind">The virtual link binding.</param>
        private void FindESName(VLBinding vlBind)
        {
            // Both names start as the minus text, which marks them as not found.
            vlBind.Name = TextResources.TEXT_MINUS;
            vlBind.EsName = TextResources.TEXT_MINUS;

            ISystem system = CSystemFactory.Instance.ActualSystem;

            // aVLs is a deferred query, so it is re-evaluated on every loop pass and on each Count
            // or First call below.
            var aVLs = system.VirtualLinks.Where(x => (ushort)x.Value.Identifier == vlBind.FilterCondition.Identifier);
            foreach (var equipment in system.Equipments.Values)
            {
                foreach (var aVL in aVLs)
                {
                    // When several equipments use the link, the last one visited wins.
                    if (equipment.Applications.Values.Where(app => app.RxVirtualLinks.Keys.Contains(aVL.Key)
                                                                || app.TxVirtualLinks.Keys.Contains(aVL.Key)).Count() > 0)
                    {
                        vlBind.Name = aVL.Value.Name;
                        vlBind.EsName = equipment.Name;
                    }
                }
            }

            // If the link exists but no equipment uses it, only its name is shown and the device
            // stays as the minus text.
            if (vlBind.Name.Equals(TextResources.TEXT_MINUS) && vlBind.EsName.Equals(TextResources.TEXT_MINUS) && aVLs.Count() > 0)
            {
                vlBind.Name = aVLs.First().Value.Name;
            }
        }

        /// <summary>
        /// Handles the CellValueChanging event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        private void GridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // handle only a column value for "Enabled" 
            if (e.Column.Name != mActiveColumn.Name)
            {
                return;
            }

            // ref to selected vL
            VLBinding vlBind = this.GridView.GetRow(e.RowHandle) as VLBinding;
            // Going through ToString accepts both a bool and its text form from the check editor.
            bool value = Convert.ToBoolean(e.Value.ToString());
            vlBind.Enabled = value;

            // update hints
            this.Control.UpdateConditionHints();
        }

        /// <summary>
        /// Reacts on the check boxes changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnCheckedChanged(object sender, EventArgs args)
        {
            this.GridView.PostEditor();
        }

        /// <summary>
        /// Handles the ShowingEditor event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void GridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // do not enable editing for some columns
            if ((GridView.FocusedColumn.Name == mEsNameColumn.Name)
             || (GridView.FocusedColumn.Name == mNameColumn.Name))
            {
                // Device and link names are derived from the identifier and are never edited
                // directly.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the deleteToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteSelectedRows();
        }

        /// <summary>
        /// Handles toolStripMenuItemAdd click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ToolStripMenuItemAdd_Click(object sender, EventArgs e)
        {
            FilterCondition fc = new FilterCondition(this.FilterBlock.Configuration);

            AddVLMessageFilterWindow message = new AddVLMessageFilterWindow(ref fc, this.FilterBlock.Application);

            message.ApplyMessageFilterEvent += this.ApplyMessageFilter;

            if (message.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A null sender marks the call as coming from the Add menu rather than from the
            // dialog's apply event. The same method serves both routes.
            this.ApplyMessageFilter(null, fc);
        }

        public void ApplyMessageFilter(object sender, FilterCondition filterCondition)
        {
            if (filterCondition != null)
            {
                // The identifier must be unique in the grid.
                int index = this.VLBindingList.FindIndex(x => x.FilterCondition.Identifier == filterCondition.Identifier);

                if (index != -1)
                {
                    // A rejected duplicate is disposed here, and its owner keeps no further
                    // reference to it.
                    filterCondition.Dispose();
                    this.DisplayMessage(1, 1);
                    return;
                }

                // A new filter starts enabled, as from a paste.
                filterCondition.Enabled = true;
                // push condition to list - copy behaviour
                this.FilterConditions.Add(filterCondition);
                // The condition has to go into both the view list and the block configuration.
                // DeleteSelectedRows removes it only when it is present in both.
                this.FilterBlock.Configuration.FilterConditions.Add(filterCondition);

                // create binding based on filter condition
                VLBinding bind = new VLBinding(filterCondition);
                this.FindESName(bind);
                this.VLBindingList.Add(bind);
                this.GridView.RefreshData();
            }
        }

        /// <summary>
        /// Handles the CellValueChanged event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        private void GridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // handle only a column value for "Identifier" 
            if (e.Column.Name != mVLIDColumn.Name)
            {
                return;
            }

            // ref to selected message
            VLBinding bind = this.GridView.GetFocusedRow() as VLBinding;

            if (null != bind)
            {
                UInt16 vlID = 0;
                string editStr = this.GridView.EditingValue as string;

                // If the text does not parse, the address and identifier stay unchanged, but the
                // names are still looked up again.
                if (UInt16.TryParse(editStr, out vlID))
                {
                    // eigentliche ID setzen
                    SetAddress(bind.FilterCondition, vlID);

                    // vl_id muss hier gesetzt werden, und nicht erst in
                    // FindESName(), da sonst die resultate falsch sind)
                    bind.VL_ID = string.Empty + vlID;
                }

                // search names
                FindESName(bind);
            }

            this.GridView.RefreshData();

            // update hints
            this.Control.UpdateConditionHints();
        }

        /// <summary>
        /// Sets the address.
        /// Setting address dependent to given parameters.
        /// </summary>
        /// <param name="cond">The condition.</param>
        /// <param name="vlid">The virtual link identifier.</param>
        private void SetAddress(FilterCondition cond, ushort vlid)
        {
            // The identifier is split big-endian into two address bytes: 0x1234 gives hi 0x12 and
            // lo 0x34.
            byte loByte = (byte)((vlid) & 0xFF);
            byte hiByte = (byte)((vlid >> 8) & 0xFF);

            // The first byte 3 is the marker that LoadConditions filters on. Changing it here
            // would hide conditions from this grid after a reload.
            cond.Address = new Address((byte)3, 0, 0, 0, hiByte, loByte, 48);
            cond.Identifier = vlid;

            // The last matching system link sets the name. If none matches, Name keeps its
            // previous value.
            foreach (var vlRx in CSystemFactory.Instance.ActualSystem.VirtualLinks)
            {
                if ((ushort)vlRx.Value.Identifier == vlid)
                {
                    cond.Name = vlRx.Value.Name;
                }
            }
        }

        /// <summary>
        /// Handles the Opening event of the ContextMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Paste is offered only while the data exchange holds frames that can be dropped.
            this.pasteToolStripMenuItem.Enabled = this.mDataExchangeClient.IsFrameDropData(null, true);
        }

        private void GridView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            if (e.Column.Name == mVLIDColumn.Name)
            {
                //We need to sort by the numeric Identifier and not by the display text in order to get correct order
                e.Result = ((VLBinding)e.RowObject1).FilterCondition.Identifier - ((VLBinding)e.RowObject2).FilterCondition.Identifier;
                //Mark the Sort Event Args as "Handled" to cancel the default Comparison.
                e.Handled = true;
            }
        }
        #endregion // methods
    }
}
