using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;

using JaldaNex.LIN.InteractiveScheduler.Properties;
using JaldaNex.LIN.InteractiveScheduler.View.Utilities;
using JaldaNex.LIN.InteractiveScheduler.View.DataAdapters;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Helper;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.View;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.View.Controls.XtraTreeList;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    /// <summary>
    /// User control that shows for a network a hierachy of tabs of graphs and grids with items
    /// </summary>
    public class TabbedTreeViewControl
    : UserControl
    {
        #region private fields

        /// <summary>
        /// Container of display networks.
        /// </summary>
        private INetworkList mSelectedNetworks = null;

        /// <summary>
        /// Data adapter of the network list.
        /// </summary>
        NetworkTreeListDataAdapter mDataAdapter = null;
  
        private IInteractiveCommand<ChangeSleepStateCommandArgs> mChangeSleepStateCommand = null;

        private IInteractiveCommand<ChangeSchedulerStateCommandArgs> mChangeSchedulerStateCommand = null;

        private IInteractiveCommand<ToggleMasterSimulationCommandArgs> mToggleMasterSimulationCommand = null;

        private INotifyPropertyChanged mActiveEditorObject = null;

        /// <summary>
        /// Three-level lookup of master state, then sleep state, then scheduler state. It holds one
        /// button editor per combination, so the icons shown always match the network state. With
        /// two values per enum that is 2 x 2 x 2 = 8 items.
        /// </summary>
        private Dictionary<MasterSimState, Dictionary<SleepState, Dictionary<SchedulerState, RepositoryItemButtonEdit>>> mRepositoryItems;

        /// <summary>
        /// Event fired, when the element of the list that is selected under the Tree View has been changed
        /// </summary>
        public event EventHandler SelectedNetworkTreeElementChanged
        {
            add
            {
                // This forwards to the inner tree list, so subscribers attach directly to that
                // list's event.
                mNetworksTreeList.FocusedCloneableObjectChanged += value;
            }

            remove
            {
                mNetworksTreeList.FocusedCloneableObjectChanged -= value;
            }
        }

        /// <summary>
        /// Event fired, when the treelist component in the tab network got the focus
        /// </summary>
        public event EventHandler TreeListGotFocus
        {
            add
            {
                mNetworksTreeList.GotFocus += value;
            }

            remove
            {
                mNetworksTreeList.GotFocus -= value;
            }
        }

        /// <summary>
        /// Selected networks to display. Can be null if no networks are to display.
        /// </summary>
        public INetworkList SelectedNetworks
        {
            get
            {
                return mSelectedNetworks;
            }

            set
            {
                SelectNetworks(value);
            }
        }

        /// <summary>
        /// The Node in the Tree View that is selected.
        /// </summary>
        public ICloneableObject SelectedNetworkTreeElement
        {
            get 
            {
                return mNetworksTreeList.FocusedCloneableObject;
            }

            set
            {
                mNetworksTreeList.FocusedCloneableObject = value;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public TabbedTreeViewControl()
        {
            // initialize GUI elements
            InitializeComponent();

            // Hide Frame and Commands Tab 
            mTabControl.TabPages.Remove(mTabPageFramesCommands);

            // Set name of Network Tab
            mTabPageNetworks.Text = LocalizationHelper.GetLocalizedString("TabPageNetworks_Text", true);

            // Initialize the repository items for the different buttons
            BuildRepositoryItems();
        }

        internal void SetNetworkTreeSettings(Model.View.TreeListSettings settings)
        {
            mNetworksTreeList.SetTreeListSettings(settings);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;
        ///  <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // some cleanup for this control
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // selected networks to NULL to avoid 'not disposed' exception at the model side.
                SelectedNetworks = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Initialize the repository items needed for the repository of the network tree list
        /// </summary>
        private void BuildRepositoryItems()
        {
            // Build the repository with every needed state
            mRepositoryItems = new Dictionary<MasterSimState, Dictionary<SleepState, Dictionary<SchedulerState, RepositoryItemButtonEdit>>>();

            // Enum.GetValues makes the repository follow any value added to the three enums. A new
            // value multiplies the item count, for example three master states give 3 x 2 x 2 = 12
            // items.
            foreach (MasterSimState masterState in Enum.GetValues(typeof(MasterSimState)))
            {
                // Initialize new dictionary
                var sleepdict = new Dictionary<SleepState, Dictionary<SchedulerState, RepositoryItemButtonEdit>>();

                foreach (SleepState sleepState in Enum.GetValues(typeof(SleepState)))
                {
                    // Initialize new dictionary
                    var schedulerdict = new Dictionary<SchedulerState, RepositoryItemButtonEdit>();

                    foreach (SchedulerState schedulerState in Enum.GetValues(typeof(SchedulerState)))
                    {
                        // Create a new repository item for every state
                        var item = new RepositoryItemButtonEdit();

                        // BeginInit and EndInit bracket the setup so the button list and
                        // properties are applied as one batch.
                        item.BeginInit();
                        // The name joins the three state names, so each of the combined items gets
                        // a distinct name inside the tree list repository.
                        item.Name = String.Format("repositoryItemNmBtns{0}{1}{2}", masterState.ToString(), sleepState.ToString(), schedulerState.ToString());

                        // only the buttons are shown, the text editor is hidden
                        item.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

                        item.AutoHeight = false;
        
                        // Register for the button click event to execute the command
                        item.ButtonClick += new ButtonPressedEventHandler(repositoryItemNetworkFunctionButtons_ButtonClick);
                
                        // clear the repository item and set the three needed buttons 
                        item.Buttons.Clear();

                        // add a button for the master function and depending on the masterState a master/slave or slave icon
                        item.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) 
                        { Image = (masterState == MasterSimState.Simulated ? Resources.SimulatedChannelMasterSlaveNode : Resources.SimulatedChannelSlaveNode) });

                        // add a button for the sleep function and depending on the sleepState an awake or sleep icon
                        item.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) 
                        { Image = (sleepState == SleepState.Awake ? Resources.WakeUp : Resources.SleepMode) });

                        // add a button for the scheduler function and depending on the schedulerState a start or stop scheduler icon
                        item.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) 
                        { Image = (schedulerState == SchedulerState.Stopped ? Resources.StopScheduler : Resources.StartScheduler) });

                        // The buttons are added in a fixed order: master first, then sleep, then
                        // scheduler. The click handler, the tooltip and the custom draw all
                        // identify a button by its index and rely on this order.
                        item.EndInit();

                        // Insert in dictionary on the second layer
                        schedulerdict.Add(schedulerState, item);

                        // Add repository item to tree list
                        mNetworksTreeList.RepositoryItems.Add(item);

                    }

                    // Insert in dictionary on the first layer
                    sleepdict.Add(sleepState, schedulerdict);
                }

                // Insert in dictionary
                mRepositoryItems.Add(masterState, sleepdict);
            }
        }

        /// <summary>
        /// Select the network list for display and update the display
        /// </summary>
        /// <param name="networks">networks</param>
        private void SelectNetworks(INetworkList networks)
        {
            // Setting the same list again is a no-op, which keeps the data adapter from being
            // rebuilt and its handlers from being doubled.
            if (mSelectedNetworks == networks)
                return;

            // The Disposing handler moves with the selection, so an old list can no longer clear
            // this control after it has been replaced.
            if (mSelectedNetworks != null)
                mSelectedNetworks.Disposing -= new EventHandler(mSelectedNetworks_Disposing);

            mSelectedNetworks = networks;

            if (mSelectedNetworks != null)
                mSelectedNetworks.Disposing += new EventHandler(mSelectedNetworks_Disposing);

            // The data source is detached before the old adapter is disposed, so the tree list
            // never reads from a disposed adapter.
            if (mDataAdapter != null)
            {
                mNetworksTreeList.DataSource = null;
                mDataAdapter.Dispose();
            }

            // update the display
            mDataAdapter = ((mSelectedNetworks != null) ? new NetworkTreeListDataAdapter(mNetworksTreeList, mSelectedNetworks) : null);
            mNetworksTreeList.DataSource = mDataAdapter;
        }

        #endregion

        #region Event Handler 

        /// <summary>
        /// Event handler for property changed event of active editor object: Abort edit.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        private void mActiveEditorObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Closing the editor makes the tree list redraw the row with the repository item that
            // matches the new state.
            mNetworksTreeList.CloseEditor();
        }

        /// <summary>
        /// Event handler for changed scheduler state.
        /// </summary>
        private void mChangeSchedulerStateCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            // Reset the button so that the actual state is shown
            mNetworksTreeList.CloseEditor();

            // One property has changed, invalidate the tree list to trigger a complete redraw
            mNetworksTreeList.Invalidate();
        }

        /// <summary>
        /// Event handler for changed sleep state.
        /// </summary>
        private void mChangeSleepStateCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            // Reset the button so that the actual state is shown
            mNetworksTreeList.CloseEditor();

            // One property has changed, invalidate the tree list to trigger a complete redraw
            mNetworksTreeList.Invalidate();
        }

        /// <summary>
        /// Generate a tooltip for the buttons in the tree list
        /// </summary>
        private void mNetworkListToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // We have two types of senders: the tree list and a button edit added to the network transmit frame
            // Get the tree list control or the row edit control
            ButtonEditViewInfo info;
            INetwork network;

            // The tree list is the sender while no editor is open. Once an editor is shown, the
            // ButtonEdit is the sender instead.
            if (e.SelectedControl is TreeList)
            {
                TreeListHitInfo hitInfo = ((TreeList)e.SelectedControl).CalcHitInfo(e.ControlMousePosition);

                // Check if the mouse cursor is above a relevant button in the tree list
                if (hitInfo == null ||
                    hitInfo.HitInfoType != HitInfoType.Cell ||
                    hitInfo.HitTest == null ||
                    hitInfo.HitTest.CellInfo == null)
                    return;

                // get the current state of the network element
                info = hitInfo.HitTest.CellInfo.EditorViewInfo as ButtonEditViewInfo;

                NetworkTreeListData treeListData = mNetworksTreeList.GetDataRecordByNode(hitInfo.Node) as NetworkTreeListData;
                // Rows whose data record is not a network produce no tooltip, through the null
                // check below.
                network = (treeListData == null) ? null : treeListData.CloneableObject as INetwork;
            }
            else if (e.SelectedControl is ButtonEdit)
            {
                // The buttonEdit always belongs to a tree list (normally mNetworksTreeList)
                info = (e.SelectedControl as ButtonEdit).GetViewInfo() as ButtonEditViewInfo;

                // Get the INetwork connected to the editor
                ExtendedTreeList ownerTree = (e.SelectedControl as ButtonEdit).Parent as ExtendedTreeList;
                // For the in-place editor the network is taken from the focused row, because an
                // editor is only shown on the focused node.
                network = (ownerTree == null) ? null : ownerTree.FocusedCloneableObject as INetwork;
            }
            else
            {
                // Tooltips are produced only for the tree list and its in-place button editor.
                return;
            }

            // Check the info if the element is part of the current hitTest
            if (info == null || network == null)
                return;

            // Without a command manager there is no state to explain, so no tooltip is shown.
            if (mNetworksTreeList.ViewSettings == null || mNetworksTreeList.ViewSettings.CommandManager == null)
                return;
            
            // Get the current state of the view
            Boolean isActivated = mNetworksTreeList.ViewSettings.CommandManager.IsBlockActivatedAndSelected;
            Boolean isReadOnly = mNetworksTreeList.ViewSettings.CommandManager.IsReadOnly;
            Boolean isMeasurementRunning = mNetworksTreeList.ViewSettings.CommandManager.IsMeasurementRunning;
            // This is true when this client's runtime index is the network's current master node.
            // The master tooltip uses it to explain a disabled button while a measurement is
            // running.
            Boolean isCurrentMaster = (network.CurrentState.CurrentMasterNode == mNetworksTreeList.ViewSettings.CommandManager.RuntimeClientIndex);
        
            // Get the current button, where the mouse is over
            EditHitInfo editHitInfo = info.CalcHitInfo(e.ControlMousePosition);
            // A tooltip appears only when the mouse is over one of the buttons, not over the rest
            // of the cell.
            if (editHitInfo == null || !(editHitInfo.HitObject is EditorButtonObjectInfoArgs))
                return;
            
            EditorButton button = ((EditorButtonObjectInfoArgs)editHitInfo.HitObject).Button;
            // The disabled state comes from the drawn button state that CustomDrawNodeCell sets,
            // so the tooltip reflects CanExecute without calling the command again.
            Boolean buttonIsDisabled = ((EditorButtonObjectInfoArgs)editHitInfo.HitObject).State == ObjectState.Disabled;

            // Now get the tool tip
            String tip;
            // The branches are checked in priority order. A deactivated block wins over read-only,
            // and read-only wins over the specific reasons a button is disabled.
            if (button.Index == 0)
            {
                // Simulation button
                if (!isActivated)
                    tip = Resources.ToolTipMasterSimStateDeactivated;
                else if (isReadOnly)
                    tip = Resources.ToolTipMasterSimStateReadOnly;
                else if (buttonIsDisabled && network.CurrentState.MasterMode == MasterMode.Inactive)
                    tip = Resources.ToolTipMasterSimStateNoMasterMode;
                else if (isMeasurementRunning && buttonIsDisabled && !isCurrentMaster)
                    tip = Resources.ToolTipMasterSimStateNotCurrentMaster;
                else
                    tip = (network.CurrentState.MasterSimState == MasterSimState.Simulated ?
                           Resources.ToolTipMasterSimulated : Resources.ToolTipMasterNotSimulated);
            }
            else if (button.Index == 1)
            {
                // Sleep button
                Boolean isAwake = (network.CurrentState.SleepState == SleepState.Awake);

                // Outside a measurement the sleep tooltip describes the start-up state, whether or
                // not the button is enabled.
                if (!isActivated)
                    tip = Resources.ToolTipSleepStateDeactivated;
                else if (isReadOnly)
                    tip = Resources.ToolTipSleepStateReadOnly;
                else if (!isMeasurementRunning)
                    tip = (isAwake ? Resources.ToolTipSleepStartUpStateAwake : Resources.ToolTipSleepStartUpStateAsleep);
                else if (isAwake && buttonIsDisabled)
                    tip = Resources.ToolTipSleepStateAwakeNoControl;
                else if (isAwake)
                    tip = Resources.ToolTipSleepStateAwake;
                else
                    tip = Resources.ToolTipSleepStateAsleep;
            }
            else
            {
                // Scheduler button
                Boolean isSchedStarted = (network.CurrentState.SchedulerState == SchedulerState.Started);

                if (!isActivated)
                    tip = Resources.ToolTipSchedStateDeactivated;
                else if (isReadOnly)
                    tip = Resources.ToolTipSchedStateReadOnly;
                else if (!isMeasurementRunning)
                {
                    // Outside a measurement a disabled scheduler button gets its own start-up
                    // text. The sleep button has no matching case.
                    if (buttonIsDisabled)
                        tip = Resources.ToolTipSchedStartUpStateNoControl;
                    else
                        tip = (isSchedStarted ? Resources.ToolTipSchedStartUpStateStarted : Resources.ToolTipSchedStartUpStateStopped);
                }
                else if (buttonIsDisabled)
                    tip = Resources.ToolTipSchedStateNoControl;
                else
                    tip = (isSchedStarted ? Resources.ToolTipSchedStateStarted : Resources.ToolTipSchedStateStopped);
            }

            // Set the information in ToolTipController
            e.Info = new ToolTipControlInfo(tip, tip);
        }

        /// <summary>
        /// Do a custom draw of buttons.
        /// </summary>
        private void mNetworksTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            NetworkTreeListData networkData = mNetworksTreeList.GetDataRecordByNode(e.Node) as NetworkTreeListData;
            if (networkData == null || !(networkData.CloneableObject is INetwork))
                return;

            INetwork network = (INetwork)networkData.CloneableObject;

            ButtonEditViewInfo editViewInfo = e.EditViewInfo as ButtonEditViewInfo;
            // Only rows using one of the three-button editors get per-button enabling. Any other
            // editor is left as drawn.
            if (editViewInfo == null || editViewInfo.RightButtons.Count != 3)
                return;

            // three buttons, show a disabled look for illegal buttons
            editViewInfo.RightButtons[0].State = 
                mToggleMasterSimulationCommand != null && mToggleMasterSimulationCommand.CanExecute(new ToggleMasterSimulationCommandArgs(network)) ? ObjectState.Normal : ObjectState.Disabled;

            // The sleep and scheduler states are addressed from the end of RightButtons. With the
            // guard above requiring exactly three buttons, Count - 2 and Count - 1 are the same as
            // indices 1 and 2.
            editViewInfo.RightButtons[editViewInfo.RightButtons.Count - 2].State =
                mChangeSleepStateCommand != null && mChangeSleepStateCommand.CanExecute(new ChangeSleepStateCommandArgs(network, network.CurrentState.SleepState == SleepState.Awake)) ? ObjectState.Normal : ObjectState.Disabled;

            editViewInfo.RightButtons[editViewInfo.RightButtons.Count - 1].State =
                mChangeSchedulerStateCommand != null && mChangeSchedulerStateCommand.CanExecute(new ChangeSchedulerStateCommandArgs(network, network.CurrentState.SchedulerState == SchedulerState.Started)) ? ObjectState.Normal : ObjectState.Disabled;

            // if the node is a master node, mark it with a bold font
            if (network.CurrentState.MasterSimState != MasterSimState.NotSimulated)
                e.Appearance.FontStyleDelta |= FontStyle.Bold;
        }
        
        /// <summary>
        /// Switch the used repository item depending on the state of the network element.
        /// </summary>
        private void mNetworksTreeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            NetworkTreeListData networkData = mNetworksTreeList.GetDataRecordByNode(e.Node) as NetworkTreeListData;
            if (networkData == null || !(networkData.CloneableObject is INetwork))
                return;

            // The state of this network picks the editor, which also picks the icons shown for its
            // buttons.
            INetwork network = (INetwork)networkData.CloneableObject;

            // The lookup never fails on a missing key, because BuildRepositoryItems creates one
            // item for every combination of the three enums. If a value outside the declared enum
            // members ever reached CurrentState, this indexer would throw KeyNotFoundException.
            e.RepositoryItem = mRepositoryItems[network.CurrentState.MasterSimState]
                                               [network.CurrentState.SleepState]
                                               [network.CurrentState.SchedulerState];
        }

        /// <summary>
        /// Event for finish the editing of the buttons.
        /// </summary>
        private void mNetworksTreeList_HiddenEditor(object sender, EventArgs e)
        {
            if (mActiveEditorObject != null)
            {
                // The handler is removed before the reference is cleared. Because the delegate
                // compares equal to the one added in ShownEditor, unsubscribing works even though
                // a new delegate instance is created.
                mActiveEditorObject.PropertyChanged -= new PropertyChangedEventHandler(mActiveEditorObject_PropertyChanged);
                mActiveEditorObject = null;
            }
        }

        /// <summary>
        /// Resolve the network object from the treelist object
        /// </summary>
        private void mNetworksTreeList_ResolveCloneableObject(object sender, ResolveCloneableObjectEventArgs e)
        {
            NetworkTreeListData networkData = e.TreeListItem as NetworkTreeListData;
            if(networkData == null)
                return;

            e.Result = networkData.CloneableObject;
            // Handled marks the object as resolved, so the tree list uses this network for
            // FocusedCloneableObject.
            e.Handled = true;
        }

        /// <summary>
        /// Event for starting a editing of a button inside the editor of a row.
        /// </summary>
        private void mNetworksTreeList_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancel the edit, when the node is not connected to a INetwork
            e.Cancel = !(mNetworksTreeList.FocusedCloneableObject is INetwork);
        }

        /// <summary>
        /// Event for starting a editing of a button inside the editor of a row.
        /// </summary>
        private void mNetworksTreeList_ShownEditor(object sender, EventArgs e)
        {
            INetwork network = mNetworksTreeList.FocusedCloneableObject as INetwork;
            if (network == null)
                return;

            ButtonEdit editor = mNetworksTreeList.ActiveEditor as ButtonEdit;

            // Only the three-button network editors are tracked. Any other editor neither
            // subscribes nor has its buttons changed.
            if (editor == null || editor.Properties.Buttons.Count != 3)
                return;

            // Get the object that is changing its properties
            mActiveEditorObject = network;
            // The editor is closed as soon as the focused network reports a property change, so
            // its button enable states are recomputed when the editor reopens. HiddenEditor
            // removes this subscription.
            mActiveEditorObject.PropertyChanged += new PropertyChangedEventHandler(mActiveEditorObject_PropertyChanged);

            // Disable the buttons if they are not executable
            editor.Properties.Buttons[0].Enabled =
                mToggleMasterSimulationCommand != null && mToggleMasterSimulationCommand.CanExecute(new ToggleMasterSimulationCommandArgs(network));
            // The boolean passed is the network's current state, not a target state. The same
            // value is used for CanExecute here, in CustomDrawNodeCell and in the click handler,
            // so enabling and execution stay consistent.
            editor.Properties.Buttons[1].Enabled =
                mChangeSleepStateCommand != null && mChangeSleepStateCommand.CanExecute(new ChangeSleepStateCommandArgs(network, network.CurrentState.SleepState == SleepState.Awake));
            editor.Properties.Buttons[2].Enabled =
                mChangeSchedulerStateCommand != null && mChangeSchedulerStateCommand.CanExecute(new ChangeSchedulerStateCommandArgs(network, network.CurrentState.SchedulerState == SchedulerState.Started));

            // Display in bold, when the node is master simulated
            if (network.CurrentState.MasterSimState != MasterSimState.NotSimulated)
                (editor.Properties).Appearance.FontStyleDelta |= FontStyle.Bold;
        }

        /// <summary>
        /// Event handler for beginning of changing the ViewSettings: Unregister LIN command events.
        /// </summary>
        private void mNetworksTreeList_ViewSettingsChanging(object sender, EventArgs e)
        {
            // Remove command event handlers.
            if (mChangeSleepStateCommand != null)
                mChangeSleepStateCommand.CanExecuteChanged -= new EventHandler(mChangeSleepStateCommand_CanExecuteChanged);
            // Handlers are removed from the old commands before the view settings change.
            // Otherwise the old commands would keep this control alive and redraw it.
            if (mChangeSchedulerStateCommand != null)
                mChangeSchedulerStateCommand.CanExecuteChanged -= new EventHandler(mChangeSchedulerStateCommand_CanExecuteChanged);
            if (mToggleMasterSimulationCommand != null)
                mToggleMasterSimulationCommand.CanExecuteChanged -= new EventHandler(mToggleMasterSimulationCommand_CanExecuteChanged);
        }

        /// <summary>
        /// Event handler for end of changing the ViewSettings: Register LIN command events.
        /// </summary>
        private void mNetworksTreeList_ViewSettingsChanged(object sender, EventArgs e)
        {
            // Add new command event handlers.
            mChangeSleepStateCommand = (mNetworksTreeList.ViewSettings != null && mNetworksTreeList.ViewSettings.CommandManager != null) ? mNetworksTreeList.ViewSettings.CommandManager.ChangeSleepStateCommand : null;
            if (mChangeSleepStateCommand != null)
                mChangeSleepStateCommand.CanExecuteChanged += new EventHandler(mChangeSleepStateCommand_CanExecuteChanged);

            mChangeSchedulerStateCommand = (mNetworksTreeList.ViewSettings != null && mNetworksTreeList.ViewSettings.CommandManager != null) ? mNetworksTreeList.ViewSettings.CommandManager.ChangeSchedulerStateCommand : null;
            if (mChangeSchedulerStateCommand != null)
                mChangeSchedulerStateCommand.CanExecuteChanged += new EventHandler(mChangeSchedulerStateCommand_CanExecuteChanged);

            mToggleMasterSimulationCommand = (mNetworksTreeList.ViewSettings != null && mNetworksTreeList.ViewSettings.CommandManager != null) ? mNetworksTreeList.ViewSettings.CommandManager.ToggleMasterSimulationCommand : null;
            if (mToggleMasterSimulationCommand != null)
                mToggleMasterSimulationCommand.CanExecuteChanged += new EventHandler(mToggleMasterSimulationCommand_CanExecuteChanged);
        }

        /// <summary>
        /// Event handler for changed simulation state.
        /// </summary>
        private void mToggleMasterSimulationCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            // Reset the button so that the actual state is shown
            mNetworksTreeList.CloseEditor();

            // One property has changed, invalidate the tree list to trigger a complete redraw
            mNetworksTreeList.Invalidate();
        }
 
        /// <summary>
        /// Event handler for disposing of the selected networks
        /// </summary>
        private void mSelectedNetworks_Disposing(object sender, EventArgs e)
        {
            // The list is about to go away, so it is dropped here. The next call to SelectNetworks
            // then detaches and disposes the adapter while the list still exists.
            SelectNetworks(null);
        }

        /// <summary>
        /// Eventhandler for ButtonClick of networks tab.
        /// </summary>
        private void repositoryItemNetworkFunctionButtons_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Close the current editor (will be reopened after the update of the tree list)
            mNetworksTreeList.CloseEditor();

            // Get the corresponding network
            INetwork network = mNetworksTreeList.FocusedCloneableObject as INetwork;
            // Clicks on rows that are not networks, such as child nodes, do nothing.
            if (network == null)
                return;

            // When the button belongs to master state
            if (e.Button.Index == 0)
            {
                // Execute the network command "ToggleMasterSimulation".
                if (mToggleMasterSimulationCommand != null)
                    mToggleMasterSimulationCommand.Execute(new ToggleMasterSimulationCommandArgs(network));
            }
            // When the button belongs to sleep state
            else if (e.Button.Index == 1)
            {
                // Execute the network command "ChangeSleepState".
                if (mChangeSleepStateCommand != null)
                    mChangeSleepStateCommand.Execute(new ChangeSleepStateCommandArgs(network, network.CurrentState.SleepState == SleepState.Awake));
            }
            else
            {
                // Execute the network command "ChangeSchedulerState".
                if (mChangeSchedulerStateCommand != null)
                    mChangeSchedulerStateCommand.Execute(new ChangeSchedulerStateCommandArgs(network, network.CurrentState.SchedulerState == SchedulerState.Started));
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabbedTreeViewControl));
            this.mNetworkListImages = new System.Windows.Forms.ImageList(this.components);
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mTabPageNetworks = new System.Windows.Forms.TabPage();
            this.mNetworksTreeList = new ExtendedTreeList();
            this.mNetworkTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mNetworkListToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.mTabPageFramesCommands = new System.Windows.Forms.TabPage();
            this.mTabControl.SuspendLayout();
            this.mTabPageNetworks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNetworksTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // mNetworkListImages
            // 
            this.mNetworkListImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mNetworkListImages.ImageStream")));
            this.mNetworkListImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mNetworkListImages.Images.SetKeyName(0, "LINNetwork");
            this.mNetworkListImages.Images.SetKeyName(1, "ScheduleTable");
            this.mNetworkListImages.Images.SetKeyName(2, "LINNode");
            this.mNetworkListImages.Images.SetKeyName(3, "LINMasterNode");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabPageNetworks);
            this.mTabControl.Controls.Add(this.mTabPageFramesCommands);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // mTabPageNetworks
            // 
            this.mTabPageNetworks.Controls.Add(this.mNetworksTreeList);
            resources.ApplyResources(this.mTabPageNetworks, "mTabPageNetworks");
            this.mTabPageNetworks.Name = "mTabPageNetworks";
            // 
            // mNetworksTreeList
            // 
            this.mNetworksTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mNetworksTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mNetworkTreeColumn});
            resources.ApplyResources(this.mNetworksTreeList, "mNetworksTreeList");
            this.mNetworksTreeList.FocusedCloneableObject = null;
            this.mNetworksTreeList.Name = "mNetworksTreeList";
            this.mNetworksTreeList.OptionsCustomization.AllowFilter = false;
            this.mNetworksTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mNetworksTreeList.OptionsView.EnableAppearanceEvenRow = true;
            this.mNetworksTreeList.OptionsView.ShowColumns = false;
            this.mNetworksTreeList.OptionsView.ShowIndicator = false;
            this.mNetworksTreeList.SelectImageList = this.mNetworkListImages;
            this.mNetworksTreeList.ToolTipController = this.mNetworkListToolTipController;
            this.mNetworksTreeList.ViewSettings = null;
            this.mNetworksTreeList.ResolveCloneableObject += new System.EventHandler<JaldaNex.LIN.InteractiveScheduler.View.Utilities.ResolveCloneableObjectEventArgs>(this.mNetworksTreeList_ResolveCloneableObject);
            this.mNetworksTreeList.ViewSettingsChanging += new System.EventHandler(this.mNetworksTreeList_ViewSettingsChanging);
            this.mNetworksTreeList.ViewSettingsChanged += new System.EventHandler(this.mNetworksTreeList_ViewSettingsChanged);
            this.mNetworksTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.mNetworksTreeList_CustomNodeCellEdit);
            this.mNetworksTreeList.ShownEditor += new System.EventHandler(this.mNetworksTreeList_ShownEditor);
            this.mNetworksTreeList.HiddenEditor += new System.EventHandler(this.mNetworksTreeList_HiddenEditor);
            this.mNetworksTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.mNetworksTreeList_CustomDrawNodeCell);
            this.mNetworksTreeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mNetworksTreeList_ShowingEditor);
            // 
            // mNetworkTreeColumn
            // 
            resources.ApplyResources(this.mNetworkTreeColumn, "mNetworkTreeColumn");
            this.mNetworkTreeColumn.FieldName = "Name";
            this.mNetworkTreeColumn.Name = "mNetworkTreeColumn";
            this.mNetworkTreeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.mNetworkTreeColumn.OptionsColumn.AllowSort = false;
            this.mNetworkTreeColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // mNetworkListToolTipController
            // 
            this.mNetworkListToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.mNetworkListToolTipController_GetActiveObjectInfo);
            // 
            // mTabPageFramesCommands
            // 
            resources.ApplyResources(this.mTabPageFramesCommands, "mTabPageFramesCommands");
            this.mTabPageFramesCommands.Name = "mTabPageFramesCommands";
            // 
            // TabbedTreeViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTabControl);
            this.Name = "TabbedTreeViewControl";
            this.mTabControl.ResumeLayout(false);
            this.mTabPageNetworks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mNetworksTreeList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private member variables.

        /// <summary>
        /// ImageList for TreeList of networks.
        /// </summary>
        private System.Windows.Forms.ImageList mNetworkListImages;

        /// <summary>
        /// The tab control
        /// </summary>
        private System.Windows.Forms.TabControl mTabControl;

        /// <summary>
        /// The networks tab page
        /// </summary>
        private System.Windows.Forms.TabPage mTabPageNetworks;

        /// <summary>
        /// The frames and commands tab page
        /// </summary>
        private System.Windows.Forms.TabPage mTabPageFramesCommands;

        /// <summary>
        /// Network Tree list
        /// </summary>
        private ExtendedTreeList mNetworksTreeList;

        /// <summary>
        /// Network Tree list Column
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn mNetworkTreeColumn;

        /// <summary>
        /// Tool tip controller for the buttons of the network tree list
        /// </summary>
        private DevExpress.Utils.ToolTipController mNetworkListToolTipController;

        /// <summary>
        /// Required designer variable. This variable must not be renamed.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
