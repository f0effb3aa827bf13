namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
    using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
    using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
    using JaldaNex.LIN.InteractiveScheduler.View.DataAdapters;
    using JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems;
    using JaldaNex.LIN.InteractiveScheduler.Properties;
    using JaldaNex.LIN.InteractiveScheduler.View.Utilities;

    /// <summary>
    /// Defines a tree list control that displays a list of available tables including their frames.
    /// </summary>
    public partial class ScheduleTableTreeListControl : UserControl
    {
        /// <summary>
        /// The currently selected schedule tables.
        /// </summary>
        private IScheduleTableList mSelectedScheduleTables;

        /// <summary>
        /// The data adapter.
        /// </summary>
        private ScheduleTableTreeListDataAdapter mDataAdapter;

        /// <summary>
        /// The current change schedule table command.
        /// </summary>
        private IInteractiveCommand<ChangeScheduleTableCommandArgs> mChangeScheduleTableCommand;

        /// <inheritdoc />
        public ScheduleTableTreeListControl()
        {
            // The external repository must be assigned before columns look up items by name. The
            // keys must match items registered in the persistent repository, or the indexer finds
            // no editor for the column.
            InitializeComponent();

            // use persistent repository items
            mTreeList.ExternalRepository = RepositoryItemManager.PersistentRepository;

            // connect repository item to column
            mColumnActive.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemAutoPostCheckEdit"];

            mColumnDelay.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDoubleTypeConverter"];

            mColumnType.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemSlotTypeTypeConverterNoDropDown"];

            mColumnFrameId.ColumnEdit = RepositoryItemManager.PersistentRepository.Items["repositoryItemDecHexTypeConverter"];
        }

        /// <summary>
        /// Gets the treelist this control is embedding.
        /// </summary>
        public ExtendedTreeList TreeList => mTreeList;

        /// <summary>
        /// Gets or sets the currently selected schedule tables.
        /// </summary>
        public IScheduleTableList SelectedScheduleTables
        {
            get
            {
                return mSelectedScheduleTables;
            }

            set
            {
                SelectScheduleTables(value);
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // dispose all view items
                if (components != null)
                {
                    components.Dispose();
                }

                // dispose adapter
                SelectedScheduleTables = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets a value indicating whether the table can be changed via the command manager.
        /// </summary>
        /// <param name="scheduleTable">The <see cref="IScheduleTable"/>.</param>
        /// <param name="periodically">
        /// true if the schedule table should be changed periodically; otherwise, false for only one instance.
        /// </param>
        /// <returns>true if the command can be executed; otherwise, false.</returns>
        private bool CanChangeScheduleTable(IScheduleTable scheduleTable, bool periodically)
        {
            // A missing command, with no view settings or command manager, counts as not
            // executable. The buttons then stay disabled instead of failing.
            return mChangeScheduleTableCommand != null && mChangeScheduleTableCommand.CanExecute(new ChangeScheduleTableCommandArgs(scheduleTable, periodically));
        }

        /// <summary>
        /// Changes the schedule table at the command manager.
        /// </summary>
        /// <param name="scheduleTable">The <see cref="IScheduleTable"/>.</param>
        /// <param name="periodically">
        /// true if the schedule table should be changed periodically; otherwise, false for only one instance.
        /// </param>
        private void ChangeScheduleTable(IScheduleTable scheduleTable, bool periodically)
        {
            if (mChangeScheduleTableCommand != null)
            {
                mChangeScheduleTableCommand.Execute(new ChangeScheduleTableCommandArgs(scheduleTable, periodically));
            }
        }

        /// <summary>
        /// Selects the given schedule tables and displays them within the control.
        /// </summary>
        /// <param name="scheduleTables">The schedule tables to select.</param>
        private void SelectScheduleTables(IScheduleTableList scheduleTables)
        {
            // Exit if nothing has changed
            if (mSelectedScheduleTables == scheduleTables)
            {
                return;
            }

            // Disconnect from existing schedule tables
            if (mSelectedScheduleTables != null)
            {
                mSelectedScheduleTables.Disposing -= mSelectedScheduleTables_Disposing;
                if (mSelectedScheduleTables.Network != null)
                {
                    mSelectedScheduleTables.Network.Permissions.PermissionsChanged -= mSelectedScheduleTables_NetworkPermissionsChanged;
                    mSelectedScheduleTables.Network.CurrentState.PropertyChanged -= mSelectedScheduleTables_NetworkCurrentStateChanged;
                }
            }

            // Store the schedule tables
            mSelectedScheduleTables = scheduleTables;

            // Connect to new schedule tables
            if (mSelectedScheduleTables != null)
            {
                mSelectedScheduleTables.Disposing += this.mSelectedScheduleTables_Disposing;
                if (mSelectedScheduleTables.Network != null)
                {
                    mSelectedScheduleTables.Network.Permissions.PermissionsChanged += this.mSelectedScheduleTables_NetworkPermissionsChanged;
                    mSelectedScheduleTables.Network.CurrentState.PropertyChanged += this.mSelectedScheduleTables_NetworkCurrentStateChanged;
                }
            }

            // Update data adapter
            if (mDataAdapter != null)
            {
                // The data source is cleared before the old adapter is disposed, so the tree list
                // never reads from a disposed adapter during the switch.
                this.mTreeList.DataSource = null;
                this.mDataAdapter.Dispose();
            }

            // A null list leaves no adapter and an empty tree. The adapter is always rebuilt for a
            // new list, never reused.
            this.mDataAdapter = (mSelectedScheduleTables != null) ? new ScheduleTableTreeListDataAdapter(mTreeList, mSelectedScheduleTables) : null;
            this.mTreeList.DataSource = this.mDataAdapter;
        }

        private void repositoryItemButtonSendMode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Close editor
            mTreeList.CloseEditor();

            // Get corresponding data
            var data = mTreeList.GetDataRecordByNode(mTreeList.FocusedNode) as ScheduleTableTreeListData;
            if (data == null || data.ScheduleTableData == null)
            {
                return;
            }

            // com to change schedule table
            this.ChangeScheduleTable(data.ScheduleTableData, e.Button.Index > 0);
        }

        private void mTreeListToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ButtonEditViewInfo info;
            IScheduleTable scheduleTable;
            TreeListHitInfo hitInfo;

            // The mouse can be over the tree list while a cell is only drawn, or over an open
            // ButtonEdit, which becomes a child control of the tree list. Each case finds the view
            // info and the schedule table differently.
            if (e.SelectedControl is TreeList)
            {
                hitInfo = ((TreeList)e.SelectedControl).CalcHitInfo(e.ControlMousePosition);
                if (hitInfo == null || hitInfo.HitInfoType != HitInfoType.Cell || hitInfo.HitTest == null || hitInfo.HitTest.CellInfo == null)
                {
                    return;
                }

                info = hitInfo.HitTest.CellInfo.EditorViewInfo as ButtonEditViewInfo;
                var data = mTreeList.GetDataRecordByNode(hitInfo.Node) as ScheduleTableTreeListData;

                scheduleTable = (data != null) ? data.ScheduleTableData : null;
            }
            else if (e.SelectedControl is ButtonEdit)
            {
                info = ((ButtonEdit)e.SelectedControl).GetViewInfo() as ButtonEditViewInfo;

                var treeListControl = ((ButtonEdit)e.SelectedControl).Parent as ExtendedTreeList;

                // With an open editor the table comes from the focused object of the parent tree
                // list, not from the hovered node, since the editor lives only in the focused
                // cell.
                scheduleTable = (treeListControl != null) ? treeListControl.FocusedCloneableObject as IScheduleTable : null;
            }
            else
            {
                return;
            }

            // fail if not all parameters are present
            if (info == null || scheduleTable == null)
            {
                return;
            }

            // cancel if network is not available
            var network = scheduleTable.Network;
            if (network == null)
            {
                return;
            }

            // cancel if no command manager is available
            if (mTreeList.ViewSettings == null || mTreeList.ViewSettings.CommandManager == null)
            {
                return;
            }

            bool blockActivatedAndSelected = mTreeList.ViewSettings.CommandManager.IsBlockActivatedAndSelected;
            bool isReadOnly = mTreeList.ViewSettings.CommandManager.IsReadOnly;
            bool isRunning = mTreeList.ViewSettings.CommandManager.IsMeasurementRunning;

            // hit test
            EditHitInfo hitTest = info.CalcHitInfo(e.ControlMousePosition);

            // cancel if not hint
            if (hitTest == null || !(hitTest.HitObject is EditorButtonObjectInfoArgs))
            {
                return;
            }

            // get corresponding button
            EditorButton button = ((EditorButtonObjectInfoArgs)hitTest.HitObject).Button;
            // The disabled state is read from the drawn button state, which the custom cell
            // drawing sets from CanExecute of the change command. The flags below only choose
            // which reason text is shown.
            var isDisabled = ((EditorButtonObjectInfoArgs)hitTest.HitObject).State == ObjectState.Disabled;

            // get message
            String message = String.Empty;

            // Button index 0 is send once; any other index is the cyclic button, whose meaning
            // depends on measurement state: while running it sends cyclically, otherwise it sets
            // the start table. The click handler uses the same index > 0 rule.
            if (button.Index == 0)
            {
                // The reasons are checked in a fixed order, so only the first failing condition is
                // reported. An enabled button gets the plain action text, and a disabled button
                // matching none of the reasons gets an empty tooltip.
                if (!isDisabled)
                {
                    message = Resources.ToolTipSendOnce;
                }
                else if (!blockActivatedAndSelected)
                {
                    message = Resources.ToolTipSendOnceDeactivated;
                }
                else if (isReadOnly)
                {
                    message = Resources.ToolTipSendOnceReadOnly;
                }
                else if (!network.Permissions.CanControlScheduler)
                {
                    message = Resources.ToolTipSendOnceNotMaster;
                }
                else if (!isRunning)
                {
                    message = Resources.ToolTipSendOnceNotRunning;
                }
            }
            else
            {
                if (!isDisabled)
                {
                    message = (isRunning) ? Resources.ToolTipSendCyclically : Resources.ToolTipSetStartTable;
                }
                else if (!blockActivatedAndSelected)
                {
                    message = (isRunning) ? Resources.ToolTipSendCyclicallyDeactivated : Resources.ToolTipSetStartTableDeactivated;
                }
                else if (isReadOnly)
                {
                    message = (isRunning) ? Resources.ToolTipSendCyclicallyReadOnly : Resources.ToolTipSetStartTableReadOnly;
                }
                else if (!network.Permissions.CanControlScheduler)
                {
                    message = (isRunning) ? Resources.ToolTipSendCyclicallyNotMaster : Resources.ToolTipSetStartTableNotMaster;
                }
                else if (network.CurrentState.RunningScheduleTableIndex == scheduleTable.Index)
                {
                    message = (isRunning) ? Resources.ToolTipSendCyclicallyAlreadySet : Resources.ToolTipSetStartTableAlreadySet;
                }
            }

            e.Info = new ToolTipControlInfo(message, message);
        }

        /// <summary>
        /// When the shown list is disposed, the control drops it so no handlers or adapter keep
        /// pointing at a disposed object.
        /// </summary>
        private void mSelectedScheduleTables_Disposing(object sender, EventArgs e)
        {
            // Reset
            SelectScheduleTables(null);
        }

        private void mSelectedScheduleTables_NetworkCurrentStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // The editor is closed before refreshing because an open editor keeps the enabled
            // states it got when shown, which would go stale after a network state change.
            mTreeList.CloseEditor();
            mTreeList.Refresh();
        }

        private void mSelectedScheduleTables_NetworkPermissionsChanged(object sender, EventArgs e)
        {
            // Permission changes alter which buttons can execute and whether the master reason
            // applies, so cells are redrawn to pick up the new states.
            mTreeList.CloseEditor();
            mTreeList.Refresh();
        }
    }
}
