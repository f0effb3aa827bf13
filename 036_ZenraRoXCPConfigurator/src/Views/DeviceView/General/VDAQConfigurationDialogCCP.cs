using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using Vector.Common.DevExpress;
using Vector.McModule;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    /// <summary>
    /// Dialog box for editing the DAQ configuration
    /// </summary>
    internal class VDAQConfigurationDialogCCP : System.Windows.Forms.Form
    {
        private VDevice mDevice;
        private VDaqEventPresenterList mDaqEventPresenterList;
        private VDaqEventList mA2LDaqEventList;
        private VDaqEventList mCustomDaqEventList;
        private IList<VDaqEvent> mRemovedDaqEventsList;
        private VDaqListPresenterList mDaqListPresenterList;
        private IList<VDaqList> mA2LDaqLists;
        private IList<VDaqList> mCustomDaqLists;
        private IList<VDaqList> mRemovedDaqLists;
        private XtraGridGeneralService mDaqEventViewGeneralService;
        private XtraGridMultiSelectEditService mMultiSelectEditServiceDaqEvents;
        private XtraGridGeneralService mDaqListViewGeneralService;
        private XtraGridMultiSelectEditService mMultiSelectEditServiceDaqLists;

        #region constructor

        /// <summary>
        /// Creates a new DAQConfigurationDialog for CCP
        /// </summary>
        public VDAQConfigurationDialogCCP()
        {
            // This call is required by the Windows Form Designer.          
            InitializeComponent();           
        }

        #endregion

        #region public methods

        /// <summary>
        /// Method for initializing the controls
        /// </summary>
        /// <param name="device">The selected device</param>
        internal void InitControl(VDevice device)
        {
            mDevice = device;

            // Prepare the controls layout
            VDAQConfigurationUtilities.InitControlsLayout(mDaqEventGridControl, mDaqEventGridView,
                                                          mDaqListGridControl, mDaqListGridView,
                                                          mComboBoxUnit);

            ///////////////////////////////////////////////////////////////
            // Creates and sets the new data source for the daq event grid 
            mDaqEventPresenterList = new VDaqEventPresenterList();
            // The grid keeps this presenter list instance for its lifetime; later rebuilds clear
            // and refill it instead of assigning a new one.
            mDaqEventGridControl.DataSource = mDaqEventPresenterList;

            // Creates the daq event lists
            mA2LDaqEventList = new VDaqEventList();
            mCustomDaqEventList = new VDaqEventList();
            mRemovedDaqEventsList = new List<VDaqEvent>();

            // Defines the radio button position according to the flag
            mRadioBtnA2LEvents.Checked = device.Data.DaqConfigurationSettings.UseA2LDaqEvents;           
            // Setting these raises CheckedChanged, which rebuilds the event and list grids; the
            // lists it reads are created just above, so this order must stay.
            mRadioBtnCustomEvents.Checked = !(device.Data.DaqConfigurationSettings.UseA2LDaqEvents);

            // Initialization - for the event view service
            mDaqEventViewGeneralService = new XtraGridGeneralService(mDaqEventGridView);

            // Initializes the multiselect service -> implements the multilayout funcionalitie
            mMultiSelectEditServiceDaqEvents = new XtraGridMultiSelectEditService(mDaqEventGridView,
                                                                                  new GridColumn[]{mColRate,
                                                                                                   mColUnit});

            // Init all DAQ event lists
            InitDaqEventLists();

            // Filling of the event lists
            InitDaqEventsDataSource();

            ///////////////////////////////////////////////////////////////
            // Creates and sets the new data source for the daq list grid 
            mDaqListPresenterList = new VDaqListPresenterList();
            mDaqListGridControl.DataSource = mDaqListPresenterList;

            // Creates the daq lists
            mA2LDaqLists = new List<VDaqList>();
            mCustomDaqLists = new List<VDaqList>();
            mRemovedDaqLists = new List<VDaqList>();

            // Raises the list radio CheckedChanged, which rebuilds the list grid before
            // InitDaqLists has filled the lists; the call to InitDaqListsDataSource below fills it
            // again.
            mRadioBtnA2LDaqLists.Checked = device.Data.DaqConfigurationSettings.UseA2LDaqLists;
            mRadioBtnCustomDaqLists.Checked = !(device.Data.DaqConfigurationSettings.UseA2LDaqLists);

            // Raises the auto-detect CheckedChanged, which enables or disables the list grid and
            // its buttons.
            mCheckBoxAutoDetect.Checked = device.Data.DaqConfigurationSettings.UseDaqListsAutomaticDetection;

            // The general service provide generalized functionality
            mDaqListViewGeneralService = new XtraGridGeneralService(mDaqListGridView);

            // Initializes the multiselect service -> implements the multilayout funcionalitie
            mMultiSelectEditServiceDaqLists = new XtraGridMultiSelectEditService(mDaqListGridView,
                                                                                 new GridColumn[]{mColListEventChannel,
                                                                                                  mColDaqCanId,
                                                                                                  mColNumberODTs});

            // Init all DAQ lists lists
            InitDaqLists();

            // Filling of the DAQ list lists
            InitDaqListsDataSource();
        }

        /// <summary>
        /// Method for handling the generalized OnHelpRequested event
        /// </summary>
        /// <param name="sender">Control that is responsible for the event</param>
        /// <param name="hlpevent">HelpEventArgs</param>
        private void VDAQConfigurationDialogCCP_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            VCallbackProvider.Instance.ShowDAQHelp();

            return;
        }

        /// <summary>
        /// Method for handling the Click event on the help button
        /// </summary>
        /// <param name="sender">The sender of the event (Help button)</param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void bntHelp_Click(object sender, EventArgs e)
        {
            VCallbackProvider.Instance.ShowDAQHelp();
        }
        #endregion

        #region private methods

        #region DAQ Events specific methods

        /// <summary>
        /// Initializes the DAQ event lists
        /// </summary>
        private void InitDaqEventLists()
        {
            // Clears the DAQ event lists
            mA2LDaqEventList.Clear();

            // Fill the DAQ event A2L list
            foreach (VDaqEvent daqEvent in mDevice.DaqEventListA2L.Values)
            {
                mA2LDaqEventList[((uint)daqEvent.DaqEventId)] = daqEvent;
            }

            // clears the DAQ event custom list
            mCustomDaqEventList.Clear();

            // Fill the DAQ event custom list
            foreach (VDaqEvent daqEvent in mDevice.DaqEventListCustom.Values)
            {
                mCustomDaqEventList[((uint)daqEvent.DaqEventId)] = daqEvent;
            }           
        }

        /// <summary>
        /// Method for initializing the DAQ event data source
        /// </summary>
        private void InitDaqEventsDataSource()
        {
            // Handlers are detached before the presenters are dropped so that old presenters no
            // longer call into this dialog.
            if (0 < mDaqEventPresenterList.Count)
            {
                // unbind all presenter list events from the own presenter list
                foreach (VDaqEventPresenter presenter in mDaqEventPresenterList)
                {

                        presenter.DaqEventIdChanged -= DaqEventPresenter_DaqEventIdChanged;

                        presenter.DaqEventNameChanged -= DaqEventPresenter_DaqEventNameChanged;
                }

                // Clear the presenter list
                mDaqEventPresenterList.Clear();
            }

            // Sets the event save list
            VDaqEventList daqEventList = (mRadioBtnA2LEvents.Checked ? mA2LDaqEventList : mCustomDaqEventList);

            // For each DAQ event an presenter will be created
            foreach (VDaqEvent daqEvent in daqEventList.Values)
            {
                // Each presenter wraps the event object itself, so edits made in the grid change
                // the entries of the selected event list.
                VDaqEventPresenter presenter = new VDaqEventPresenter(daqEvent);
                mDaqEventPresenterList.Add(presenter);

                // Because of the separated lists, changes on the presenter will not apply to 
                // the mextclon lists.
                presenter.DaqEventIdChanged += DaqEventPresenter_DaqEventIdChanged;

                presenter.DaqEventNameChanged += DaqEventPresenter_DaqEventNameChanged;
            }

            // Forces the grids to redraw, since the overridden Refresh also calls LayoutChanged on
            // both views.
            this.Refresh();
        }

        /// <summary>
        /// Method for handling the Daq Event Change event
        /// </summary>
        /// <param name="presenter">The belonging presenter</param>
        /// <param name="oldChannel">Previous channel value</param>
        private void DaqEventPresenter_DaqEventIdChanged(VDaqEventPresenter presenter, ushort oldChannel)
        {
            foreach (VDaqEventPresenter outerPresenter in mDaqEventPresenterList)
            {
                if (outerPresenter != presenter)
                {
                    // A clash with any other row reverts the edited channel to its previous value,
                    // so event ids stay unique and the re-keying on OK cannot lose an entry.
                    if (outerPresenter.Channel == presenter.Channel)
                        presenter.Channel = oldChannel.ToString();
                }
            }

            this.Refresh();

            return;
        }

        /// <summary>
        /// Method for handling the Daq Event Change event
        /// </summary>
        private void DaqEventPresenter_DaqEventNameChanged()
        {
            this.Refresh();

            return;
        }

        /// <summary>
        /// Generalized OnSelectedItemChanged event for the combo box (graphic issue)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void ComboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Closing the editor as soon as a unit is picked commits the value to the presenter at
            // once.
            mDaqEventGridView.CloseEditor();
        }

        /// <summary>
        /// Handles the ShowingEditor event of the grid view -> cancel if A2L events are selected
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="System.ComponentModel.CancelEventArgs"/></param>
        private void mDaqEventGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // User tries to change the A2L DAQ event list is deselected
            if (true == mRadioBtnA2LEvents.Checked)
            {
                // A2L events are read-only; cancelling here blocks every editor in the event grid.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the custom draw event of the grid view -> draws the disabled a2l grid view cells
        /// </summary>
        /// <param name="sender"></param>
        private void mDaqEventGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Only the unit column's combo button is greyed out, because the other columns have no
            // dropdown button to show as disabled.
            if ((true == mRadioBtnA2LEvents.Checked) && (e.Column == mColUnit))
            {
                DrawDisabledEditors(e);
            }
        }

        /// <summary>
        /// Method for drawing disabled grid view cells
        /// </summary>
        /// <param name="e"></param>
        private void DrawDisabledEditors(RowCellCustomDrawEventArgs e)
        {
            if (e.Column.ColumnEdit is RepositoryItemComboBox)
            {
                // The cast assumes the cell info is a grid cell with a combo view info; the null
                // check below only covers a null view info.
                ComboBoxViewInfo viewInfo = (ComboBoxViewInfo)((GridCellInfo)e.Cell).ViewInfo;
                RepositoryItemComboBox item = (RepositoryItemComboBox)e.Column.ColumnEdit;

                if ((null == viewInfo) || (null == item) || (0 == item.Buttons.Count))
                    return;

                EditorButtonObjectInfoArgs buttonInfo = viewInfo.ButtonInfoByButton(item.Buttons[0]);

                if (null == buttonInfo)
                    return;

                // Changes only how the button is painted; editing is prevented separately in
                // ShowingEditor.
                buttonInfo.State = ObjectState.Disabled;
            }
        }

        /// <summary>
        /// Handles the mouse down event of the grid view
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/></param>
        private void mDaqEventGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != mDaqEventViewGeneralService)
            {
                mDaqEventViewGeneralService.MouseDown(e);
            }

            if (null != mMultiSelectEditServiceDaqEvents)
            {
                mMultiSelectEditServiceDaqEvents.MouseDown(e);
            }
        }

        /// <summary>
        /// Method for handling the FocusedColumnChanged event
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="FocusedColumnChangedEventArgs"/></param>
        private void mDaqEventGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (null != mDaqEventViewGeneralService)
            {
                mDaqEventViewGeneralService.FocusedColumnChanged(e);
            }
        }

        /// <summary>
        /// Method for handling the Load event
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void mDaqEventGridControl_Load(object sender, EventArgs e)
        {
            if (null != mDaqEventViewGeneralService)
            {
                mDaqEventViewGeneralService.InitAppearance();
            }
        }

        /// <summary>
        /// Handles the mouse up event of the grid view
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/></param>
        private void mDaqEventGridView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != mMultiSelectEditServiceDaqEvents)
            {
                mMultiSelectEditServiceDaqEvents.MouseUp(e);
            }
        }

        /// <summary>
        /// Handles the cell value changed event of the grid view
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/></param>
        private void mDaqEventGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (null != mMultiSelectEditServiceDaqEvents)
            {
                mMultiSelectEditServiceDaqEvents.CellValueChanged(e);
            }
        }

        /// <summary>
        /// Gets the <see cref="VDaqEventPresenter"/> for the given row handle
        /// </summary>
        /// <param name="rowHandle">View row handle</param>
        /// <returns>The <see cref="VDaqEventPresenter"/> for the given row handle</returns>
        private VDaqEventPresenter GetDaqEventPresenter(int rowHandle)
        {
            VDaqEventPresenterList presenterList = mDaqEventGridView.DataSource as VDaqEventPresenterList;

            if (null == presenterList)
            {
                return null;
            }

            // Maps the view row handle to the index in the bound list, since sorting makes the two
            // differ; a negative index means a group or otherwise invalid row.
            int dataRowIndex = mDaqEventGridView.GetDataSourceRowIndex(rowHandle);

            if (dataRowIndex < 0)
            {
                return null;
            }
            return mDaqEventPresenterList[dataRowIndex];
        }

        /// <summary>
        /// Method for handling the reset buttom event for the DAQ event grid
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void btnEventsReset_Click(object sender, EventArgs e)
        {
            // Only events that already exist on the device are recorded for removal; clones made
            // by an earlier reset exist only in this dialog and are simply dropped.
            foreach (VDaqEvent daqEvent in mCustomDaqEventList.Values)
            {
                if (mDevice.DaqEventListCustom.ContainsValue(daqEvent) == true)
                {
                    mRemovedDaqEventsList.Add(daqEvent);
                }
            }

            mCustomDaqEventList.Clear();

            // Create custom light clones of all a2l daq event objects
            foreach (VDaqEvent daqEvent in mA2LDaqEventList.Values)
            {
                // The custom list is rebuilt from new copies of the A2L events, so later edits on
                // the custom side never change the A2L objects.
                mCustomDaqEventList[((uint)daqEvent.DaqEventId)] = new VDaqEvent((uint)daqEvent.DaqEventId,
                                                                                 daqEvent.Name,
                                                                                 daqEvent.Rate,
                                                                                 daqEvent.Unit,
                                                                                 daqEvent.MaxDaqList,
                                                                                 daqEvent.Priority,
                                                                                 daqEvent.Properties);
            }      

            InitDaqEventsDataSource();
        }

        /// <summary>
        /// Method for handling the minus buttom event for the DAQ event grid
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void btnEventMinus_Click(object sender, EventArgs e)
        {
            int[] rowHandles = mDaqEventGridView.GetSelectedRows();

            if (0 < rowHandles.Count())
            {
                foreach (int rowHandle in rowHandles)
                {
                    VDaqEventPresenter presenter = GetDaqEventPresenter(rowHandle);
                    if (null == presenter)
                    {
                        // Stops at the first row without a presenter; rows already deleted in this
                        // loop stay deleted, but the grid is then not rebuilt.
                        return;
                    }

                    VDaqEvent oldDaqEvent = presenter.GetDaqEvent();

                    if (true == DeleteEventFromCustomEventList(oldDaqEvent))
                    {
                        // Avoid delete an equal instance twice
                        if (mDevice.DaqEventListCustom.ContainsValue(oldDaqEvent) == true)
                        {
                            mRemovedDaqEventsList.Add(oldDaqEvent);
                        }
                    }                    
                }
            }
            else if (0 == rowHandles.Count())
            {
                // nothing is selected -> the last row should be deleted
                int count = mDaqEventGridView.RowCount;

                if (0 == count)
                {
                    return;
                }

                // The row count is used as a row handle; with no selection the last visible row is
                // treated as the one to delete.
                VDaqEventPresenter presenter = GetDaqEventPresenter(count - 1);
                if (null == presenter)
                {
                    return;
                }

                VDaqEvent oldDaqEvent = presenter.GetDaqEvent();

                if (true == DeleteEventFromCustomEventList(oldDaqEvent))
                {
                    // Avoid delete an equal instance twice
                    if (mDevice.DaqEventListCustom.ContainsValue(oldDaqEvent) == true)
                    {
                        mRemovedDaqEventsList.Add(oldDaqEvent);
                    }
                }                
            }
            else
            {
                return;
            }

            InitDaqEventsDataSource();
        }

        /// <summary>
        /// Delete the given event from the custom list
        /// </summary>
        /// <param name="oldDaqEvent"> Old <see cref="VDaqEvent"/> to delete</param>
        /// <returns> operation execute successfully</returns>
        private bool DeleteEventFromCustomEventList(VDaqEvent oldDaqEvent)
        {
            int deleteId = -1;

            foreach (KeyValuePair<uint, VDaqEvent> keypair in mCustomDaqEventList)
            {
                // Compares by reference, so only the exact instance behind the presenter is found,
                // not an equal copy.
                if(keypair.Value == oldDaqEvent)
                {
                    // Keys are uint but -1 marks "not found" here; a key above int.MaxValue would
                    // cast to a negative value.
                    deleteId = (int)keypair.Key;
                    break;
                }
            }            

            if(deleteId != -1)
            {
                mCustomDaqEventList.Remove((uint)deleteId);
                return true;
            }

            return false;
        }        

        /// <summary>
        /// Method for handling the plus buttom event for the DAQ event grid
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void btnEventPlus_Click(object sender, EventArgs e)
        {
            // Bit 2: Daq event preferred measurement mode (1), daq event preferred mode is set to "undefined"
            const byte EVENT_PREFERED_MEASUREMENT_MODE_MASK = (1 << 2);

            // Bit 3: Daq event consistency level, DAQ list consistency level is "undefined"
            const byte EVENT_CONSISTENCY_LEVEL_MASK = (1 << 3);

            uint nextFreeEventId = GetNextFreeEventId();

            // set priority to standard priority
            const byte priority = 1;

            // Use 0xFF, if the event is sampled on set request and does processing of DAQ lists
            const byte maxDaqList = 255;

            // Standard preferred mode is optimal and standard consistency is of level "undefined"
            byte properties = 0;
            // Sets the preferred measurement mode bit (bit 2, value 4) and clears the consistency
            // bit (bit 3, value 8), so properties ends up as 4.
            properties |= EVENT_PREFERED_MEASUREMENT_MODE_MASK;
            // unchecked is needed because ~ on a byte yields an int with the upper bits set, which
            // does not fit a byte cast in a checked context.
            properties &= unchecked((byte)~EVENT_CONSISTENCY_LEVEL_MASK);

            // The key and the event id are the same new id, which keeps the key equal to
            // DaqEventId until the user edits the channel.
            mCustomDaqEventList[nextFreeEventId] = new VDaqEvent(nextFreeEventId, $"newEvent_{nextFreeEventId}", 0, EnumSampleUnit.eSAMPLE_UNIT_MICROSECONDS,
                                                                 maxDaqList, priority, properties);

            InitDaqEventsDataSource();
        }

        /// <summary>
        /// Method for getting the next free event id for a new daq event
        /// </summary>
        /// <returns>Next free event id</returns>
        private uint GetNextFreeEventId()
        {
            // Ids are taken from the presenters bound to the grid, so this assumes the custom list
            // is the one shown; plus is only enabled while custom events are selected.
            VDaqEventPresenterList inputDataSource = mDaqEventGridView.DataSource as VDaqEventPresenterList;

            List<uint> helpList = new List<uint>();

            foreach (VDaqEventPresenter presenter in inputDataSource)
            {
                // adding all available id's to help list
                helpList.Add(((uint)presenter.GetDaqEvent().DaqEventId));
            }

            int count = helpList.Count();

            if (0 == count)
            {
                // first id
                return (1);
            }
            else
            {
                // The new id is one above the highest id shown, not the lowest free one. Example:
                // ids {1,4} give 5. An empty grid gives 1.
                uint maxCount = helpList.Max();
                maxCount = maxCount + 1;
                return (maxCount);
            }
        }

        /// <summary>
        /// Method for handling the A2L or custom radio buttons for the DAQ Event grid
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void rdBtnA2LEvents_CheckedChanged(object sender, EventArgs e)
        {
            if (true == mRadioBtnA2LEvents.Checked)
            {
                mBtnEventsReset.Enabled = false;
                mBtnEventPlus.Enabled = false;
                mBtnEventMinus.Enabled = false;
            }
            else
            {
                mBtnEventsReset.Enabled = true;
                mBtnEventPlus.Enabled = true;
                mBtnEventMinus.Enabled = true;
            }

            InitDaqEventsDataSource();

            // Because of the changed events the lists must be refreshed to ensure data consistency
            InitDaqListsDataSource();

            // Additional refresh for the layout
            this.Refresh();
        }
        #endregion
        #region DAQ Lists specific methods

        /// <summary>
        /// Method for handling the CustomRowCellForEditing event (initialisation of the a2l or custom combo boxes)
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e"></param>
        private void mDaqListGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == mColListEventChannel)
            {
                // clear the default params
                mComboBoxEventChannel.Items.Clear();

                // The first item is the text "variable" and the event names follow, so an event's
                // item index is one above its position in the list.
                mComboBoxEventChannel.Items.Add("variable");

                VDaqEventList listOfEvents = mRadioBtnA2LEvents.Checked ? mA2LDaqEventList : mCustomDaqEventList;

                foreach (VDaqEvent a2lDaqEvent in listOfEvents.Values)
                {
                    mComboBoxEventChannel.Items.Add(a2lDaqEvent.Name);
                }
                e.RepositoryItem = mComboBoxEventChannel;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the event channel combo box -> closes the editor
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Closing the editor commits the chosen event channel to the list presenter at once.
            mDaqListGridView.CloseEditor();
        }

        /// <summary>
        /// Handles the ShowingEditor event of the grid view -> cancel if A2L events are selected
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="System.ComponentModel.CancelEventArgs"/></param>
        private void mDaqListGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // User tries to change the A2L DAQ event list is deselected
            if (true == mRadioBtnA2LDaqLists.Checked)
            {
                // Same rule for the A2L DAQ lists grid.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the custom draw event of the grid view -> draws the disabled a2l grid view cells
        /// </summary>
        /// <param name="sender"></param>
        private void mDaqListGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if ((true == mRadioBtnA2LDaqLists.Checked) && (e.Column == mColListEventChannel))
            {
                DrawDisabledEditors(e);
            }
        }

        /// <summary>
        /// Method for handling the Focused Column Change event
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void mDaqListGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (null != mDaqListViewGeneralService)
            {
                mDaqListViewGeneralService.FocusedColumnChanged(e);
            }
            return;
        }

        /// <summary>
        /// Method for handling the Load event of the daq list grid
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void mDaqListGridControl_Load(object sender, EventArgs e)
        {
            if (null != mDaqListViewGeneralService)
            {
                mDaqListViewGeneralService.InitAppearance();
            }
        }

        /// <summary>
        /// Handles the mouse down event of the grid view
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/></param>
        private void mDaqListGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != mDaqListViewGeneralService)
            {
                mDaqListViewGeneralService.MouseDown(e);
            }

            // Multi select service
            if (null != mMultiSelectEditServiceDaqLists)
            {
                mMultiSelectEditServiceDaqLists.MouseDown(e);
            }
        }

        /// <summary>
        /// Handles the mouse up event of the grid view
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/></param>
        private void mDaqListGridView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != mMultiSelectEditServiceDaqLists)
            {
                mMultiSelectEditServiceDaqLists.MouseUp(e);
            }
        }

        /// <summary>
        /// Handles the cell value changed event of the grid view
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"><see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/></param>
        private void mDaqListGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (null != mMultiSelectEditServiceDaqLists)
            {
                mMultiSelectEditServiceDaqLists.CellValueChanged(e);
            }
        }
        /// <summary>
        /// Handles the automatic detection checkbox -> switch on /off the manual management lists
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e"></param>        
        private void chBoxAutoDetect_CheckedChanged(object sender, EventArgs e)
        {
            if (true == mCheckBoxAutoDetect.Checked)
            {
                mDaqListGridControl.Enabled = false;
                mBtnListReset.Enabled = false;
                mBtnListPlus.Enabled = false;
                mBtnListMinus.Enabled = false;
                mRadioBtnCustomDaqLists.Enabled = false;
                mRadioBtnA2LDaqLists.Enabled = false;
            }
            else
            {
                mDaqListGridControl.Enabled = true;
                // When unchecked, the list buttons are enabled only if the custom lists are
                // selected, matching the rule in the list radio handler.
                if (true != mRadioBtnA2LDaqLists.Checked)
                {
                    mBtnListReset.Enabled = true;
                    mBtnListPlus.Enabled = true;
                    mBtnListMinus.Enabled = true;
                }
                mRadioBtnCustomDaqLists.Enabled = true;
                mRadioBtnA2LDaqLists.Enabled = true;
            }
        }

        /// <summary>
        /// Registered for the Checked event of the A2L and custom DAQ list radio buttons 
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e"></param>
        private void rdBtnA2LDaqLists_CheckedChanged(object sender, EventArgs e)
        {
            if (true == mRadioBtnA2LDaqLists.Checked)
            {
                mBtnListReset.Enabled = false;
                mBtnListPlus.Enabled = false;
                mBtnListMinus.Enabled = false;
            }
            else
            {
                mBtnListReset.Enabled = true;
                mBtnListPlus.Enabled = true;
                mBtnListMinus.Enabled = true;
            } 

            InitDaqListsDataSource();
        }

        /// <summary>
        /// Initializes the DAQ list lists
        /// </summary>
        private void InitDaqLists()
        {
            //////////////////////////////////////////////////
            // Create new A2L DAQ lists list 
            mA2LDaqLists.Clear();

            // Fill the DAQ list A2L list
            foreach (VDaqList daqList in mDevice.DaqListsA2l)
            {
                mA2LDaqLists.Add(daqList);
            }

            //////////////////////////////////////////////////
            // Create new custom DAQ lists list
            mCustomDaqLists.Clear();

            // Fill the DAQ list custom list
            foreach (VDaqList daqList in mDevice.DaqListsCustom)
            {
                mCustomDaqLists.Add(daqList);
            }           
        }

        /// <summary>
        /// Method for initializing the daq list data source
        /// </summary>
        private void InitDaqListsDataSource()
        {
            // This can be reached from a CheckedChanged handler before InitControl has created the
            // presenter list.
            if (mDaqListPresenterList == null)
            {
                return;
            }
            if (0 < mDaqListPresenterList.Count)
            {
                // Clear the presenter list
                mDaqListPresenterList.Clear();
            }

            // Sets the selected daq list
            IList<VDaqList> daqListList = (mRadioBtnA2LDaqLists.Checked ? mA2LDaqLists : mCustomDaqLists);

            // For each daq list an presenter will be created
            foreach (VDaqList daqList in daqListList)
            {
                // The event list handed to each presenter follows the event radio button, not the
                // list radio button.
                if (true == mRadioBtnA2LEvents.Checked)
                {
                    mDaqListPresenterList.Add(new VDaqListPresenter(daqList, mA2LDaqEventList, mDevice));
                }
                else
                {
                    mDaqListPresenterList.Add(new VDaqListPresenter(daqList, mCustomDaqEventList, mDevice));
                }
            }
        }


        /// <summary>
        /// Method for handling the reset buttom event for the DAQ list grid
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void btnListReset_Click(object sender, EventArgs e)
        {
            foreach (VDaqList daqList in mCustomDaqLists)
            {
                if (mDevice.DaqListsCustom.Contains(daqList))
                {
                    mRemovedDaqLists.Add(daqList);
                }
            }

            mCustomDaqLists.Clear();

            foreach (VDaqList daqList in mA2LDaqLists)
            {
                // Copies rather than shares the A2L DAQ lists, for the same reason as the event
                // reset.
                mCustomDaqLists.Add(new VDaqList(daqList));
            }

            InitDaqListsDataSource();
        }

        /// <summary>
        /// Method for handling the plus buttom event for the DAQ list grid
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void btnListPlus_Click(object sender, EventArgs e)
        {
            SortedSet<ushort> nrHelpList = new SortedSet<ushort>();
            ushort nextNr = 0;

            foreach (VDaqList daqList in mCustomDaqLists)
            {
                nrHelpList.Add(daqList.DaqListNr);
            }

            // A free list number is searched only when 0 is taken; otherwise 0 is the next number.
            // Example: {0,1,3} gives 2 from the gap, {0,1,2} gives 3 (the count), {2,5} gives 0.
            if ((0 < nrHelpList.Count) && (nrHelpList.ElementAt(0) == 0))
            {
                for (int ndx = 0; ndx < nrHelpList.Count; ndx++)
                {
                    if (ndx == (nrHelpList.Count - 1))
                    {
                        // The last element is reached without a gap, so the numbers are 0..Count-1
                        // and Count is the first free one.
                        nextNr = (ushort)nrHelpList.Count;
                        break;
                    }

                    // check if there is a gap
                    if ((nrHelpList.ElementAt(ndx) + 1) != nrHelpList.ElementAt(ndx + 1))
                    {
                        // gap exists
                        nextNr = (ushort)(nrHelpList.ElementAt(ndx) + 1);
                        break;
                    }
                }
            }

            // Default values for a new DAQ list: 255 ODTs, 252 ODT entries and first ODT 254.
            byte maxOdts = 255;
            byte maxOdtEntries = 252;
            byte firstOdt = 254;

            // A new list's CAN id is the device's response id.
            uint canId = mDevice.Data.NetworkSettings.Can.ResponseId;

            // Creates a new default DAQ list
            mCustomDaqLists.Add(new VDaqList(nextNr, maxOdts, false, 0, maxOdtEntries, canId, firstOdt, true, false));

            InitDaqListsDataSource();
        }

        /// <summary>
        /// Method for handling the minus buttom event for the DAQ list grid
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void btnListMinus_Click(object sender, EventArgs e)
        {
            int[] rowHandles = mDaqListGridView.GetSelectedRows();

            if (0 < rowHandles.Count())
            {
                foreach (int rowHandle in rowHandles)
                {
                    VDaqListPresenter presenter = GetDaqListPresenter(rowHandle);
                    if (null == presenter)
                    {
                        return;
                    }

                    VDaqList daqList = presenter.GetDaqList();

                    if (true == DeleteDaqListFromCustomDaqLists(daqList))
                    {
                        // check if changes are new -> add to the removed list
                        if (mDevice.DaqListsCustom.Contains(daqList))
                        {
                            mRemovedDaqLists.Add(daqList);
                        }
                    }                    
                }
            }
            // If no row is selected the last row will be deleted
            else if (0 == rowHandles.Count())
            {
                // nothing is selected -> the last row should be deleted
                int count = mDaqListGridView.RowCount;

                if (0 == count)
                {
                    return;
                }

                VDaqListPresenter presenter = GetDaqListPresenter(count - 1);
                if (null == presenter)
                {
                    return;
                }

                VDaqList daqList = presenter.GetDaqList();

                if (true == DeleteDaqListFromCustomDaqLists(daqList))
                {
                    // check if changes made are new -> add to the removed list
                    if (mDevice.DaqListsCustom.Contains(daqList))
                    {
                        mRemovedDaqLists.Add(daqList);
                    }
                }                
            }
            else
            {
                return;
            }

            InitDaqListsDataSource();
        }

        /// <summary>
        /// Gets the <see cref="VDaqListPresenter"/> for the given row handle
        /// </summary>
        /// <param name="rowHandle">View row handle</param>
        /// <returns>The <see cref="VDaqListPresenter"/> for the given row handle</returns>
        private VDaqListPresenter GetDaqListPresenter(int rowHandle)
        {
            VDaqListPresenterList presenterList = mDaqListGridView.DataSource as VDaqListPresenterList;

            if (null == presenterList)
            {
                return null;
            }

            int dataRowIndex = mDaqListGridView.GetDataSourceRowIndex(rowHandle);

            if (dataRowIndex < 0)
            {
                return null;
            }
            return mDaqListPresenterList[dataRowIndex];
        }

        /// <summary>
        /// Delete the given DAQ list from the custom list
        /// </summary>
        /// <param name="daqList"> The <see cref="VDaqList"/> to delete</param>
        /// <returns> operation execute successfully</returns>
        private bool DeleteDaqListFromCustomDaqLists(VDaqList daqList)
        {
            if(mCustomDaqLists.Contains(daqList))
            {
                mCustomDaqLists.Remove(daqList);
                return true;
            }

            return false;
        }
        #endregion
        /// <summary>
        /// Method for handling the Ok button event for the DAQ config dialog box
        /// </summary>
        /// <param name="sender">The handler of the event</param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Because of the sorting of the dictionary, it is necessary to change the keys in the selected list
            // according to the new order.
            if (false == mRadioBtnA2LEvents.Checked)
            {
                IList<uint> keyList = new List<uint>();

                // identification of the unequal keys
                foreach (KeyValuePair<uint, VDaqEvent> pair in mCustomDaqEventList)
                {
                    // A custom event's id can be edited in the grid after it was stored, so its
                    // dictionary key can go stale; these keys are collected first because the
                    // dictionary cannot be changed while it is being enumerated.
                    if (pair.Key != pair.Value.DaqEventId)
                    {
                        keyList.Add(pair.Key);
                    }
                }

                // updating the DAQ List 
                IList<VDaqEvent> keyHelpList = new List<VDaqEvent>();

                foreach (uint oldKey in keyList)
                {                    
                    VDaqEvent daqEvent = mCustomDaqEventList[oldKey];

                    keyHelpList.Add(daqEvent);

                    // All stale entries are removed before any is re-added, so that an event
                    // moving to an id still held by another stale entry is not overwritten by that
                    // entry's later removal.
                    mCustomDaqEventList.Remove(oldKey);
                }

                // Updating the dictionary
                foreach (VDaqEvent daqEvent in keyHelpList)
                {                    
                    // Re-keys each event by its current id. Two events with the same id would
                    // leave only the last one, but the id change handler keeps ids unique among
                    // the shown presenters.
                    mCustomDaqEventList[((uint)daqEvent.DaqEventId)] = daqEvent;
                }
            }

            // Write back changes to the device object
            mDevice.UpdateCustomDAQEventLists(mCustomDaqEventList, mRadioBtnA2LEvents.Checked, mRemovedDaqEventsList);

            // The custom lists are always sent, even when the A2L lists are selected; the flags
            // tell the device which set to use.
            mDevice.UpdateDaqLists(false, mCheckBoxAutoDetect.Checked, mRadioBtnA2LDaqLists.Checked, mCustomDaqLists, mRemovedDaqLists);

            // The project is marked as changed before the dialog closes with OK.
            VCallbackProvider.Instance.SetDirty();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Refreshes the form
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            // The grids are told to recalculate their layout, which a base form refresh alone does
            // not do.
            mDaqEventGridView.LayoutChanged();
            mDaqListGridView.LayoutChanged();
        }
        #endregion

        #region public event handling

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Handlers are detached only when the list is not empty; the list is set to null
                // only in that case.
                if (0 < mDaqEventPresenterList.Count)
                {
                    // unbind all presenter list events from the own presenter list
                    foreach (VDaqEventPresenter presenter in mDaqEventPresenterList)
                    {
                        presenter.DaqEventIdChanged -= DaqEventPresenter_DaqEventIdChanged;

                        presenter.DaqEventNameChanged -= DaqEventPresenter_DaqEventNameChanged;
                    }

                    // Clear the presenter list
                    mDaqEventPresenterList.Clear();
                    mDaqEventPresenterList = null;
                }

                components.Dispose();
            }

            base.Dispose(disposing);            
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VDAQConfigurationDialogCCP));
            this.mSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mGroupBoxDaqEvents = new System.Windows.Forms.GroupBox();
            this.mTblLayoutPanelDaqEvents = new System.Windows.Forms.TableLayoutPanel();
            this.mPanel1DaqEvents = new System.Windows.Forms.Panel();
            this.mRadioBtnCustomEvents = new System.Windows.Forms.RadioButton();
            this.mRadioBtnA2LEvents = new System.Windows.Forms.RadioButton();
            this.mBtnEventsReset = new System.Windows.Forms.Button();
            this.mBtnEventMinus = new System.Windows.Forms.Button();
            this.mBtnEventPlus = new System.Windows.Forms.Button();
            this.mDaqEventGridControl = new DevExpress.XtraGrid.GridControl();
            this.mDaqEventGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColEventName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColEventChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mComboBoxUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mGroupBoxDaqLists = new System.Windows.Forms.GroupBox();
            this.mTblLaoyutPanelDaqLists = new System.Windows.Forms.TableLayoutPanel();
            this.mDaqListGridControl = new DevExpress.XtraGrid.GridControl();
            this.mDaqListGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColDaqListNr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColListEventChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mComboBoxEventChannel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mColDaqCanId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColFirstPid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColNumberODTs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mPanel1DaqLists = new System.Windows.Forms.Panel();
            this.mRadioBtnCustomDaqLists = new System.Windows.Forms.RadioButton();
            this.mRadioBtnA2LDaqLists = new System.Windows.Forms.RadioButton();
            this.mCheckBoxAutoDetect = new System.Windows.Forms.CheckBox();
            this.mBtnListMinus = new System.Windows.Forms.Button();
            this.mBtnListReset = new System.Windows.Forms.Button();
            this.mBtnListPlus = new System.Windows.Forms.Button();
            this.mTblLayoutPanelDaqConfig = new System.Windows.Forms.TableLayoutPanel();
            this.mPanelOkCancel = new System.Windows.Forms.Panel();
            this.mBntHelp = new System.Windows.Forms.Button();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mToolTipCCP = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).BeginInit();
            this.mSplitContainer.Panel1.SuspendLayout();
            this.mSplitContainer.Panel2.SuspendLayout();
            this.mSplitContainer.SuspendLayout();
            this.mGroupBoxDaqEvents.SuspendLayout();
            this.mTblLayoutPanelDaqEvents.SuspendLayout();
            this.mPanel1DaqEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDaqEventGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDaqEventGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxUnit)).BeginInit();
            this.mGroupBoxDaqLists.SuspendLayout();
            this.mTblLaoyutPanelDaqLists.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDaqListGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDaqListGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxEventChannel)).BeginInit();
            this.mPanel1DaqLists.SuspendLayout();
            this.mTblLayoutPanelDaqConfig.SuspendLayout();
            this.mPanelOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSplitContainer
            // 
            resources.ApplyResources(this.mSplitContainer, "mSplitContainer");
            this.mSplitContainer.Name = "mSplitContainer";
            // 
            // mSplitContainer.Panel1
            // 
            resources.ApplyResources(this.mSplitContainer.Panel1, "mSplitContainer.Panel1");
            this.mSplitContainer.Panel1.Controls.Add(this.mGroupBoxDaqEvents);
            // 
            // mSplitContainer.Panel2
            // 
            resources.ApplyResources(this.mSplitContainer.Panel2, "mSplitContainer.Panel2");
            this.mSplitContainer.Panel2.Controls.Add(this.mGroupBoxDaqLists);
            // 
            // mGroupBoxDaqEvents
            // 
            this.mGroupBoxDaqEvents.Controls.Add(this.mTblLayoutPanelDaqEvents);
            resources.ApplyResources(this.mGroupBoxDaqEvents, "mGroupBoxDaqEvents");
            this.mGroupBoxDaqEvents.Name = "mGroupBoxDaqEvents";
            this.mGroupBoxDaqEvents.TabStop = false;
            // 
            // mTblLayoutPanelDaqEvents
            // 
            resources.ApplyResources(this.mTblLayoutPanelDaqEvents, "mTblLayoutPanelDaqEvents");
            this.mTblLayoutPanelDaqEvents.Controls.Add(this.mPanel1DaqEvents, 0, 0);
            this.mTblLayoutPanelDaqEvents.Controls.Add(this.mDaqEventGridControl, 0, 1);
            this.mTblLayoutPanelDaqEvents.Name = "mTblLayoutPanelDaqEvents";
            // 
            // mPanel1DaqEvents
            // 
            this.mPanel1DaqEvents.Controls.Add(this.mRadioBtnCustomEvents);
            this.mPanel1DaqEvents.Controls.Add(this.mRadioBtnA2LEvents);
            this.mPanel1DaqEvents.Controls.Add(this.mBtnEventsReset);
            this.mPanel1DaqEvents.Controls.Add(this.mBtnEventMinus);
            this.mPanel1DaqEvents.Controls.Add(this.mBtnEventPlus);
            resources.ApplyResources(this.mPanel1DaqEvents, "mPanel1DaqEvents");
            this.mPanel1DaqEvents.Name = "mPanel1DaqEvents";
            // 
            // mRadioBtnCustomEvents
            // 
            resources.ApplyResources(this.mRadioBtnCustomEvents, "mRadioBtnCustomEvents");
            this.mRadioBtnCustomEvents.Name = "mRadioBtnCustomEvents";
            this.mRadioBtnCustomEvents.TabStop = true;
            this.mToolTipCCP.SetToolTip(this.mRadioBtnCustomEvents, resources.GetString("mRadioBtnCustomEvents.ToolTip"));
            this.mRadioBtnCustomEvents.UseVisualStyleBackColor = true;
            // 
            // mRadioBtnA2LEvents
            // 
            resources.ApplyResources(this.mRadioBtnA2LEvents, "mRadioBtnA2LEvents");
            this.mRadioBtnA2LEvents.Name = "mRadioBtnA2LEvents";
            this.mRadioBtnA2LEvents.TabStop = true;
            this.mToolTipCCP.SetToolTip(this.mRadioBtnA2LEvents, resources.GetString("mRadioBtnA2LEvents.ToolTip"));
            this.mRadioBtnA2LEvents.UseVisualStyleBackColor = true;
            this.mRadioBtnA2LEvents.CheckedChanged += new System.EventHandler(this.rdBtnA2LEvents_CheckedChanged);
            // 
            // mBtnEventsReset
            // 
            resources.ApplyResources(this.mBtnEventsReset, "mBtnEventsReset");
            this.mBtnEventsReset.Image = global::ZenraRo.XCPConfigurator.Properties.Resources.Reset;
            this.mBtnEventsReset.Name = "mBtnEventsReset";
            this.mToolTipCCP.SetToolTip(this.mBtnEventsReset, resources.GetString("mBtnEventsReset.ToolTip"));
            this.mBtnEventsReset.UseVisualStyleBackColor = true;
            this.mBtnEventsReset.Click += new System.EventHandler(this.btnEventsReset_Click);
            // 
            // mBtnEventMinus
            // 
            resources.ApplyResources(this.mBtnEventMinus, "mBtnEventMinus");
            this.mBtnEventMinus.Image = global::ZenraRo.XCPConfigurator.Properties.Resources.delete;
            this.mBtnEventMinus.Name = "mBtnEventMinus";
            this.mToolTipCCP.SetToolTip(this.mBtnEventMinus, resources.GetString("mBtnEventMinus.ToolTip"));
            this.mBtnEventMinus.UseVisualStyleBackColor = true;
            this.mBtnEventMinus.Click += new System.EventHandler(this.btnEventMinus_Click);
            // 
            // mBtnEventPlus
            // 
            resources.ApplyResources(this.mBtnEventPlus, "mBtnEventPlus");
            this.mBtnEventPlus.Image = global::ZenraRo.XCPConfigurator.Properties.Resources.Add;
            this.mBtnEventPlus.Name = "mBtnEventPlus";
            this.mToolTipCCP.SetToolTip(this.mBtnEventPlus, resources.GetString("mBtnEventPlus.ToolTip"));
            this.mBtnEventPlus.UseVisualStyleBackColor = true;
            this.mBtnEventPlus.Click += new System.EventHandler(this.btnEventPlus_Click);
            // 
            // mDaqEventGridControl
            // 
            resources.ApplyResources(this.mDaqEventGridControl, "mDaqEventGridControl");
            this.mDaqEventGridControl.MainView = this.mDaqEventGridView;
            this.mDaqEventGridControl.Name = "mDaqEventGridControl";
            this.mDaqEventGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mComboBoxUnit});
            this.mDaqEventGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mDaqEventGridView});
            this.mDaqEventGridControl.Load += new System.EventHandler(this.mDaqEventGridControl_Load);
            // 
            // mDaqEventGridView
            // 
            this.mDaqEventGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColEventName,
            this.mColEventChannel,
            this.mColRate,
            this.mColUnit});
            this.mDaqEventGridView.GridControl = this.mDaqEventGridControl;
            this.mDaqEventGridView.Name = "mDaqEventGridView";
            this.mDaqEventGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.mDaqEventGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mDaqEventGridView.OptionsCustomization.AllowFilter = false;
            this.mDaqEventGridView.OptionsCustomization.AllowGroup = false;
            this.mDaqEventGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mDaqEventGridView.OptionsFilter.AllowFilterEditor = false;
            this.mDaqEventGridView.OptionsLayout.StoreAllOptions = true;
            this.mDaqEventGridView.OptionsLayout.StoreAppearance = true;
            this.mDaqEventGridView.OptionsNavigation.UseTabKey = false;
            this.mDaqEventGridView.OptionsSelection.MultiSelect = true;
            this.mDaqEventGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mDaqEventGridView.OptionsView.ShowGroupPanel = false;
            this.mDaqEventGridView.OptionsView.ShowIndicator = false;
            this.mDaqEventGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mDaqEventGridView_CustomDrawCell);
            this.mDaqEventGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mDaqEventGridView_ShowingEditor);
            this.mDaqEventGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mDaqEventGridView_FocusedColumnChanged);
            this.mDaqEventGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mDaqEventGridView_CellValueChanged);
            this.mDaqEventGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mDaqEventGridView_MouseDown);
            this.mDaqEventGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mDaqEventGridView_MouseUp);
            // 
            // mColEventName
            // 
            resources.ApplyResources(this.mColEventName, "mColEventName");
            this.mColEventName.FieldName = "Name";
            this.mColEventName.Name = "mColEventName";
            this.mColEventName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.mColEventName.OptionsFilter.AllowFilter = false;
            // 
            // mColEventChannel
            // 
            resources.ApplyResources(this.mColEventChannel, "mColEventChannel");
            this.mColEventChannel.FieldName = "Channel";
            this.mColEventChannel.Name = "mColEventChannel";
            this.mColEventChannel.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.mColEventChannel.OptionsFilter.AllowFilter = false;
            // 
            // mColRate
            // 
            resources.ApplyResources(this.mColRate, "mColRate");
            this.mColRate.FieldName = "Rate";
            this.mColRate.Name = "mColRate";
            this.mColRate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.mColRate.OptionsFilter.AllowFilter = false;
            // 
            // mColUnit
            // 
            resources.ApplyResources(this.mColUnit, "mColUnit");
            this.mColUnit.ColumnEdit = this.mComboBoxUnit;
            this.mColUnit.FieldName = "Unit";
            this.mColUnit.Name = "mColUnit";
            this.mColUnit.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            // 
            // mComboBoxUnit
            // 
            resources.ApplyResources(this.mComboBoxUnit, "mComboBoxUnit");
            this.mComboBoxUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mComboBoxUnit.Buttons"))))});
            this.mComboBoxUnit.Name = "mComboBoxUnit";
            this.mComboBoxUnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mComboBoxUnit.SelectedIndexChanged += new System.EventHandler(this.ComboBoxUnit_SelectedIndexChanged);
            // 
            // mGroupBoxDaqLists
            // 
            this.mGroupBoxDaqLists.Controls.Add(this.mTblLaoyutPanelDaqLists);
            resources.ApplyResources(this.mGroupBoxDaqLists, "mGroupBoxDaqLists");
            this.mGroupBoxDaqLists.Name = "mGroupBoxDaqLists";
            this.mGroupBoxDaqLists.TabStop = false;
            // 
            // mTblLaoyutPanelDaqLists
            // 
            resources.ApplyResources(this.mTblLaoyutPanelDaqLists, "mTblLaoyutPanelDaqLists");
            this.mTblLaoyutPanelDaqLists.Controls.Add(this.mDaqListGridControl, 0, 1);
            this.mTblLaoyutPanelDaqLists.Controls.Add(this.mPanel1DaqLists, 0, 0);
            this.mTblLaoyutPanelDaqLists.Name = "mTblLaoyutPanelDaqLists";
            // 
            // mDaqListGridControl
            // 
            resources.ApplyResources(this.mDaqListGridControl, "mDaqListGridControl");
            this.mDaqListGridControl.MainView = this.mDaqListGridView;
            this.mDaqListGridControl.Name = "mDaqListGridControl";
            this.mDaqListGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mComboBoxEventChannel});
            this.mDaqListGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mDaqListGridView});
            this.mDaqListGridControl.Load += new System.EventHandler(this.mDaqListGridControl_Load);
            // 
            // mDaqListGridView
            // 
            this.mDaqListGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColDaqListNr,
            this.mColListEventChannel,
            this.mColDaqCanId,
            this.mColFirstPid,
            this.mColNumberODTs});
            this.mDaqListGridView.GridControl = this.mDaqListGridControl;
            this.mDaqListGridView.Name = "mDaqListGridView";
            this.mDaqListGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.mDaqListGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mDaqListGridView.OptionsCustomization.AllowFilter = false;
            this.mDaqListGridView.OptionsCustomization.AllowGroup = false;
            this.mDaqListGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mDaqListGridView.OptionsFilter.AllowFilterEditor = false;
            this.mDaqListGridView.OptionsLayout.StoreAllOptions = true;
            this.mDaqListGridView.OptionsLayout.StoreAppearance = true;
            this.mDaqListGridView.OptionsNavigation.UseTabKey = false;
            this.mDaqListGridView.OptionsSelection.MultiSelect = true;
            this.mDaqListGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mDaqListGridView.OptionsView.ShowGroupPanel = false;
            this.mDaqListGridView.OptionsView.ShowIndicator = false;
            this.mDaqListGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mDaqListGridView_CustomDrawCell);
            this.mDaqListGridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mDaqListGridView_CustomRowCellEditForEditing);
            this.mDaqListGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mDaqListGridView_ShowingEditor);
            this.mDaqListGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mDaqListGridView_FocusedColumnChanged);
            this.mDaqListGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mDaqListGridView_CellValueChanged);
            this.mDaqListGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mDaqListGridView_MouseDown);
            this.mDaqListGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mDaqListGridView_MouseUp);
            // 
            // mColDaqListNr
            // 
            resources.ApplyResources(this.mColDaqListNr, "mColDaqListNr");
            this.mColDaqListNr.FieldName = "DaqListNr";
            this.mColDaqListNr.Name = "mColDaqListNr";
            // 
            // mColListEventChannel
            // 
            resources.ApplyResources(this.mColListEventChannel, "mColListEventChannel");
            this.mColListEventChannel.ColumnEdit = this.mComboBoxEventChannel;
            this.mColListEventChannel.FieldName = "FixedEventChannel";
            this.mColListEventChannel.Name = "mColListEventChannel";
            // 
            // mComboBoxEventChannel
            // 
            resources.ApplyResources(this.mComboBoxEventChannel, "mComboBoxEventChannel");
            this.mComboBoxEventChannel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mComboBoxEventChannel.Buttons"))))});
            this.mComboBoxEventChannel.Name = "mComboBoxEventChannel";
            this.mComboBoxEventChannel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mComboBoxEventChannel.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // mColDaqCanId
            // 
            resources.ApplyResources(this.mColDaqCanId, "mColDaqCanId");
            this.mColDaqCanId.FieldName = "DaqCanId";
            this.mColDaqCanId.Name = "mColDaqCanId";
            // 
            // mColFirstPid
            // 
            resources.ApplyResources(this.mColFirstPid, "mColFirstPid");
            this.mColFirstPid.FieldName = "FirstPid";
            this.mColFirstPid.Name = "mColFirstPid";
            // 
            // mColNumberODTs
            // 
            resources.ApplyResources(this.mColNumberODTs, "mColNumberODTs");
            this.mColNumberODTs.FieldName = "NumberOdts";
            this.mColNumberODTs.Name = "mColNumberODTs";
            // 
            // mPanel1DaqLists
            // 
            this.mPanel1DaqLists.Controls.Add(this.mRadioBtnCustomDaqLists);
            this.mPanel1DaqLists.Controls.Add(this.mRadioBtnA2LDaqLists);
            this.mPanel1DaqLists.Controls.Add(this.mCheckBoxAutoDetect);
            this.mPanel1DaqLists.Controls.Add(this.mBtnListMinus);
            this.mPanel1DaqLists.Controls.Add(this.mBtnListReset);
            this.mPanel1DaqLists.Controls.Add(this.mBtnListPlus);
            resources.ApplyResources(this.mPanel1DaqLists, "mPanel1DaqLists");
            this.mPanel1DaqLists.Name = "mPanel1DaqLists";
            // 
            // mRadioBtnCustomDaqLists
            // 
            resources.ApplyResources(this.mRadioBtnCustomDaqLists, "mRadioBtnCustomDaqLists");
            this.mRadioBtnCustomDaqLists.Name = "mRadioBtnCustomDaqLists";
            this.mRadioBtnCustomDaqLists.TabStop = true;
            this.mToolTipCCP.SetToolTip(this.mRadioBtnCustomDaqLists, resources.GetString("mRadioBtnCustomDaqLists.ToolTip"));
            this.mRadioBtnCustomDaqLists.UseVisualStyleBackColor = true;
            // 
            // mRadioBtnA2LDaqLists
            // 
            resources.ApplyResources(this.mRadioBtnA2LDaqLists, "mRadioBtnA2LDaqLists");
            this.mRadioBtnA2LDaqLists.Name = "mRadioBtnA2LDaqLists";
            this.mRadioBtnA2LDaqLists.TabStop = true;
            this.mToolTipCCP.SetToolTip(this.mRadioBtnA2LDaqLists, resources.GetString("mRadioBtnA2LDaqLists.ToolTip"));
            this.mRadioBtnA2LDaqLists.UseVisualStyleBackColor = true;
            this.mRadioBtnA2LDaqLists.CheckedChanged += new System.EventHandler(this.rdBtnA2LDaqLists_CheckedChanged);
            // 
            // mCheckBoxAutoDetect
            // 
            resources.ApplyResources(this.mCheckBoxAutoDetect, "mCheckBoxAutoDetect");
            this.mCheckBoxAutoDetect.Name = "mCheckBoxAutoDetect";
            this.mToolTipCCP.SetToolTip(this.mCheckBoxAutoDetect, resources.GetString("mCheckBoxAutoDetect.ToolTip"));
            this.mCheckBoxAutoDetect.UseVisualStyleBackColor = true;
            this.mCheckBoxAutoDetect.CheckedChanged += new System.EventHandler(this.chBoxAutoDetect_CheckedChanged);
            // 
            // mBtnListMinus
            // 
            resources.ApplyResources(this.mBtnListMinus, "mBtnListMinus");
            this.mBtnListMinus.Image = global::ZenraRo.XCPConfigurator.Properties.Resources.delete;
            this.mBtnListMinus.Name = "mBtnListMinus";
            this.mToolTipCCP.SetToolTip(this.mBtnListMinus, resources.GetString("mBtnListMinus.ToolTip"));
            this.mBtnListMinus.UseVisualStyleBackColor = true;
            this.mBtnListMinus.Click += new System.EventHandler(this.btnListMinus_Click);
            // 
            // mBtnListReset
            // 
            resources.ApplyResources(this.mBtnListReset, "mBtnListReset");
            this.mBtnListReset.Image = global::ZenraRo.XCPConfigurator.Properties.Resources.Reset;
            this.mBtnListReset.Name = "mBtnListReset";
            this.mToolTipCCP.SetToolTip(this.mBtnListReset, resources.GetString("mBtnListReset.ToolTip"));
            this.mBtnListReset.UseVisualStyleBackColor = true;
            this.mBtnListReset.Click += new System.EventHandler(this.btnListReset_Click);
            // 
            // mBtnListPlus
            // 
            resources.ApplyResources(this.mBtnListPlus, "mBtnListPlus");
            this.mBtnListPlus.Image = global::ZenraRo.XCPConfigurator.Properties.Resources.Add;
            this.mBtnListPlus.Name = "mBtnListPlus";
            this.mToolTipCCP.SetToolTip(this.mBtnListPlus, resources.GetString("mBtnListPlus.ToolTip"));
            this.mBtnListPlus.UseVisualStyleBackColor = true;
            this.mBtnListPlus.Click += new System.EventHandler(this.btnListPlus_Click);
            // 
            // mTblLayoutPanelDaqConfig
            // 
            resources.ApplyResources(this.mTblLayoutPanelDaqConfig, "mTblLayoutPanelDaqConfig");
            this.mTblLayoutPanelDaqConfig.Controls.Add(this.mPanelOkCancel, 0, 1);
            this.mTblLayoutPanelDaqConfig.Controls.Add(this.mSplitContainer, 0, 0);
            this.mTblLayoutPanelDaqConfig.Name = "mTblLayoutPanelDaqConfig";
            // 
            // mPanelOkCancel
            // 
            this.mPanelOkCancel.Controls.Add(this.mBntHelp);
            this.mPanelOkCancel.Controls.Add(this.mBtnOk);
            this.mPanelOkCancel.Controls.Add(this.mBtnCancel);
            resources.ApplyResources(this.mPanelOkCancel, "mPanelOkCancel");
            this.mPanelOkCancel.Name = "mPanelOkCancel";
            // 
            // mBntHelp
            // 
            resources.ApplyResources(this.mBntHelp, "mBntHelp");
            this.mBntHelp.Name = "mBntHelp";
            this.mBntHelp.UseVisualStyleBackColor = true;
            this.mBntHelp.Click += new System.EventHandler(this.bntHelp_Click);
            // 
            // mBtnOk
            // 
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            this.mBtnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // VDAQConfigurationDialogCCP
            // 
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mTblLayoutPanelDaqConfig);
            this.Name = "VDAQConfigurationDialogCCP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.VDAQConfigurationDialogCCP_HelpRequested);
            this.mSplitContainer.Panel1.ResumeLayout(false);
            this.mSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).EndInit();
            this.mSplitContainer.ResumeLayout(false);
            this.mGroupBoxDaqEvents.ResumeLayout(false);
            this.mTblLayoutPanelDaqEvents.ResumeLayout(false);
            this.mPanel1DaqEvents.ResumeLayout(false);
            this.mPanel1DaqEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDaqEventGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDaqEventGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxUnit)).EndInit();
            this.mGroupBoxDaqLists.ResumeLayout(false);
            this.mTblLaoyutPanelDaqLists.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mDaqListGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDaqListGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxEventChannel)).EndInit();
            this.mPanel1DaqLists.ResumeLayout(false);
            this.mPanel1DaqLists.PerformLayout();
            this.mTblLayoutPanelDaqConfig.ResumeLayout(false);
            this.mPanelOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        #region private member

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel mTblLayoutPanelDaqConfig;
        private System.Windows.Forms.GroupBox mGroupBoxDaqEvents;
        private System.Windows.Forms.GroupBox mGroupBoxDaqLists;

        private System.Windows.Forms.Button mBtnEventPlus;
        private System.Windows.Forms.Button mBtnEventsReset;
        private System.Windows.Forms.Button mBtnEventMinus;
        private System.Windows.Forms.CheckBox mCheckBoxAutoDetect;

        private DevExpress.XtraGrid.GridControl mDaqEventGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mDaqEventGridView;

        private DevExpress.XtraGrid.Columns.GridColumn mColEventName;
        private DevExpress.XtraGrid.Columns.GridColumn mColEventChannel;
        private DevExpress.XtraGrid.Columns.GridColumn mColRate;
        private DevExpress.XtraGrid.Columns.GridColumn mColUnit;

        private DevExpress.XtraGrid.GridControl mDaqListGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mDaqListGridView;

        private DevExpress.XtraGrid.Columns.GridColumn mColDaqListNr;
        private DevExpress.XtraGrid.Columns.GridColumn mColListEventChannel;
        private DevExpress.XtraGrid.Columns.GridColumn mColDaqCanId;
        private DevExpress.XtraGrid.Columns.GridColumn mColFirstPid;
        private DevExpress.XtraGrid.Columns.GridColumn mColNumberODTs;

        private System.Windows.Forms.Button mBtnListPlus;
        private System.Windows.Forms.Button mBtnListReset;
        private System.Windows.Forms.Button mBtnListMinus;

        private System.Windows.Forms.TableLayoutPanel mTblLayoutPanelDaqEvents;
        private System.Windows.Forms.Panel mPanel1DaqEvents;
        private System.Windows.Forms.TableLayoutPanel mTblLaoyutPanelDaqLists;
        private System.Windows.Forms.Panel mPanel1DaqLists;
        private System.Windows.Forms.Panel mPanelOkCancel;
        private System.Windows.Forms.Button mBtnOk;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.SplitContainer mSplitContainer;
        private RepositoryItemComboBox mComboBoxUnit;
        private System.Windows.Forms.RadioButton mRadioBtnCustomEvents;
        private System.Windows.Forms.RadioButton mRadioBtnA2LEvents;
        private System.Windows.Forms.RadioButton mRadioBtnCustomDaqLists;
        private System.Windows.Forms.RadioButton mRadioBtnA2LDaqLists;
        private RepositoryItemComboBox mComboBoxEventChannel;
        private System.Windows.Forms.Button mBntHelp;
        private System.Windows.Forms.ToolTip mToolTipCCP;
        #endregion
    }
}
