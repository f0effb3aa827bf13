/*
 * Shows the transmit-side application filter as a grid. Each row is an ApplicationBinding that
 * wraps a FilterCondition keyed by a source IP address. Conditions are read from the block
 * configuration by LoadConditions, and BuildGrid pairs each one with equipment and application
 * names from the actual system. New conditions come from the add dialog, the DBC application
 * dialog, or dropped and pasted packets; each of these paths adds the condition both to the view's
 * FilterConditions and to the configuration's list, and DeleteSelectedRows removes it from both.
 * Toggling the active or IP_MAC check columns runs UpdateNode, which rejects duplicate addresses
 * and refreshes the displayed names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using JaldaNex.AFDX.Extensions;
using JaldaNex.IP;
using DevExpress.XtraEditors.Repository;

namespace JaldaNex.AFDX.FilterBlock
{
    /// <summary>
    /// This control manages the transmitter application filter view. It is derived from LinkFilterView to
    /// inherit general functions of all available filter controls.
    /// </summary>
    public partial class TxAppFilterView : LinkFilterView
    {
        /// <summary>
        /// Rows behind the grid, bound through mBindingSource in BuildGrid. The add paths look for
        /// duplicates here, comparing addresses as strings.
        /// </summary>
        protected List<ApplicationBinding> AppBindingList = new List<ApplicationBinding>();

        public TxAppFilterView() : base()
        {
            InitializeComponent();

            // These handlers are attached after InitializeComponent because the menu items and the
            // GridView and GridControl properties only return live objects once the designer
            // fields have been created.
            this.selectAllToolStripMenuItem.Click += new EventHandler(SelectAllToolStripMenuItem_Click);
            this.deactivateToolStripMenuItem.Click += new EventHandler(DeactivateToolStripMenuItem_Click);
            this.activateToolStripMenuItem.Click += new EventHandler(ActivateToolStripMenuItem_Click);
            this.GridView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(GridView_FocusedColumnChanged);
            this.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            this.GridControl.DragDrop += new DragEventHandler(GridControl_DragDrop);
            this.GridControl.DragOver += new DragEventHandler(GridControl_DragOver);
            this.GridControl.DragLeave += new EventHandler(GridControl_DragLeave);
            this.GridControl.KeyUp += new KeyEventHandler(GridControl_KeyUp);
            this.pasteToolStripMenuItem.Click += new EventHandler(PasteToolStripMenuItem_Click);                   
        }

        #region LinkFilterView Overhauled Properties

        public override string Title
        {
            get { return Properties.Resources.TxAppFilterTitle; }
        }

        /// <summary>
        /// Returns an empty string if a first condition is set.
        /// </summary>
        public override string PassStopInfo
        {
            get
            {
                // When the owning control reports a first condition of 1 or more, this view shows
                // no pass/stop text; otherwise the base text is used.
                if (1 <= Control.GetFirstCondition())
                {
                    return string.Empty;
                }

                return base.PassStopInfo;
            }
        }

        public override string ConditionHintText
        {
            get
            {
                // Builds the hint from enabled conditions grouped by channel. Enabled conditions
                // A1 and A2 on channel X and B1 on channel Y give "X (A1, A2); Y (B1)". Disabled
                // conditions are skipped, and if none are enabled the result is an empty string.
                StringBuilder ret = new StringBuilder();
                FilterChannel currChannel = new FilterChannel();
                int channelCount = 0;

                // The list is sorted on a copy so that conditions sharing a channel sit next to
                // each other, which the grouping below relies on; FilterConditions keeps its own
                // order.
                List<FilterCondition> filterConditionsSorted = new List<FilterCondition>(FilterConditions);
                filterConditionsSorted.Sort(new ChannelComparer());

                foreach (FilterCondition cond in filterConditionsSorted)
                {
                    if (cond.Enabled)
                    {
                        // channelCount counts the groups opened so far. The first enabled
                        // condition opens the first group whatever the initial currChannel holds.
                        if (channelCount == 0)
                        {
                            currChannel = cond.AppChannel;
                            ret.Append(currChannel.ToString());
                            ret.Append(" (");
                            channelCount++;
                        }
                        else if (currChannel.CompareTo(cond.AppChannel) != 0)
                        {
                            currChannel = cond.AppChannel;
                            ret.Append("); ");
                            ret.Append(currChannel.ToString());
                            ret.Append(" (");
                            channelCount++;
                        }
                        else
                        {
                            ret.Append(", ");
                        }

                        ret.Append(cond.Address);
                    }
                }

                // A closing parenthesis is appended only if at least one group was opened, so an
                // empty hint stays empty.
                if (1 <= channelCount)
                {
                    ret.Append(")");
                }
                return ret.ToString();
            }
        }

        /// <summary>
        /// The base class works on the grid through these two properties, so they must return the
        /// designer's control and view.
        /// </summary>
        protected override DevExpress.XtraGrid.GridControl GridControl
        {
            get { return mGridControl; }
        }

        protected override DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return mGridView; }
        }
        #endregion

        #region LinkFilterView Members
        
        public override void Init(FilterBlockControl control, FilterBlock block)
        {
            // Both settings are made before handing over to base.Init.
            this.ShowIPAddr = true;
            GridControl.MainView = GridView;
            base.Init(control, block); 
        }

        public override void EnableAll(bool enable)
        {
            // Replaces the user's current selection with every row, because SetFilterEnabled acts
            // on the selection.
            GridView.SelectAll();
            SetFilterEnabled(enable);
        }

        public override ContextMenuStrip GetContextMenuPacketGrid()
        {            
            return mContextMenu;            
        }  

        protected override void LoadConditions()
        {                  
            foreach (BaseCondition condition in this.FilterBlock.Configuration.FilterConditions)
            {
                if (condition is FilterCondition)
                {                    
                    FilterCondition filterCondition = condition as FilterCondition;

                    // && binds tighter than ||, so the first-byte test applies only to IPv6
                    // addresses; every IPv4 address passes. Conditions without an address, and
                    // entries that are not FilterCondition, are left out of this view.
                    if (filterCondition.Address != null && (filterCondition.Address.Type == AddressType.IPv4 || 
                        filterCondition.Address.Type == AddressType.IPv6 && 2 == filterCondition.Address.ToArray()[0]))
                    {
                        FilterConditions.Add(filterCondition);
                    }
                }
            }
        }

        protected override void BuildGrid()
        {
            //Build Application Binding List
            foreach (FilterCondition cond in FilterConditions)
            {
                // Every application of every equipment is scanned. When several share the
                // condition's source address, the last one visited sets Tag and EsName. A
                // condition with no matching application still gets a row, with those fields left
                // at their defaults.
                ApplicationBinding node = new ApplicationBinding();
                node.FilterCondition = cond;
                var system = AFDXDataModel.NET.CSystemFactory.Instance.ActualSystem;                
                foreach (var item in system.Equipments.Values)
                {
                    foreach (var it in item.Applications.Values)
                    {
                        if (cond.Address.IsEqual(it.SourceIPAddress))
                        {
                            node.Tag = it;
                            node.EsName = item.Name;
                        }
                    }
                }
                AppBindingList.Add(node); 
            }            
            GridView.RefreshData();
            mBindingSource.DataSource = AppBindingList;
            GridControl.DataSource = mBindingSource;
        }

        protected override bool IsContained(AFDXDataModel.NET.IApplication app)
        {
            // Linear search over the conditions, matching only on source address; a disabled
            // condition still counts as contained.
            foreach (FilterCondition cond in FilterConditions)
            {
                if (cond.Address.IsEqual(app.SourceIPAddress))
                {
                    return true;
                }
            }
            return false;
        }

        protected override bool IsAddAllowed(AFDXDataModel.NET.IApplication app)
        {
            // Only applications that have at least one transmit or receive virtual link qualify.
            // UpdateNode also uses this check when it looks up names.
            if (0 < app.TxVirtualLinks.Count || 0 < app.RxVirtualLinks.Count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        protected override void DeleteSelectedRows()
        {
            // Row handles are collected before anything changes, and the grid's own row deletion
            // is deferred until after the loop.
            int[] rows = GridView.GetSelectedRows();
            for (int i = 0; i < rows.Length; i++)
            {
                ApplicationBinding node = GridView.GetRow(rows[i]) as ApplicationBinding;
                if (null != node)
                {
                    // A condition is disposed and removed only when both the configuration and
                    // this view hold it. Rows whose condition is missing from either list are
                    // still deleted from the grid at the end.
                    if (FilterBlock.Configuration.FilterConditions.Contains(node.FilterCondition))
                    {
                        if (FilterConditions.Contains(node.FilterCondition))
                        {
                            node.FilterCondition.Dispose();
                            FilterConditions.Remove(node.FilterCondition);
                            FilterBlock.Configuration.FilterConditions.Remove(node.FilterCondition);                            
                            node = null;
                        }
                    }
                }
            }
            GridView.DeleteSelectedRows();    
        }

        protected override void DoRowDoubleClick(System.Drawing.Point pt)
        {            
            var info = GridView.CalcHitInfo(pt);

            // Clicks outside a row, such as on a header or empty area, are ignored.
            if (info.InRow || info.InRowCell)
            {
                int[] selectedRows = GridView.GetSelectedRows();
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    ApplicationBinding node = GridView.GetRow(selectedRows[i]) as ApplicationBinding;
                    FilterCondition cond = new FilterCondition(FilterBlock.Configuration);
                    cond = node.FilterCondition;
                    // The dialog is given the node's own condition by reference, so its edits
                    // change the object the row already holds. Cancelling any dialog stops the
                    // loop, and the remaining selected rows are not edited.
                    AddRawFrameFilterWindow window = new AddRawFrameFilterWindow(ref cond, this.FilterBlock.Application);                    
                    if (DialogResult.OK != window.ShowDialog())
                    {
                        return;
                    }
                    // After each accepted edit, the node is checked for a duplicate address and
                    // its names are looked up again.
                    this.UpdateNode(node);
                }
            }
        }

        /// <summary>
        /// Accepts packets which have been dragged and dropped on the transmitter filter view control
        /// or pasted into it's packet grid view. A filter condition is created for the source IP address
        /// of each packet's message unless that address is already listed; such packets are counted as duplicates.
        /// </summary>
        protected override void AcceptDroppedOrPastedPackets()
        {
            int duplicates = 0;

            // The selection is cleared first, so rows selected before the drop or paste do not
            // stay selected afterwards.
            GridView.ClearSelection();

            foreach (var data in mDataExchangeClient.ExternalData)
            {
                // The packet ID is split by HiWord and LowWord. The high half builds the virtual
                // link ID, and the low half is passed to FindMessage as both of its last two
                // arguments.
                UInt32 id = (UInt32)data.PacketSymLink.ID;
                UInt16 hid = HiWord(id);
                UInt16 lid = LowWord(id);
                var system = AFDXDataModel.NET.CSystemFactory.Instance.ActualSystem;
                var messages = system.Messages;
                var message = AFDXDataModel.NET.CSystemFactory.Instance.ActualSystem.Messages.FindMessage(new AFDXDataModel.NET.CVirtualLinkID(hid), lid, lid);
                // Packets whose message cannot be found are neither added nor counted as
                // duplicates, but they still count toward the total passed to DisplayMessage.
                if (null != message)
                {
                    UInt32 srcIP = (UInt32)message.SrcIP;
                    // The message's 32-bit source IP becomes an Address, and its string form is
                    // matched against the SourceIP text of the existing rows.
                    Address adress = srcIP.FromIPAddress();                    
                    int ix = AppBindingList.FindIndex(x => x.SourceIP == adress.ToString());
                    if (-1 == ix)
                    {
                        FilterCondition filterCond = new FilterCondition(FilterBlock.Configuration);
                        filterCond.Address = adress;
                        filterCond.Enabled = true;
                        // The packet name is used as the condition name unless the lookup below
                        // finds a matching application.
                        filterCond.Name = data.PacketSymLink.Name;                                                
                        ApplicationBinding node = new ApplicationBinding();
                        
                        //Set application name and condition name dependent on the source IP address of the message
                        foreach (var equipment in system.Equipments.Values)
                        {
                            foreach (var application in equipment.Applications.Values)
                            {
                                
                                // A match also needs the application's name to exist in
                                // system.Applications. Only then does the row get an application
                                // name and the condition take the equipment name. With several
                                // matches, the last one wins.
                                if (application.SourceIPAddress == (UInt32)message.SrcIP)
                                {
                                    AFDXDataModel.NET.IApplication existingApplication = null;
                                    if(system.Applications.TryGetValue(application.Name, out existingApplication))
                                    {
                                        node.ApplicationName = existingApplication.Name;
                                        filterCond.Name = equipment.Name;
                                    }
                                }
                            }
                        }                                                
                        node.FilterCondition = filterCond;
                        FilterConditions.Add(node.FilterCondition);
                        FilterBlock.Configuration.FilterConditions.Add(node.FilterCondition);
                        AppBindingList.Add(node);
                    }
                    else
                    {
                        duplicates++;
                    }
                }
            }
            GridView.RefreshData();          
            // For example, 4 dropped packets of which 1 was already listed are reported as
            // DisplayMessage(4, 1).
            DisplayMessage(mDataExchangeClient.ExternalData.Count, duplicates);    
        }
        #endregion

        #region GUI EventHandlers

        private void GridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Only the two check columns are handled here; edits in any other column pass through
            // untouched.
            if (e.Column.Name != mActiveColumn.Name && e.Column.Name != mIPMACColumn.Name)
            {
                return;
            }

            ApplicationBinding node = GridView.GetRow(e.RowHandle) as ApplicationBinding;
            // The pending cell value arrives as an object. Its text ("True" or "False") is parsed,
            // because the check editor supplies it before the row is committed.
            bool value = Convert.ToBoolean(e.Value.ToString());
            if (e.Column.Name == mActiveColumn.Name)
            {
                node.Enabled = value;
            }
            if (e.Column.Name == mIPMACColumn.Name)
            {
                node.IP_MAC = value;
            }
            // UpdateNode may reject the change as a duplicate address. The row is committed either
            // way, and the control then rebuilds the hints, which depend on Enabled.
            UpdateNode(node);
            GridView.UpdateCurrentRow();
            Control.UpdateConditionHints();            
        }
        
        private void MenuItemPacketAdd_Click(object sender, EventArgs e)
        {
            // The dialog fills cond. If it is cancelled, nothing is added to either list.
            FilterCondition cond = new FilterCondition(FilterBlock.Configuration);
            AddRawFrameFilterWindow window = new AddRawFrameFilterWindow(ref cond, this.FilterBlock.Application);
            if (DialogResult.OK != window.ShowDialog())
            {
                return;
            }
            // no duplicate condition
            if (-1 != AppBindingList.FindIndex(x => x.FilterCondition.Address.ToString() == cond.Address.ToString()))
            {
                // A duplicate is disposed of and never enters either list. DisplayMessage(1, 1)
                // reports one received item and one duplicate.
                cond.Dispose();
                DisplayMessage(1, 1);                                            
                return;                                
            }
            // A new filter starts enabled, as from a paste.
            cond.Enabled = true;
            FilterConditions.Add(cond);
            FilterBlock.Configuration.FilterConditions.Add(cond);
            
            ApplicationBinding node = new ApplicationBinding();
            node.FilterCondition = cond;
            var system = AFDXDataModel.NET.CSystemFactory.Instance.ActualSystem;
            
            // Same name lookup as BuildGrid: the last application with a matching source address
            // sets Tag and EsName.
            foreach (var item in system.Equipments.Values)
            {
                foreach (var it in item.Applications.Values)
                {
                    if (cond.Address.IsEqual(it.SourceIPAddress))
                    {
                        node.Tag = it;
                        node.EsName = item.Name;
                    }
                }
            }
            AppBindingList.Add(node);            
            GridView.RefreshData();            
        }

        private void GridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The name and partition columns are display only; their editor is cancelled here by
            // column name. The source IP column is already read-only through its column options.
            if (GridView.FocusedColumn.Name == "mEsNameColumn" ||
                GridView.FocusedColumn.Name == "mApplicationNameColumn" ||
                GridView.FocusedColumn.Name == "mPartitionColumn")
            {
                e.Cancel = true;
            }
        }               

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows();
        }

        private void AddFromDBCToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            // The dialog fills selectedApps through the reference. Nothing changes unless it
            // returns OK.
            List<ApplicationBinding> selectedApps = new List<ApplicationBinding>();
            AddDBCApplication addDBCAppWindow = new AddDBCApplication(ref selectedApps, this.FilterBlock.Application);
            if (DialogResult.OK != addDBCAppWindow.ShowDialog())
            {
                return;
            }            
            foreach (ApplicationBinding appBinding in selectedApps)
            {
                // A selected application already listed with the same equipment name, application
                // name and source IP is re-enabled instead of being added again.
                int ix = AppBindingList.FindIndex(x => x.EsName == appBinding.EsName && x.ApplicationName == appBinding.ApplicationName && x.SourceIP == appBinding.SourceIP);
                if (-1 != ix)
                {
                    AppBindingList[ix].Enabled = true;
                }
            }
            int receivedApps = selectedApps.Count;
            foreach (ApplicationBinding abMain in AppBindingList)
            {
                // Listed applications are then removed from the selection, so only new ones
                // remain. If 5 are selected and 2 are already listed, DisplayMessage(5, 2) is
                // shown and 3 rows are added.
                selectedApps.RemoveAll(x => x.EsName == abMain.EsName && x.ApplicationName == abMain.ApplicationName && x.SourceIP == abMain.SourceIP);
            }
            DisplayMessage(receivedApps, receivedApps - selectedApps.Count);
            foreach (ApplicationBinding app in selectedApps)
            {
                CreateNewFilterCondition(app);
                this.FilterConditions.Add(app.FilterCondition);
                this.FilterBlock.Configuration.FilterConditions.Add(app.FilterCondition);
                AppBindingList.Add(app);                
            }
            GridView.RefreshData();
        }     

        private void CreateNewFilterCondition(ApplicationBinding node)
        {
            // A condition is built only when the binding has none. In that case Tag must be set,
            // because its source IP becomes the address. Enabled is set to true in both cases.
            if (null == node.FilterCondition)
            {
                FilterCondition cond = new FilterCondition(FilterBlock.Configuration);
                cond.Address = node.Tag.SourceIPAddress.FromIPAddress();
                cond.Name = node.EsName;
                node.FilterCondition = cond;
            }
            node.Enabled = true;
        }        

        // returns true if update succeeds, otherwise false
        private bool UpdateNode(ApplicationBinding node)
        {
            if (null != node)
            {
                FilterCondition cond = node.FilterCondition;                
                // The count includes the node itself, so a value of 2 or more means another row
                // shares this address string.
                int sameAddressCount = AppBindingList.FindAll(x => x.FilterCondition.Address.ToString() == cond.Address.ToString()).Count;
                if (1 < sameAddressCount)
                {
                    int ix = AppBindingList.FindIndex(x => x == node);
                    if (-1 != ix)
                    {
                        // The rejected address is put back from the binding's Address before the
                        // duplicate is reported and false is returned.
                        AppBindingList[ix].FilterCondition.Address = AppBindingList[ix].Address;
                    }
                    DisplayMessage(1, 1);
                    return false;
                }
                // The application name is reset to the minus text first, so a row with no
                // qualifying application shows that text rather than a stale name.
                node.ApplicationName = TextResources.TEXT_MINUS;

                var system = AFDXDataModel.NET.CSystemFactory.Instance.ActualSystem;
                if(null != system && null != system.Equipments)
                {
                    foreach (var value in system.Equipments.Values)
                    {
                        foreach (var app in value.Applications.Values)
                        {
                            if (IsAddAllowed(app))
                            {
                                // Only applications with virtual links are matched, comparing the
                                // raw 32-bit source address. When an application's name is also
                                // found in system.Applications, the condition takes the equipment
                                // name; the last match wins.
                                if (app.SourceIPAddress == cond.Address.ToIPAddress())
                                {
                                    node.EsName = value.Name;
                                    AFDXDataModel.NET.IApplication existingApplication = null;
                                    if(system.Applications.TryGetValue(app.Name, out existingApplication))
                                    {
                                        node.ApplicationName = existingApplication.Name;
                                        cond.Name = value.Name;
                                    }
                                }
                            }
                        }
                    }
                }                
                node.FilterCondition = cond;
                // The condition is written back at its existing index in the configuration list.
                // If the configuration does not hold it, the list is left unchanged.
                int index = this.FilterBlock.Configuration.FilterConditions.IndexOf(cond);
                if(-1 != index)
                {
                    FilterBlock.Configuration.FilterConditions[index] = cond;
                }                               
                GridView.RefreshData();
                return true;
            }
            return false;
        }

        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Paste is offered only when the data exchange client reports frame data that can be
            // dropped; this is checked each time the menu opens.
            pasteToolStripMenuItem.Enabled = mDataExchangeClient.IsFrameDropData(null, true);
        }

        #endregion

    }
}
