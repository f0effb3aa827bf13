/*
 * Shows the message filter conditions of a filter block in a DevExpress grid and lets the user
 * add, edit, enable and delete them. Conditions are read from the block configuration into
 * mMessageConditions. Each one is wrapped in a MessageBinding row, and FillBindingProperties looks
 * up that row's message, virtual link and end-system names in the actual AFDX system model. New
 * conditions come from the add dialog, the symbol selection dialog, or drag-drop and paste. Each
 * add path appends to mMessageConditions, the configuration's FilterConditions and
 * MessageBindingList together, and refuses any message ID already present, reporting it through
 * DisplayMessage. ConditionHintText sums up the enabled IDs grouped by channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JaldaNex.AFDX.FilterBlock.Properties;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using DevExpress.XtraGrid.Layout;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Customization;
using JaldaNex.Serialization;
using JaldaNex.IP;
using JaldaNex.AFDX.TraceSourceDriver;
using System.Collections;
using JaldaNex.IP.Protocols;
using Vector.SymbolSelection;
using Vector.SymbolSelection.Controls;
using AFDXDataModel.NET;

namespace JaldaNex.AFDX.FilterBlock
{
    public class MessageFilterView : LinkFilterView
    {     
        /// <summary>
        /// Working list of this view's conditions, null until Init runs. Every add and delete path
        /// updates it together with FilterBlock.Configuration.FilterConditions, so the two hold the
        /// same message conditions.
        /// </summary>
        private BindingList<MessageCondition> mMessageConditions;

        #region Designer fields
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraGrid.Columns.GridColumn mActiveColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn mEsNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mMessageIDColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mMessageNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mVLNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mDirectionColumn;
        private System.Windows.Forms.ContextMenuStrip mContextMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFromDBCToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditDirection;
        private System.Windows.Forms.ToolStripMenuItem activateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deactivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mInPlaceEditID;
        #endregion

        #region MessageBindingList
        /// <summary>
        /// Gets or sets the condition list that has to be setting to DevExpressGridView.
        /// </summary>
        /// <value>The condition list.</value>
        public List<MessageBinding> MessageBindingList
        {
            get
            {
                // Created on demand, so the getter never returns null, even after the setter was
                // given null.
                if (mMessageBindingList == null)
                {
                    mMessageBindingList = new List<MessageBinding>();
                }
                return mMessageBindingList;
            }
            set
            {
                mMessageBindingList = value;
            }
        }

        /// <summary>
        /// Rows the grid shows through mBindingSource, one MessageBinding per condition. The add
        /// paths check it for an existing message ID before adding.
        /// </summary>
        private List<MessageBinding> mMessageBindingList = new List<MessageBinding>();

        #endregion

        #region MessageFilterView()
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageFilterView" /> class.
        /// </summary>
        public MessageFilterView()
        {
            // Must run first: the handlers below attach to controls that InitializeComponent
            // creates, and GridView and GridControl return those designer fields.
            InitializeComponent();

            //Add additional event handler 

            mInPlaceEditDirection.SelectedIndexChanged += InPlaceEditDirection_SelectedIndexChanged;
            selectAllToolStripMenuItem.Click += SelectAllToolStripMenuItem_Click;
            deactivateToolStripMenuItem.Click += DeactivateToolStripMenuItem_Click;
            activateToolStripMenuItem.Click += ActivateToolStripMenuItem_Click;
            GridView.FocusedColumnChanged += GridView_FocusedColumnChanged;
            GridView.DoubleClick    += GridView_DoubleClick;
            GridControl.DragDrop    += GridControl_DragDrop;
            GridControl.DragOver    += GridControl_DragOver;
            GridControl.DragLeave   += GridControl_DragLeave;
            GridControl.KeyUp       += GridControl_KeyUp;
            pasteToolStripMenuItem.Click += PasteToolStripMenuItem_Click;
        }
        #endregion

        #region Title
        /// <summary>
        /// Gets the title, which is displayed in the treelists root.
        /// </summary>
        /// <value>The title.</value>
        public override string Title
        {
            get
            {
                return Resources.MessageFilterTitle;
            }
        }
        #endregion

        #region PassStopInfo
        /// <summary>
        /// Gets the pass stop info.
        /// </summary>
        /// <value>The pass stop info.</value>
        public override string PassStopInfo
        {
            get
            {
                // no need to display the pass/stop info
                return string.Empty;
            }
        }
        #endregion

        #region ConditionHintText
        /// <summary>
        /// Gets the condition hint text, which is displayed in theh treelists root.
        /// </summary>
        /// <value>The condition hint text.</value>
        public override string ConditionHintText
        {
            get
            {
                // Builds text like "A (5, 7); B (9)" for enabled conditions with IDs 5 and 7 on
                // channel A and 9 on channel B. With no enabled condition the result is an empty
                // string.
                System.Text.StringBuilder aSB = new System.Text.StringBuilder();

                //sort rowlist by channel
                List<MessageCondition> aCondList = new List<MessageCondition>(this.mMessageConditions);
                // Sorting a copy leaves the order of mMessageConditions untouched. The loop below
                // only merges neighbouring conditions with an equal channel, so conditions of one
                // channel must sit next to each other.
                aCondList.Sort(new ChannelComparer());

                //concat all "enabled" messageIDs
                FilterChannel lLastCh = new FilterChannel();
                // Number of channel groups opened so far. Zero means nothing has been appended
                // yet, so the first enabled condition opens the first group.
                int cnt = 0;
                foreach (MessageCondition lCond in aCondList)
                {
                    if (lCond.Enabled == true)
                    {
                        if (cnt == 0)
                        {
                            // add channel number to string for first loop
                            lLastCh = lCond.AppChannel;
                            aSB.Append(lLastCh.ToString());
                            aSB.Append(" (");
                            cnt++;
                        }
                        else if (lLastCh.CompareTo(lCond.AppChannel) != 0)
                        {
                            // add new channel number to string if a new channel is reached
                            lLastCh = lCond.AppChannel;
                            aSB.Append("); ");
                            aSB.Append(lLastCh.ToString());
                            aSB.Append(" (");
                            cnt++;
                        }
                        else
                        {
                            // otherwise add comma after last messageid
                            aSB.Append(", ");
                        }
                        string lID = "";

                        lID = lCond.MessageID.ToString();
                        aSB.Append(lID);
                    }
                }
                // Only a group that was opened gets closed, so the result stays empty when every
                // condition is disabled.
                if (cnt > 0) // close last brace "("
                {
                    aSB.Append(")");
                }
                return aSB.ToString();
            }
        }
        #endregion

        #region GridControl
        /// <summary>
        /// Gets the grid control.
        /// </summary>
        /// <value>The grid control.</value>
        protected override GridControl GridControl
        {
            get
            {
                return mGridControl;
            }
        }
        #endregion

        #region GridView
        /// <summary>
        /// Gets the grid view.
        /// </summary>
        /// <value>The grid view.</value>
        protected override GridView GridView
        {
            get
            {
                return mGridView;
            }
        }
        #endregion

        #region Init
        /// <summary>
        /// Initializes the specified tree node.
        /// </summary>
        /// <param name="control">The tree node.</param>
        /// <param name="block">The block.</param>
        public override void Init(FilterBlockControl control, FilterBlock block)
        {
            ShowIPAddr = true;
            GridControl.MainView = GridView;
            // The list is created before base.Init. LoadConditions and BuildGrid add to it and
            // read it, and would throw if it were still null.
            mMessageConditions = new BindingList<MessageCondition>();
            base.Init(control, block);
            //init InPlaceEditors of the gridview
            InitInPlaceEditors();
        }
        #endregion

        #region EnableAll
        /// <summary>
        /// Sets the MessageID checked/enabled without showing the changed.
        /// </summary>
        /// <param name="enable"></param>
        public override void EnableAll(bool enable)
        {
            //select all and set their enabled state
            GridView.SelectAll();
            // SetFilterEnabled acts on the selected rows, so selecting all rows first makes the
            // change apply to every row. The selection stays on all rows afterwards.
            SetFilterEnabled(enable);
        }
        #endregion

        #region GetContextMenuPacketGrid
        /// <summary>
        /// Retrieves the context menu of the packet grid
        /// </summary>
        /// <returns>ContextMenuStrip</returns>
        public override System.Windows.Forms.ContextMenuStrip GetContextMenuPacketGrid()
        {
            // Returns the same designer-created menu on every call; its Opening handler decides
            // whether Paste is enabled.
            return mContextMenu;
        }
        #endregion

        #region LoadConditions()
        /// <summary>
        /// Loads all message conditions that are stored in the FilterConditions list
        /// of the filter block configuration.
        /// (e.g. by configuration from a file)
        /// </summary>
        protected override void LoadConditions()
        {
            MessageCondition lFilterCondition;
            // Only MessageCondition entries are taken; conditions of other kinds in the
            // configuration are left for other views. The list is appended to, not cleared first.
            foreach (BaseCondition lMsgfiltCondition in FilterBlock.Configuration.FilterConditions)
            {
                if (lMsgfiltCondition is MessageCondition)
                {
                    lFilterCondition = lMsgfiltCondition as MessageCondition;
                    this.mMessageConditions.Add(lFilterCondition);
                }
            }
        }
        #endregion

        #region BuildGrid
        /// <summary>
        /// Builds the grid.
        /// </summary>
        protected override void BuildGrid()
        {
            MessageBinding lPair;
            foreach (MessageCondition lCondition in mMessageConditions)
            {
                // Each condition gets a binding whose names are looked up from its message ID.
                lPair = new MessageBinding(lCondition);
                FillBindingProperties(lCondition.MessageID, lPair);
                MessageBindingList.Add(lPair);
            }
            GridView.RefreshData();
            // The grid binds through mBindingSource to the List<T> itself. A List<T> raises no
            // change notifications, so the add paths call GridView.RefreshData after adding to it.
            mBindingSource.DataSource = MessageBindingList;
            GridControl.DataSource = mBindingSource;
        }       
        #endregion

        //#################################################################################################

        #region Delete Button Actions

        #region DeleteSelectedRows
        /// <summary>
        /// Deletes the selected rows.
        /// </summary>
        protected override void DeleteSelectedRows()
        {
            //delete selected row and condition
            int[] lrows = GridView.GetSelectedRows();
            // The row handles are taken once up front. The grid rows are removed only after the
            // loop, so the handles stay valid while the conditions are removed.
            for (int i = 0; i < lrows.Length; i++)
            {
                MessageBinding lOa = (GridView.GetRow(lrows[i]) as MessageBinding);
                // A condition is removed only when it is in both the configuration and the view's
                // list. If it is missing from either one, the loop skips its condition, but its
                // grid row is still deleted below.
                if ((lOa != null) && (this.FilterBlock.Configuration.FilterConditions.Contains(lOa.MessageCondition) && this.mMessageConditions.Contains(lOa.MessageCondition) == true)) // check if binding is set
                {
                    // The condition is disposed before it is taken out of both lists.
                    lOa.MessageCondition.Dispose();
                    this.mMessageConditions.Remove(lOa.MessageCondition);
                    this.FilterBlock.Configuration.FilterConditions.Remove(lOa.MessageCondition);
                    lOa = null;
                }
            }
            // delete rows
            GridView.DeleteSelectedRows();
        }
        #endregion
        #endregion

        //#################################################################################################

        #region Add button actions

        #region DoRowDoubleClick
        /// <summary>
        /// Does the row double click.
        /// </summary>
        /// <param name="pt">The pt.</param>
        protected override void DoRowDoubleClick(Point pt)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo lInfo;
            // Only a double click on a row or one of its cells edits anything; clicks on headers
            // or empty space do nothing.
            lInfo = GridView.CalcHitInfo(pt);
            if (lInfo.InRow || lInfo.InRowCell)
            {
                // edit selected rows
                int[] lrows = GridView.GetSelectedRows();
                for (int i = 0; i < lrows.Length; i++)
                {
                    // The edit works on every selected row in turn, opening one dialog per row.
                    MessageBinding Node = GridView.GetRow(lrows[i]) as MessageBinding;
                    if (Node != null)
                    {
                        MessageCondition cond = new MessageCondition(this.FilterBlock.Configuration);
                        cond = Node.MessageCondition;
                        // The dialog gets the row's own condition by ref, so its edits land on
                        // that condition directly.
                        AddMessageFilterWindow lWin = new AddMessageFilterWindow(ref cond, this.FilterBlock.Application);
                        if (lWin.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelling the dialog ends the whole edit, so rows selected after
                            // this one are not opened.
                            return;
                        }
                        // The row being edited is excluded, so keeping its own ID is not counted
                        // as a duplicate. If another row already has the new ID, the ID is set
                        // back from the binding, a duplicate message is shown and the loop stops.
                        int nrIdentical = MessageBindingList.Where(x => x.MessageID == cond.MessageID && x != Node).Count();
                        if (nrIdentical >= 1)
                        {
                            cond.MessageID = Node.MessageID;
                            DisplayMessage(1, 1);
                            return;
                        }
                        Node.MessageCondition = cond;
                        // The names are looked up again because a changed ID can point to a
                        // different message.
                        FillBindingProperties(cond.MessageID, Node);
                        GridView.RefreshData();
                        Control.UpdateConditionHints();
                    }
                }
            }
        }
        #endregion

        #region AcceptDroppedOrPastedPackets
        /// <summary>
        ///  Accepts the dropped or pasted packets.
        /// </summary>
        protected override void AcceptDroppedOrPastedPackets()
        {
            int lDoubles = 0;
            GridView.ClearSelection();

            // Each dropped or pasted packet becomes a condition keyed by its symbol link ID,
            // unless a row with that ID is already present. Existing rows are counted as doubles
            // instead.
            foreach (TracePacketData lDropPkg in mDataExchangeClient.ExternalData)
            {
                int ret = MessageBindingList.FindIndex(delegate(MessageBinding x) { return (int)x.MessageCondition.MessageID == lDropPkg.PacketSymLink.ID; });
                if (ret == -1)
                {
                    MessageCondition lMessageCondition = new MessageCondition(this.FilterBlock.Configuration);
                    lMessageCondition.MessageID = (uint)lDropPkg.PacketSymLink.ID;
                    // A dropped packet gets both directions and starts enabled.
                    lMessageCondition.DirectionText = Direction.RxTx.Text;
                    lMessageCondition.Enabled = true;
                    mMessageConditions.Add(lMessageCondition);
                    // The condition goes into both condition lists here, as in the other add
                    // paths, so a later delete finds it in both.
                    this.FilterBlock.Configuration.FilterConditions.Add(lMessageCondition);
                    MessageBinding newMB = new MessageBinding(lMessageCondition);
                    newMB.MessageName = TextResources.TEXT_MINUS;
                    newMB.EsName = TextResources.TEXT_MINUS;
                    newMB.VLName = TextResources.TEXT_MINUS;
                    FillBindingProperties((uint)lDropPkg.PacketSymLink.ID, newMB);
                    MessageBindingList.Add(newMB);
                }
                else
                {
                    lDoubles++;
                }
            }
            GridView.RefreshData();

            // Reports how many packets were offered and how many were refused as already present.
            DisplayMessage(mDataExchangeClient.ExternalData.Count, lDoubles);
        }
        #endregion

        #region InPlaceEditValidating
        /// <summary>
        /// Validates the message id. Parsing from string to uint
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected void InPlaceEditValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs the plain ID check first; the duplicate check below runs only when that check
            // accepts the text.
            InPlaceEditID_Validating(sender, e);
            if (!e.Cancel)
            {
                BaseEdit lEditor = sender as BaseEdit;
                string lCurrentMessageStr = lEditor.Text;
                uint lCurrentMessage = 0;
                // The parsed value is compared against every row's message ID. Example: typing 12
                // while another row already holds 12 restores the editor's old value.
                ParseID(lCurrentMessageStr, out lCurrentMessage);

                int nrMessages = MessageBindingList.FindAll(x => x.MessageID == lCurrentMessage).Count();
                if (nrMessages >= 1)
                {
                    // When the text equals the old value, the match is the row itself, so nothing
                    // is reported or restored.
                    if (!lEditor.Text.Equals(lEditor.OldEditValue))
                    {
                        DisplayMessage(1, 1);
                        lEditor.EditValue = lEditor.OldEditValue;
                    }
                    return;
                }
                // An accepted entry is written back as the parsed number's decimal text.
                lEditor.Text = lCurrentMessage.ToString();
            }
        }
        #endregion

        #endregion

        #region InPlaceEditors
        /// <summary>
        /// Loads the entries of the direction dropdown of the grid.
        /// </summary>
        private void InitInPlaceEditors()
        {
            //loads dropdown menus
            mInPlaceEditDirection.Items.Add(JaldaNex.IP.Direction.RX.Text);
            // The three entries are the direction texts RX, TX and RxTx. Init calls this, so each
            // Init call adds them again.
            mInPlaceEditDirection.Items.Add(JaldaNex.IP.Direction.TX.Text);
            mInPlaceEditDirection.Items.Add(JaldaNex.IP.Direction.RxTx.Text);
        }
        #endregion  
              
        #region FillBindingProperties
        /// <summary>
        /// Update Binding for all dependent properties. 
        /// </summary>
        /// <param name="messageID"> MessageID</param>
        /// <param name="mb">Self defined binding object with all bindings.</param>        
        private void FillBindingProperties(UInt32 messageID, MessageBinding mb)
        {
            // The 32-bit message ID is split into two halves: one becomes the virtual link ID, and
            // the other is passed twice to FindMessage.
            UInt16 vlid = HiWord(messageID);
            UInt16 sapid = LowWord(messageID);
            // The names are reset first, so a failed lookup leaves placeholders instead of the
            // names of a previous ID.
            mb.MessageName  = TextResources.TEXT_MINUS;
            mb.VLName       = TextResources.TEXT_MINUS;
            mb.EsName       = TextResources.TEXT_MINUS;
            
            ISystem aSystem = CSystemFactory.Instance.ActualSystem;
            IMessages aMessages = aSystem.Messages;
            IMessage msg = CSystemFactory.Instance.ActualSystem.Messages.FindMessage(new CVirtualLinkID(vlid), sapid, sapid); 

            if (msg != null)            
            {
                mb.MessageName  = msg.Name;
                mb.VLName       = msg.VirtualLink.Name;

                // The end-system name comes from equipment that owns an application whose source
                // IP equals the message's source IP. That application must also appear by name in
                // the system's application table. If several match, the last one found is kept.
                foreach (IEquipment aEquipment in aSystem.Equipments.Values)
                {
                    foreach (AFDXDataModel.NET.IApplication appi in aEquipment.Applications.Values)
                    {
                        if (appi.SourceIPAddress == (uint)msg.SrcIP)
                        {
                            AFDXDataModel.NET.IApplication aTmpApp = null;
                            if (aSystem.Applications.TryGetValue(appi.Name, out aTmpApp))
                            {
                                mb.EsName   = aEquipment.Name;
                            }
                        }
                    }
                }                
            }
        }
        #endregion

        //#################################################################################################

        #region GridView OnEvents

        #region gridView_CellValueChanging
        /// <summary>
        /// Occurs before a cell's value is changed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void GridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Only the Active check-box column is handled here. The binding's Enabled flag is set
            // while the value is still changing, so the hints update as soon as the box is
            // toggled.
            if (e.Column.Name != this.mActiveColumn.Name)
            {
                return;
            }
            MessageBinding pikt = GridView.GetRow(e.RowHandle) as MessageBinding;
            // The new value is turned into a string and parsed, so it must read as "True" or
            // "False".
            Boolean lValue = Convert.ToBoolean(e.Value.ToString());
            pikt.Enabled = lValue;
            Control.UpdateConditionHints();
        }
        #endregion

        #region GridView_ShowingEditor
        /// <summary>
        /// Occurs before an editor is shown. Prevents (deactivate) an editor to show.
        /// </summary>
        /// <remarks>
        /// because of the two-way DataBinding of the editable grid, we have to deactivate some editors for some columns
        /// (we can't disable it after it is active)
        /// </remarks>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void GridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // we want some editors being disabled
            if ((GridView.FocusedColumn.Name == "mEsNameColumn") ||
                (GridView.FocusedColumn.Name == "mMessageNameColumn") ||
                (GridView.FocusedColumn.Name == "mVLNameColumn"))
            {
                // Columns are matched by their Name strings, so renaming one of these columns in
                // the designer makes it editable again.
                e.Cancel = true; //cancel editing - lock cell
            }
        }
        #endregion

        #region contextMenu_Opening
        /// <summary>
        /// Do on open context menu for grid
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // check clipboard and enable paste menu item if data in clipboard is available for drop
            pasteToolStripMenuItem.Enabled = this.mDataExchangeClient.IsFrameDropData(null, true);
        }
        #endregion
                
        #region GridView_CellValueChanged
        /// <summary>
        /// Occurs after a cell's value is changed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only edits of the message ID column are handled here; other columns need no lookup.
            if (e.Column.Name != this.mMessageIDColumn.Name) 
            { 
                return; 
            }
            MessageBinding pb = GridView.GetFocusedRow() as MessageBinding;
            if (pb != null)
            {
                uint lNumber = 0;
                string lCurrentMessage = (GridView.EditingValue as string);
                // The editing text is parsed as a decimal uint. If parsing fails, the binding is
                // left unchanged, but the grid and hints are still refreshed below.
                if (uint.TryParse(lCurrentMessage, out lNumber))
                {
                    pb.MessageID = lNumber;                    
                    FillBindingProperties(lNumber, pb);
                }                
            }
            GridView.RefreshData();
            Control.UpdateConditionHints();
        }
        #endregion

        #region GridView_CustomColumnSort
        /// <summary>
        /// Occurs when Custom Sorting is needed. 
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void GridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.Name != this.mMessageIDColumn.Name)
            { 
                return; 
            }            
            // The column's field is DisplayedMessageID, so sorting by the stored number keeps ID 9
            // before 10, which text order would reverse. The designer sets this column to custom
            // sort mode and sorts it ascending by default.
            e.Result = ((MessageBinding)e.RowObject1).MessageID.CompareTo(((MessageBinding)e.RowObject2).MessageID);            
            e.Handled = true;
        }
        #endregion
        #endregion
   
        //#################################################################################################

        #region MenuItemPacketAdd_Click
        /// <summary>
        /// Opens the add message filter window and adds a new MessageCondition
        /// for the entered message, unless it is already in the list.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        void MenuItemPacketAdd_Click(object sender, EventArgs e)
        {
            MessageCondition lNewFilterCond = new MessageCondition(this.FilterBlock.Configuration);
            // The dialog fills the new condition through the ref argument before the duplicate
            // check reads its MessageID.
            AddMessageFilterWindow lWin = new AddMessageFilterWindow(ref lNewFilterCond, this.FilterBlock.Application);
            if (lWin.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            int ret = MessageBindingList.FindIndex(delegate(MessageBinding x) { return x.MessageCondition.MessageID == lNewFilterCond.MessageID; });
            if (ret != -1)
            {
                // A condition whose ID is already listed is disposed and kept out of both lists.
                lNewFilterCond.Dispose();
                DisplayMessage(1, 1);
            }
            else
            {
                // A new filter starts enabled, as from the database or a paste.
                lNewFilterCond.Enabled = true;
                mMessageConditions.Add(lNewFilterCond);
                this.FilterBlock.Configuration.FilterConditions.Add(lNewFilterCond);
                MessageBinding newMB = new MessageBinding(lNewFilterCond);
                newMB.MessageName = TextResources.TEXT_MINUS;
                newMB.EsName = TextResources.TEXT_MINUS;
                newMB.VLName = TextResources.TEXT_MINUS;
                // Unlike the drop path, the direction chosen in the dialog is kept.
                newMB.Direction = lNewFilterCond.DirectionText;
                FillBindingProperties(lNewFilterCond.MessageID, newMB);
                MessageBindingList.Add(newMB);
                GridView.RefreshData();
            }
        }
        #endregion

        //#################################################################################################
        #region SymbolSelection
        #region SymbolSelectionDialog_DialogApplied
        /// <summary>
        /// Controller after ApplyButton add selected packets
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        void SymbolSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            // Raised by the dialog's apply action while the dialog is still open. A sender of any
            // other type is ignored.
            SymbolSelectionDialog symbolSelectionDialog = sender as SymbolSelectionDialog;
            if (symbolSelectionDialog == null)
                return;

            OnSelectionApplied(symbolSelectionDialog.SelectedItems);
        }
        #endregion

        #region OnSelectionApplied
        /// <summary>
        /// Controller after ApplyButton add selected packets only once
        /// </summary>
        /// <param name="list">List of selected packets</param>
        void OnSelectionApplied(IList list)
        {
            if (list.Count > 0)
            {
                // Keeps only the first item per message name. Example: items from messages M1, M1
                // and M2 add two messages, M1 and M2.
                var messages = list.Cast<SymbolSelectionItem>()
                    .GroupBy(symItem => symItem.MessageName)
                    .Select(grpMsg => grpMsg.First())
                    .ToList();
                this.AddSymbolSelectionPackets(messages);
                // Set configuration to modified state
                this.FilterBlock.Application.Configuration.SetModified();
            }
        }
        #endregion

        #region AddSymbolSelectionPackets
        /// <summary>
        /// Adds a new line to the datagrid with the selected packets from the symbol selection
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<string> AddSymbolSelectionPackets(IList<SymbolSelectionItem> list)
        {
            List<string> ret = new List<string>();
            GridView.ClearSelection();
            List<string> logList = new List<string>();
            int nrDoubles = 0;
            foreach (SymbolSelectionItem item in list)
            {
                //get the fitting message from model
                ISystem aSystem = CSystemFactory.Instance.ActualSystem;
                IMessages aMessages = aSystem.Messages;

                // Every model message whose name equals the item's message name is taken, so one
                // selected name can add several rows.
                for (int i = 0; i < aMessages.Count; i++)
                {
                    KeyValuePair<CMessageID, IMessage> item1 = aMessages.ElementAt(i);
                    if (item1.Value.Name.Equals(item.MessageName))
                    {
                        // Each matching message gets a condition and binding of its own.
                        MessageCondition lNewFilterCond = new MessageCondition(this.FilterBlock.Configuration);
                        lNewFilterCond.Enabled = true;
                        MessageBinding newMB = new MessageBinding(lNewFilterCond);
                        newMB.MessageName   = item.MessageName;
                        newMB.DatabaseName  = item.DatabaseName;
                        newMB.VLName    = aMessages.ElementAt(i).Value.Identifier.VirtualLink.Name;
                        // The row's message ID is the model message's DBC identifier.
                        // FillBindingProperties later takes its names from that ID.
                        var someUint    = (uint)aMessages.ElementAt(i).Value.DBCIdentifier;
                        newMB.MessageID = someUint;

                        // Duplicates are checked against rows already present, including rows
                        // added earlier in this same call.
                        int nrIdentical = MessageBindingList.Where(x => x.MessageID == newMB.MessageID).Count();
                        if (nrIdentical == 0)
                        {
                            FillBindingProperties(someUint, newMB);                        
                            MessageBindingList.Add(newMB);
                            this.mMessageConditions.Add(newMB.MessageCondition);
                            this.FilterBlock.Configuration.FilterConditions.Add(newMB.MessageCondition);
                        }
                        else
                        {
                            // The refused condition has registered its packet already.
                            lNewFilterCond.Dispose();
                            nrDoubles++;
                        }
                     }
                }
            }
            // The message is shown only when something was refused. It gets the number of selected
            // items and the number of refused matches.
            if (nrDoubles > 0)
            {
                DisplayMessage(list.Count, nrDoubles);
            }
            GridView.RefreshData();
            return ret;
        }
        #endregion
        #endregion

        #region ToolStripMenu mContextMenu Right-click on packetsview

        #region deleteToolStripMenuItem_Click
        /// <summary>
        /// Call DeleteSelectedRows    
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows();
        }
        #endregion

        #region addFromDBCToolStripMenuItem_Click
        /// <summary>
        /// Click event of menu item "add from DBC..."
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">event args.</param>
        private void AddFromDBCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Open symbol selection dialog
            SymbolSelectionDialog dialog = this.FilterBlock.Application.GetSymbolSelectionDialog() as Vector.SymbolSelection.Controls.SymbolSelectionDialog;

            if (dialog == null)
                return;
            dialog.SelectedItems.Clear();
            dialog.SelectableSymbolTypes = Vector.SymbolSelection.Controls.SymbolTypes.Messages;
            dialog.Options.MultiSelect = true;
            dialog.Options.Hexadecimal = this.FilterBlock.Application.Options.HexadecimalNumberDisplay;
            dialog.Options.VisibleBusTypes = Vector.SymbolSelection.Controls.BusTypes.AFDX;
            // The apply handler covers apply while the dialog is open, and an OK result is handled
            // below. An item applied both ways is refused the second time by the ID check. The
            // handler is detached after the dialog closes, so later uses of the shared dialog do
            // not add to this view.
            dialog.DialogApplied += SymbolSelectionDialog_DialogApplied;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                OnSelectionApplied(dialog.SelectedItems);
            }
            dialog.DialogApplied -= SymbolSelectionDialog_DialogApplied;
        }
        #endregion
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The grid, menu and editors created by
            // InitializeComponent are added as child controls or registered with the grid, so the
            // base Dispose handles them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageFilterView));
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.addFromDBCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.mMessageIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditID = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mMessageNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mVLNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mDirectionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditDirection = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            this.mContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDirection)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControl
            // 
            this.mGridControl.AllowDrop = true;
            this.mGridControl.ContextMenuStrip = this.mContextMenu;
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.LookAndFeel.SkinName = "Caramel";
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditEnabled,
            this.mInPlaceEditDirection,
            this.mInPlaceEditID});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mContextMenu
            // 
            this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAdd,
            this.addFromDBCToolStripMenuItem,
            this.toolStripSeparator1,
            this.activateToolStripMenuItem,
            this.deactivateToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.mContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mContextMenu, "mContextMenu");
            this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            // 
            // toolStripMenuItemAdd
            // 
            this.toolStripMenuItemAdd.Name = "toolStripMenuItemAdd";
            resources.ApplyResources(this.toolStripMenuItemAdd, "toolStripMenuItemAdd");
            this.toolStripMenuItemAdd.Click += new System.EventHandler(this.MenuItemPacketAdd_Click);
            // 
            // addFromDBCToolStripMenuItem
            // 
            this.addFromDBCToolStripMenuItem.Name = "addFromDBCToolStripMenuItem";
            resources.ApplyResources(this.addFromDBCToolStripMenuItem, "addFromDBCToolStripMenuItem");
            this.addFromDBCToolStripMenuItem.Click += new System.EventHandler(this.AddFromDBCToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // activateToolStripMenuItem
            // 
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            resources.ApplyResources(this.activateToolStripMenuItem, "activateToolStripMenuItem");
            // 
            // deactivateToolStripMenuItem
            // 
            this.deactivateToolStripMenuItem.Name = "deactivateToolStripMenuItem";
            resources.ApplyResources(this.deactivateToolStripMenuItem, "deactivateToolStripMenuItem");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // mGridView
            // 
            this.mGridView.ActiveFilterEnabled = false;
            this.mGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.EvenRow.BackColor")));
            this.mGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.FocusedRow.BackColor")));
            this.mGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.BackColor")));
            this.mGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.ForeColor")));
            this.mGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HorzLine.BackColor")));
            this.mGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.VertLine.BackColor")));
            this.mGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mActiveColumn,
            this.mEsNameColumn,
            this.mMessageIDColumn,
            this.mMessageNameColumn,
            this.mVLNameColumn,
            this.mDirectionColumn});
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
            this.mGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.ShowDetailButtons = false;
            this.mGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.PaintStyleName = "WindowsXP";
            this.mGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
            this.mGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mMessageIDColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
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
            this.mEsNameColumn.FieldName = "EsName";
            this.mEsNameColumn.Name = "mEsNameColumn";
            // 
            // mMessageIDColumn
            // 
            resources.ApplyResources(this.mMessageIDColumn, "mMessageIDColumn");
            this.mMessageIDColumn.ColumnEdit = this.mInPlaceEditID;
            this.mMessageIDColumn.FieldName = "DisplayedMessageID";
            this.mMessageIDColumn.Name = "mMessageIDColumn";
            this.mMessageIDColumn.OptionsFilter.AllowAutoFilter = false;
            this.mMessageIDColumn.OptionsFilter.AllowFilter = false;
            this.mMessageIDColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.mMessageIDColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // mInPlaceEditID
            // 
            resources.ApplyResources(this.mInPlaceEditID, "mInPlaceEditID");
            this.mInPlaceEditID.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mInPlaceEditID.Name = "mInPlaceEditID";
            this.mInPlaceEditID.Validating += new System.ComponentModel.CancelEventHandler(this.InPlaceEditValidating);
            // 
            // mMessageNameColumn
            // 
            resources.ApplyResources(this.mMessageNameColumn, "mMessageNameColumn");
            this.mMessageNameColumn.FieldName = "MessageName";
            this.mMessageNameColumn.Name = "mMessageNameColumn";
            this.mMessageNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // mVLNameColumn
            // 
            resources.ApplyResources(this.mVLNameColumn, "mVLNameColumn");
            this.mVLNameColumn.FieldName = "VLName";
            this.mVLNameColumn.Name = "mVLNameColumn";
            // 
            // mDirectionColumn
            // 
            resources.ApplyResources(this.mDirectionColumn, "mDirectionColumn");
            this.mDirectionColumn.ColumnEdit = this.mInPlaceEditDirection;
            this.mDirectionColumn.FieldName = "Direction";
            this.mDirectionColumn.Name = "mDirectionColumn";
            // 
            // mInPlaceEditDirection
            // 
            resources.ApplyResources(this.mInPlaceEditDirection, "mInPlaceEditDirection");
            this.mInPlaceEditDirection.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditDirection.Buttons"))))});
            this.mInPlaceEditDirection.Name = "mInPlaceEditDirection";
            this.mInPlaceEditDirection.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // MessageFilterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGridControl);
            this.Name = "MessageFilterView";
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            this.mContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDirection)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
